using System.Web;
using System.Security.Cryptography;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;
using tordenia.os.Util;
using tordenia.os.Util.UtilTool;
using tordenia.os.Util.SocketEx;
using tordenia.os.Util.Config;
using tordenia.os.Pub.Area;
using tordenia.os.Pub.Car;
using tordenia.os.Pub.Deal;
using tordenia.os.Pub.Device;
using tordenia.os.Pub.ExceptionLog;
using tordenia.os.Pub.Log;
using tordenia.os.Pub.ParkSys;
using tordenia.os.Pub.Picture;
using tordenia.os.Pub.Person;
using tordenia.os.Pub.ParkIOFlow;
using Newtonsoft.Json.Serialization;

namespace tordenia.os.Custom.Zallelin
{
    [ServiceContract]
    public interface ZallelinService
    {
        /// <summary>
        /// Returns a token for the named app. The shown contract does not say how long it stays
        /// valid.
        /// </summary>
        [OperationContract]
        ZallelinResponse GetToken(string appName);

        /// <summary>
        /// Uploads parking-lot data in a single request object, so fields can be added without
        /// changing the WCF operation signature.
        /// </summary>
        [OperationContract]
        ZallelinResponse UpLoadParkLot(ZallelinRequest request);
    }
}
