using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using tordenia.os.Pub.Device;
using tordenia.os.Custom.Landedor.Upload;
using System.Collections.Generic;
using tordenia.os.Util.CaCenter;

using System.Web;

namespace tordenia.os.Custom.Landedor
{
    /// <summary>
    /// Values start at 1, so a default or zero value matches no member. The numbers are stored or
    /// sent, so never renumber them.
    /// </summary>
    public enum ParkingType
    {
        /// <summary>
        /// 月卡
        /// </summary>
        Monthly = 1,
        /// <summary>
        /// 年卡
        /// </summary>
        YearCard = 2,
        /// <summary>
        /// 永久免费
        /// </summary>
        FreeForever = 3,
        /// <summary>
        /// VIP
        /// </summary>
        Vip = 4,
    }

    /// <summary>
    /// Contract for the platform uploads. Most calls take mchId, ts and parkingId, with ts as a
    /// long timestamp.
    /// </summary>
    [ServiceContract]
    public interface LandedorService
    {
        /// <summary>
        /// Returns a raw string result rather than WSResult.
        /// </summary>
        [OperationContract]
        string NoticeParkIn(string licensePlate, string time);

        /// <summary>
        /// Exit notice; same shape as NoticeParkIn.
        /// </summary>
        [OperationContract]
        string NoticeParkOut(string licensePlate, string time);

        /// <summary>
        /// Warns when a vehicle leaves while still locked. The returned string result is the
        /// caller's to interpret.
        /// </summary>
        [OperationContract]
        string WarnUnlockWhenParkOut(string licensePlate, string time);

        #region 接口重定义十个接口

        /// <summary>接口：platform/uploadOwnerInfo-上传车主车场信息 </summary>
        /// <param name="mchId">商户ID</param>
        /// <param name="ts">当前时间戳</param>
        /// <param name="parkingId">停车场ID</param>
        /// <param name="phone">手机号码</param>
        [OperationContract]
        WSResult UploadOwnerInfo(string mchId, long ts, string parkingId, string phone);

        /// <summary>
        /// 图片
        /// </summary>
        /// <param name="mchId"></param>
        /// <param name="ts"></param>
        /// <param name="parkingId"></param>
        /// <param name="list">List<PictureList></param>
        /// <returns></returns>
        [OperationContract]
        ResJsonPacket UploadPhotograph(string mchId, long ts, string parkingId, List<PictureList> list);

        /// <summary>接口：platform/uploadParkingLotInfo-上传车场信息</summary>
        /// <param name="mchId">商户ID</param>
        /// <param name="ts">当前时间戳</param>
        /// <param name="parkingId">停车场ID</param>
        [OperationContract]
        WSResult UploadParkingLotInfo(string mchId, long ts, string parkingId);

        /// <summary>
        /// 驾驶证
        /// </summary>
        /// <param name="mchId"></param>
        /// <param name="ts"></param>
        /// <param name="parkingId"></param>
        /// <param name="list">List<DriversLicenseList></param>
        /// <returns></returns>
        [OperationContract]
        WSResult UploadDriversLicence(string mchId, long ts, string parkingId, List<DriversLicenseList> list);


        /// <summary>接口：platform/uploadCarInOrOut-上传停车场车辆进出记录</summary>
        /// <param name="mchId">商户ID</param>
        /// <param name="ts">当前时间戳</param>
        /// <param name="parkingId">停车场ID</param>
        /// <param name="type">操作类型：1-进场，2-出场</param>
        /// <param name="list">List<CarInOutRecordList></param>
        [OperationContract]
        WSResult UploadCarInOrOut(string mchId, long ts, string parkingId, string type, List<CarInOutRecordList> list, int status);


        /// <summary>接口：platform/uploadCarInfo-上传车辆信息</summary>
        /// <param name="mchId">商户ID</param>
        /// <param name="ts">当前时间戳</param>
        /// <param name="parkingId">停车场ID</param>
        /// <param name="monthCarList">月卡车列表(list[])</param>
        /// <param name="depositCarList">储值车列表(list[])</param> 
        [OperationContract]
        WSResult UploadCarInfo(string mchId, long ts, string parkingId, List<monthCarList> monthCarList, List<depositCarList> depositCarList);


