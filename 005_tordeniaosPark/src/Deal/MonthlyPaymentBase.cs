using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    public partial class MonthlyPaymentBase
    {
    }
}
