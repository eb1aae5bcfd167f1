using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using tordenia.os.Pub.Area;
using tordenia.os.Pub.Car;
using tordenia.os.Pub.Channel;
using tordenia.os.Pub.Device;
using tordenia.os.Pub.ExceptionLog;
using tordenia.os.Pub.Log;
using tordenia.os.Pub.ParkIOFlow;
using tordenia.os.Pub.ParkSys;
using tordenia.os.Util.SocketEx;
using tordenia.os.Util.UtilTool;
using tordenia.os.Util.Config;
using tordenia.os.Dataconn.Config;
using tordenia.os.Pub.Account;
using tordenia.os.Dataconn.Account;
using tordenia.os.Dataconn.Car;
using Org.BouncyCastle.Utilities.Encoders;

namespace tordenia.os.Custom.EvroTia
{
    /// <summary>
    /// Both operations take and return XML text as strings. WCF does not validate the XML schema.
    /// </summary>
    [ServiceContract]
    public interface EvroTiaService
    {
        /// <summary>
        /// Staff rota XML in, response XML out.
        /// </summary>
        [OperationContract]
        string WorkerPaiBanInfo(string xml);
        /// <summary>
        /// Current inpatient XML in, response XML out.
        /// </summary>
        [OperationContract]
        string CurInHospPatient(string xml); 
    }
}
