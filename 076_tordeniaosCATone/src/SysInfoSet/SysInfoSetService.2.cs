using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.CATone.SysInfoSet;
using tordenia.os.Common;
using tordenia.os.WSModel;
using tordenia.os.WSProxy;
namespace tordenia.os.CATone.SysInfoSet
{
    public partial interface SysInfoSetService
    {

    }

}
