using System.ServiceModel;

namespace tordenia.os.Park.SignedInfo
{
    public partial interface CarSignedInfoService
    {

    }
}
