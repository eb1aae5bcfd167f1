/*
 * Publishes two parameterless WCF operations, CheckSystem and HeartBeat, each returning WSResult,
 * so a caller can probe the service without sending any data.
 */
using System.ServiceModel;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using tordenia.os.Util;
using tordenia.os.Pub.Device;
using System.Web;

namespace tordenia.os.Custom.Landedor.System
{
    [ServiceContract]
    public interface SystemService
    {
        #region -1:platform/checkSystem-查询系统状态

        [OperationContract]
        WSResult CheckSystem();

        #endregion
        #region platform/heartBeat

        [OperationContract]
        WSResult HeartBeat();
        #endregion
    }
}
