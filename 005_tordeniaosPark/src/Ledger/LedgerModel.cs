using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Park.Car;
namespace tordenia.os.Park.Ledger
{
    /// <summary>
    /// 台账实体类
    /// </summary>
    [DataContract]
    public class LedgerModel : ResultData
    {
        /// <summary>
        /// 底卡表ID
        /// </summary>
        [DataMember]
        public Int64 CardInID
        {
            // Links the ledger entry to the card-in record by its ID; the platform payment
            // statement keeps the same link in CardInId.
            get; set;
        }
        /// <summary>
        /// 环保代码
        /// </summary>
        [DataMember]
        public string EnvironmentalCode
        {
            get; set;
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember]
        public string LicensePlate
        {
            get; set;
        }
        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember]
        public int PlateColor
        {
            // Plate colour is stored as an integer code, while fuel type and plate type are kept
            // as strings.
            get; set;
        }
        /// <summary>
        /// 燃料类型
        /// </summary>
        [DataMember]
        public string FuelType
        {
            get; set;
        }
        /// <summary>
        /// 号牌类型
        /// </summary>
        [DataMember]
        public string CarType
        {
            get; set;
        }
        /// <summary>
        /// 初次登记日期
        /// </summary>
        [DataMember]
        public DateTime RegisterDate
        {
            // RegisterDate is non-nullable, so a vehicle with no known date still carries some
            // DateTime value, often DateTime.MinValue.
            get; set;
        }
        /// <summary>
        /// VIN码/车架号
        /// </summary>
        [DataMember]
        public string VIN
        {
            get; set;
        }
        /// <summary>
        /// 发动机号
        /// </summary>
        [DataMember]
        public string EngineNO
        {
            get; set;
        }
        /// <summary>
        /// 排放阶段
        /// </summary>
        [DataMember]
        public string DischargeStage
        {
            get; set;
        }
        /// <summary>
        /// 随车清单编码
        /// </summary>
        [DataMember]
        public string AccompanyList
        {
            get; set;
        }
        /// <summary>
        /// 驾驶证号
        /// </summary>
        [DataMember]
        public string DrivingLicense
        {
            get; set;
        }
        /// <summary>
        /// 发货单位
        /// </summary>
        [DataMember]
        public string ShipmentName
        {
            get; set;
        }
        /// <summary>
        /// 运量（吨）
        /// </summary>
        [DataMember]
        public decimal FreightVolume
        {
            // Freight volume is in tonnes and held as decimal, so totals add up without
            // floating-point rounding.
            get; set;
        }
        /// <summary>
        /// 运输企业
        /// </summary>
        [DataMember]
        public string MotorcadeName
        {
            get; set;
        }
    }
}
