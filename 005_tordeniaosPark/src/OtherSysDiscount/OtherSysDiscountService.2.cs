using System.ServiceModel;

namespace tordenia.os.Park.OtherSysDiscount
{
    public partial interface OtherSysDiscountService
    {
    }
}
