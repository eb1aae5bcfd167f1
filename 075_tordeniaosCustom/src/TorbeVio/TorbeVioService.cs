/*
 * Declares a WCF contract for device registration: RegisterDevice takes a client ID, vendor code,
 * product key and product secret and returns TorbeVioDeviceRegisterResponse.
 */
using System.Security.Cryptography;
using System.ServiceModel;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using log4net;
using tordenia.os.Pub.Device;
using tordenia.os.Util;
using System.Net.Sockets;
using System.Net.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Pub.Face;
using System.Xml.Serialization;
using System.Dynamic;
using tordenia.os.Util.CaCenter;

using NPOI.SS.Formula.Functions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Web.Script.Serialization;
namespace tordenia.os.Custom.TorbeVio
{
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
        /// Lacks [OperationContract], so it is not exposed to WCF clients; it takes a range and a
        /// file name and returns a bool.
        /// </summary>
        bool CreateDeviceMappingFile(string range, string filename);
    }
}
