using System.ServiceModel;

using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    public partial interface NuoNuoSdkService
    {
    }
}
