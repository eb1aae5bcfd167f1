using System.ServiceModel;

namespace tordenia.os.Park.ParkBlackList
{
    public partial interface ParkBlackListService
    {

    }
}
