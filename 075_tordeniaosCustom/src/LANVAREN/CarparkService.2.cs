using System.ServiceModel;
using System.Web;
using System.Dynamic;

using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using tordenia.os.Util;
using tordenia.os.Util.Config;
using tordenia.os.Dataconn.Config;
using tordenia.os.Util.SocketEx;
using tordenia.os.Util.UtilTool;
using tordenia.os.Util.SegMent;
using tordenia.os.Pub.Area;
using tordenia.os.Pub.Car;
using tordenia.os.Pub.Channel;
using tordenia.os.Pub.Device;
using tordenia.os.Pub.Deal;
using tordenia.os.Pub.ExceptionLog;
using tordenia.os.Pub.Log;
using tordenia.os.Pub.ParkIOFlow;
using tordenia.os.Pub.ParkSys;
using tordenia.os.Pub.Log.Parse;
using tordenia.os.Pub.Picture;
using tordenia.os.Pub.Alarm;
using tordenia.os.Pub.VideoStructReco;
using tordenia.os.Pub.Image;
using tordenia.os.Pub.CarPark;
using tordenia.os.Pub.OnsitePatrol;
using tordenia.os.Pub.Face;
using tordenia.os.Pub.Stream;
using tordenia.os.Pub.Person;
using tordenia.os.Pub.Account;
using tordenia.os.Device.Param;
using tordenia.os.Device.Const.Channel;
using tordenia.os.Device.Const.Device;
using tordenia.os.Pub.DevOperation;
using tordenia.os.Pub.Demo;
using tordenia.os.Pub.Data;
using tordenia.os.Pub.DataForm;
using tordenia.os.Pub.Condition;
using tordenia.os.Pub.ParkContral;

using tordenia.os.Dataconn.Deal;
using System.Security.Cryptography;
using tordenia.os.Ca;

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
