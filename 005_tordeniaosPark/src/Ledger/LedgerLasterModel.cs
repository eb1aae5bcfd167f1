using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Ledger
{
    #region LedgerLasterModel Temp 临时类，用于最新账目信息上传
    /// <summary>
    /// This record is both a ResultData and a sync request, so the same instance is used as the
    /// upload payload.
    /// </summary>
    [DataContract]
    public class LedgerLasterModel : ResultData, ClientSyncCommunicatorRequest
    {
        #region 属性注解

        /// <summary>
        /// 环保核查编号
        /// </summary>
        [DataMember]
        public string EnvironmentalCode { get; set; }

        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember]
        public string LicensePlate { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember]
        public Int32 PlateColor { get; set; }

        /// <summary>
        /// 燃料类型
        /// </summary>
        [DataMember]
        public string FuelType { get; set; }

        /// <summary>
        /// 车辆注册日期
        /// </summary>
        [DataMember]
        public DateTime RegisterDate { get; set; }

        /// <summary>
        /// 车辆识别码
        /// </summary>
        [DataMember]
        public string VIN { get; set; }

        /// <summary>
        /// 发动机编号
        /// </summary>
        [DataMember]
        public string EngineNO { get; set; }

        /// <summary>
        /// 车型
        /// </summary>
        [DataMember]
        public string CarType { get; set; }

        /// <summary>
        /// 排放标准
        /// </summary>
        [DataMember]
        public string DischargeStage { get; set; }

        /// <summary>
        /// 随车牌照
        /// </summary>
        [DataMember]
        public string AccompanyList { get; set; }

        /// <summary>
        /// 驾驶证号
        /// </summary>
        [DataMember]
        public string DrivingLicense { get; set; }

        /// <summary>
        /// 货物名称
        /// </summary>
        [DataMember]
        public string ShipmentName { get; set; }

        /// <summary>
        /// 运量(吨)可选填
        /// </summary>
        [DataMember]
        public decimal FreightVolume { get; set; }

        /// <summary>
        /// 客户公司名称
        /// </summary>
        [DataMember]
        public string MotorcadeName { get; set; }



        /// <summary>
        /// 触发时间
        /// </summary>
        [DataMember]
        public DateTime CDateTime { get; set; }
        #endregion


        #region 构造函数

        /// <summary>
        /// LedgerLasterModel 构造函数
        /// </summary>
        public LedgerLasterModel()
        {
        }
        #endregion
    }
    #endregion
}
