using System.ServiceModel;

using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.NuoNuo
{
    public partial interface NuoNuoService
    {
    }
}
