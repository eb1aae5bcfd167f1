using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemInfo
{
    public partial interface SubSystemInfoService
    {
    }
}