        /// <summary>接口：platform/uploadRealtimeSurplusCar-上传实时剩余车位数</summary>
        /// <param name="mchId">商户ID</param>
        /// <param name="ts">当前时间戳</param>
        /// <param name="parkingId">停车场ID</param>
        /// <param name="total">总车位数</param>
        /// <param name="overSpace">空余车位数</param>
        /// <param name="list">List<SurplusStallInfo></param>
        [OperationContract]
        WSResult UploadRealtimeSurplusCar(string mchId, long ts, string parkingId, int total, int overSpace, List<os.Park.Area.SurplusStallInfo> list);


        /// <summary>接口：platform/uploadCarNumberChageRecord-上传车牌修改记录</summary>
        /// <param name="mchId">商户ID</param>
        /// <param name="ts">当前时间戳</param>
        /// <param name="parkingId">停车场ID</param>
        [OperationContract]
        WSResult UploadCarNumberChageRecord(string mchId, long ts, string parkingId, List<CarNoRecognitionRecordList> list);


        /// <summary>接口：-platform/uploadCarPayment-上传支付宝车辆缴费记录与微信车辆缴费记录</summary>
        /// <param name="mchId">商户ID</param>
        /// <param name="ts">当前时间戳</param>
        /// <param name="parkingId">停车场ID</param>
        /// <param name="carPaymentRecordList">List<CarPaymentRecordList></param>
        [OperationContract]
        WSResult UploadCarPayment(string mchId, long ts, string parkingId, List<CarPaymentRecordList> carPaymentRecordList);


        /// <summary>接口：platform/uploadAnomalySwitchingOff -异常抬闸记录</summary>
        /// <param name="mchId">商户ID</param>
        /// <param name="ts">当前时间戳</param>
        /// <param name="parkingId">停车场ID</param>
        /// <param name="listOpenGate">List<AbNormalOpenGateList></param> 
        [OperationContract]
        WSResult UploadAnomalySwitchingOff(string mchId, long ts, string parkingId, List<AbNormalOpenGateList> listOpenGate);

        /// <summary>预约订单记录</summary>
        /// <param name="mchId">商户ID</param>
        /// <param name="ts">当前时间戳</param>
        /// <param name="parkingId">停车场ID</param>
        /// <param name="bookOrderList">List<BookingOrderList></param> 
        [OperationContract]
        WSResult UploadSubscribe(string mchId, long ts, string parkingId, List<BookingOrderList> bookOrderList);


        /// <summary>接口：getUploadRechargeData -线下商户充值记录共享</summary>
        [OperationContract]
        List<os.Park.Deal.RechargeModel> GetUploadRechargeData();

        /// <summary>
        /// 回写充值记录上传状态
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateUploadRechargeData(string strId);



        /// <summary>
        /// 储值卡消费记录
        /// </summary>
        /// <param name="mchId"></param>
        /// <param name="ts"></param>
        /// <param name="parkingId"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        [OperationContract]
        WSResult UploadCarConsume(string mchId, long ts, string parkingId, List<StoredConsumeRecordList> list);

        
        /// <summary>
        /// 临停记录
        /// </summary>
        /// <param name="mchId"></param>
        /// <param name="ts"></param>
        /// <param name="parkingId"></param>
        /// <param name="carNo"></param>
        /// <param name="fullFee"></param>
        /// <returns></returns>
        [OperationContract]
        WSResult UploadCarTempPark(string mchId, long ts, string parkingId, string carNo, int fullFee);


        /// <summary>
        /// 结算记录
        /// </summary>
        /// <param name="mchId"></param>
        /// <param name="ts"></param>
        /// <param name="parkingId"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        [OperationContract]
        WSResult UploadStatement(string mchId, long ts, string parkingId, List<StatementOfAccountList> list);
        #endregion

    }
}
