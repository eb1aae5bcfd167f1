using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Pub.Device;
using tordenia.os.Custom.VelraTix;

namespace tordenia.os.Custom.VelraTix
{
#if REPEATED_COPY // CarInDataModel stands fuller (and is the one used) in CarInDataModel.cs
    /// <summary>
    /// 车辆入场数据
    /// </summary>
    public class CarInDataModel
    {
        /// <summary>
        /// All fields, including the date, are strings, so their format is set by whatever fills
        /// them.
        /// </summary>
        public string AreaID { get; set; }
        /// <summary>
        /// Key used to mark the row as sent.
        /// </summary>
        public string CardInID { get; set; }
        /// <summary>
        /// Card number.
        /// </summary>
        public string CardNO { get; set; }
        /// <summary>
        /// Flag passed through unchanged.
        /// </summary>
        public string DifferFlag { get; set; }
        /// <summary>
        /// Entry time held as text.
        /// </summary>
        public string InDate { get; set; }
        /// <summary>
        /// Plate number.
        /// </summary>
        public string LicensePlate { get; set; }
    }
#endif

    // 接口定义
    public interface CarInDataDao
    {
        /// <summary>
        /// Rows not yet uploaded.
        /// </summary>
        List<CarInDataModel> GetUploadCarInData();
        /// <summary>
        /// Returns the affected-row count; 0 means nothing was marked.
        /// </summary>
        int UpdataInCarSendFlag(CarInDataModel carInDataModel);
    }

    /// <summary>
    /// Carries [OperationContract] members. Fetch unsent rows, upload them, then mark each one
    /// sent.
    /// </summary>
    public interface CarInDataService
    {

        /// <summary>
        /// 获取未上传的车辆入场数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<CarInDataModel> GetUploadCarInData();

        /// <summary>
        /// 更新车辆入场数据上传状态
        /// </summary>
        /// <param name="carInDataModel"></param>
        [OperationContract]
        void UpdataInCarSendFlag(CarInDataModel carInDataModel);

        /// <summary>
        /// 车辆入场数据上传
        /// </summary>
        /// <param name="areaId">区域编码</param>
        /// <param name="cardInId">停车卡进出编码</param>
        /// <param name="cardNo">停车卡号</param>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="inDate">进场时间</param>
        /// <param name="parkId">停车场编码</param>
        /// <returns></returns>
        [OperationContract]
        WSResult UploadInCarInfo(
            string areaId,
            string cardInId,
            string cardNo,
            string licensePlate,
            string inDate,
            string parkId);
    }
}
