using System.ServiceModel;

namespace tordenia.os.Park.OverDue
{
    public partial interface OverDueService
    {
    }
}
