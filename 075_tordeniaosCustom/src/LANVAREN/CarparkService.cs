using System.ServiceModel;
using System.Web;
using System.Dynamic;

using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using tordenia.os.Util;
using tordenia.os.Pub.Device;
using tordenia.os.Pub.Face;

using System.Security.Cryptography;

namespace tordenia.os.Custom.LANVAREN
{
    /// <summary>
    /// Start and Stop control the interface itself, and the remaining calls report entries, exits
    /// and payments. All results are raw strings.
    /// </summary>
    [ServiceContract]
    public interface CarparkService
    {
        /// <summary>
        /// 开启接口
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool Start();

        /// <summary>
        /// 关闭接口
        /// </summary>
        [OperationContract]
        void Stop();

        /// <summary>
        /// NJ入场
        /// </summary>
        /// <param name="carNum">车牌号码</param>
        /// <param name="recordCode">入场记录编号</param>
        /// <param name="inCross">入场道闸设备编码</param>
        /// <param name="inIdentity">车辆唯一标识码</param>
        /// <param name="inOperatorName">操作人员姓名</param>
        /// <param name="inImage">入场照片,图片名ID</param>
        /// <param name="carType">车辆类型编码</param>
        /// <param name="carBrand">品牌类型编码</param>
        /// <param name="carColor">车身颜色编码</param>
        /// <returns></returns>
        [OperationContract]
        string EntryParking(string carNum, string recordCode, string inCross, string inIdentity, string inOperatorName, string carType, string carBrand, string carColor, string inImage);

        /// <summary>
        /// NJ出场
        /// </summary>
        /// <param name="carNum">车牌号码</param>
        /// <param name="recordCode">入场记录编号</param>
        /// <param name="outCross">出场道闸设备编码</param>
        /// <param name="outOperatorName">操作人员姓名</param>
        /// <param name="outImage">出场照片</param>
        /// <param name="outIdentity">车辆唯一标识码</param>
        /// <returns></returns>
        [OperationContract]
        string OutParking(string carNum, string recordCode, string outCross, string outOperatorName, string outImage, string outIdentity);

        /// <summary>
        /// NJ车辆出场,触发缴费请求
        /// </summary>
        /// <param name="carNum">车牌号码</param>
        /// <param name="recordCode">入场记录编号</param>
        /// <param name="outCross">出场道闸设备编码</param>
        /// <returns></returns>
        [OperationContract]
        string OutPay(string carNum, string recordCode, string outCross);

        /// <summary>
        /// 补录入场
        /// </summary>
        /// <param name="carNum">车牌号</param>
        /// <param name="recordCode">入场记录编号</param>
        /// <param name="inCross">入场道闸编码</param>
        /// <param name="inIdentity">车辆唯一标识码</param>
        /// <param name="inOperatorName">操作人员姓名</param>
        /// <param name="carType">车辆类型编码</param>
        /// <param name="carBrand">品牌类型编码</param>
        /// <param name="carColor">车身颜色编码</param>
        /// <param name="inImage">入场照片</param>
        /// <param name="inTime">入场时间</param>
        /// <returns></returns>
        [OperationContract]
        string SupplementEntryParking(string carNum, string recordCode, string inCross, string inIdentity, string inOperatorName, string carType, string carBrand, string carColor, string inImage, string inTime);

        /// <summary>
        /// 补录出场
        /// </summary>
        /// <param name="carNum">车牌号</param>
        /// <param name="recordCode">出场记录编号</param>
        /// <param name="outCross">出场道闸编号</param>
        /// <param name="outOperatorName">操作人员姓名</param>
        /// <param name="outImage">出场照片</param>
        /// <param name="outIdentity">车辆唯一标识码</param>
        /// <param name="outTime">出场时间</param>
        /// <param name="payment">缴费金额</param>
        /// <param name="paymentMode">支付方式</param>
        /// <returns></returns>
        [OperationContract]
        string SupplementOutParking(string carNum, string recordCode, string outCross, string outOperatorName, string outImage, string outIdentity, string outTime, string payment, string paymentMode);
    }
}
