using System.Security.Cryptography;
using System.ServiceModel;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using log4net;
using tordenia.os.Pub.Picture;
using tordenia.os.Device.Const.Device;
using tordenia.os.Device.Const.Channel;
using tordenia.os.Pub.Device;
using tordenia.os.Pub.ExceptionLog;
using tordenia.os.Pub.Log;
using tordenia.os.Pub.ParkSys;
using tordenia.os.Util;
using tordenia.os.Util.UtilTool;
using tordenia.os.Util.Config;
using System.Net.Sockets;
using System.Net.Security;
using tordenia.os.Pub.Area;
using tordenia.os.Pub.Car;
using tordenia.os.Pub.Channel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Pub.ParkIOFlow;
using tordenia.os.Pub.Data;
using tordenia.os.Pub.Face;
using tordenia.os.Pub.Person;
using tordenia.os.Pub.Implement.UINT962;
using tordenia.os.Util.SegMent;
using System.Xml.Serialization;
using tordenia.os.Pub.DataForm;
using tordenia.os.Pub.Deal;
using tordenia.os.Pub.VideoStructReco;
using tordenia.os.Pub.OnsitePatrol;
using tordenia.os.Pub.Image;
using System.Dynamic;
using tordenia.os.Pub.CarPark;
using tordenia.os.Pub.ele;
using tordenia.os.Pub.Alarm;
using tordenia.os.Pub.Condition;
using tordenia.os.Pub.Log.Parse;
using tordenia.os.Pub.PArk;
using tordenia.os.Pub.VoiceExport;
using tordenia.os.Dataconn.Config;
using tordenia.os.Ca.Device;
using tordenia.os.Util.CaCenter;

using tordenia.os.Device.Param;
using tordenia.os.Dataconn.Deal;
using NPOI.SS.Formula.Functions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Web.Script.Serialization;
namespace tordenia.os.Custom.TorbeVio
{
    /// <summary>
    /// Only RegisterDevice is a WCF operation.
    /// </summary>
    [ServiceContract]
    public interface TorbeVioService
    {
        /// <summary>
        /// 设备注册
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="vendorCode"></param>
        /// <param name="productKey"></param>
        /// <param name="product_secret"></param>
        /// <returns></returns>
        [OperationContract]
        TorbeVioDeviceRegisterResponse RegisterDevice(string clientId, string vendorCode, string productKey, string product_secret);
        /// <summary>
        /// Not an operation, so it is only callable in-process. Returns false when the file is not
        /// created.
        /// </summary>
        bool CreateDeviceMappingFile(string range, string filename);
    }
}
