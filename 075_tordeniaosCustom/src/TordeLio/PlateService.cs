using System.Security.Cryptography;
using System.Web;
using System.ServiceModel;

using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using tordenia.os.Pub.Car;
using tordenia.os.Pub.Area;
using tordenia.os.Pub.Log;
using tordenia.os.Pub.Device;
using tordenia.os.Pub.ParkSys;
using tordenia.os.Pub.ParkIOFlow;
using tordenia.os.Pub.Picture;
using tordenia.os.Pub.Account;
using tordenia.os.Pub.Channel;
using tordenia.os.Pub.ExceptionLog;

using tordenia.os.Util;
using tordenia.os.Util.UtilTool;
using tordenia.os.Util.SocketEx;
using tordenia.os.Util.Config;
using tordenia.os.Pub.Person;
using tordenia.os.Pub.Deal;
using tordenia.os.Pub.Log.Parse;
using tordenia.os.Pub.Debug;
using MySql.Data.MySqlClient;
using tordenia.os.Dataconn.Car;
using tordenia.os.Dataconn.Account;

namespace tordenia.os.Custom.TordeLio
{
    /// <summary>
    /// Plate lookup returning a raw string that the caller must parse.
    /// </summary>
    [ServiceContract]
    public interface PlateService
    {
        /// <summary>
        /// 获取车牌号码数据
        /// </summary>
        /// <param name="plateNo"></param>
        /// <returns></returns>
        [OperationContract]
        string GetDetailByplateNo(string plateNo);
    }
}
