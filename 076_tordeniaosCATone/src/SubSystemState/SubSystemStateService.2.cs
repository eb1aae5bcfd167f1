using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemState
{
    public partial interface SubSystemStateService
    {
    }
}
