using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Pub.Device;

namespace tordenia.os.Custom.VelraTix
{
#if REPEATED_COPY // CarOutDataModel stands fuller (and is the one used) in CarOutDataModel.cs
    /// <summary>
    /// 车辆出场数据
    /// </summary>
    public class CarOutDataModel
    {
        /// <summary>
        /// Area code.
        /// </summary>
        public string AreaID { get; set; }
        /// <summary>
        /// Key used when marking the row sent.
        /// </summary>
        public string CardInOutID { get; set; }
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
        /// OutDate and OutDateTime are separate string fields; UploadOutCarInfo takes OutDateTime.
        /// </summary>
        public string OutDate { get; set; }
        /// <summary>
        /// Exit time passed to the upload.
        /// </summary>
        public string OutDateTime { get; set; }
        /// <summary>
        /// Money is a decimal here, but UploadOutCarInfo takes it as a string, so the caller
        /// formats it.
        /// </summary>
        public decimal pay_money { get; set; }
        /// <summary>
        /// Plate number.
        /// </summary>
        public string LicensePlate { get; set; }
    }
#endif

    // 接口定义
    public interface CarOutDataDao
    {
        /// <summary>
        /// 获取车辆出场数据
        /// </summary>
        /// <returns></returns>
        List<CarOutDataModel> GetUploadCarOutData();

        /// <summary>
        /// 更新车辆出场数据上传的状态
        /// </summary>
        /// <param name="carOutDataModel"></param>
        int UpdataOutCarSendFlag(CarOutDataModel carOutDataModel);
    }
    
    /// <summary>
    /// Fetch, upload, then mark sent. Marking a row before its upload succeeds would lose it from
    /// later fetches.
    /// </summary>
    [ServiceContract]
    public interface CarOutDataService
    {
        /// <summary>
        /// 获取未上传车辆出场数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<CarOutDataModel> GetUploadCarOutData();

        /// <summary>
        /// 更新车辆出场数据上传状态
        /// </summary>
        /// <param name="carOutDataModel"></param>
        [OperationContract]
        void UpdataOutCarSendFlag(CarOutDataModel carOutDataModel);
        
        /// <summary>
        /// 上传车辆出场数据
        /// </summary>
        /// <param name="areaId">区域编码</param>
        /// <param name="cardInOutId">停车卡进出编码</param>
        /// <param name="OutDateTime">出场时间</param>
        /// <param name="pay_money">实收金额</param>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="parkId">停车场编码</param>
        /// <returns></returns>
        [OperationContract]
        WSResult UploadOutCarInfo(
            string areaId,          // 区域编码
            string cardInOutId,     // 停车卡进出编码
            string OutDateTime,     // 出场时间
            string pay_money,       // 实收金额
            string licensePlate,    // 车牌号
            string parkId);          // 停车场编码
    }

}
