/*
 * Carries one charging order as exchanged with the charging service, with each property tied to
 * its wire field by DataMember. ToChargingModel converts it into the internal ChargingModel. It
 * copies the order number, station, plate, energy and money fields, parses the start and end time
 * strings, derives the charge duration and stamps the record with the current time. ParkID,
 * ParkNo, ConnectorID, ConnectorName, TotalMoney, CalculationMethod and the free-parking values
 * are not carried over.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.CATone.Charging.Telaidian
{
    /// <summary>
    /// 充电订单
    /// </summary>
    [Serializable]
    [DataContract]
    public class TelaidianChargingOrder
    {
        public TelaidianChargingOrder()
        {
        }

        /// <summary>
        /// 唯一流水号
        /// </summary>
        [DataMember(Name = "StartChargeSeq")]
        public string StartChargeSeq { get; set; }
        /// <summary>
        /// 充电站内部编号
        /// </summary>
        [DataMember(Name = "StationID")]
        public string StationID { get; set; }
        /// <summary>
        /// 充电站名称
        /// </summary>
        [DataMember(Name = "StationName")]
        public string StationName { get; set; }
        /// <summary>
        /// 停车场内部编号
        /// </summary>
        [DataMember(Name = "ParkID")]
        public string ParkID { get; set; }
        /// <summary>
        /// 充电枪号
        /// </summary>
        [DataMember(Name = "ConnectorID")]
        public string ConnectorID { get; set; }

        /// <summary>
        /// 充电枪编码
        /// </summary>
        [DataMember(Name = "ConnectorName")]
        public string ConnectorName { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "PlateNum")]
        public string Plate { get; set; }
        /// <summary>
        /// 车场编号
        /// </summary>
        [DataMember(Name = "ParkNo")]
        public string ParkNo { get; set; }
        /// <summary>
        /// 开始充电时间
        /// </summary>
        [DataMember(Name = "StartTime")]
        public string StartTime { get; set; }
        /// <summary>
        /// 结束充电时间
        /// </summary>
        [DataMember(Name = "EndTime")]
        public string EndTime { get; set; }
        /// <summary>
        /// 电量(度)
        /// </summary>
        [DataMember(Name = "Power")]
        public float Power { get; set; }
        /// <summary>
        /// 电费(元)
        /// </summary>
        [DataMember(Name = "ElecMoney")]
        public float ElecMoney { get; set; }
        /// <summary>
        /// 服务费(元)
        /// </summary>
        [DataMember(Name = "SeviceMoney")]
        public float SeviceMoney { get; set; }
        /// <summary>
        /// 总费用(元)
        /// </summary>
        [DataMember(Name = "TotalMoney")]
        public float TotalMoney { get; set; }

        /// <summary>
        /// 计费方式,1累计金额  2累计电量  3累计时长
        /// </summary>
        [DataMember(Name = "CalculationMethod")]
        public int CalculationMethod { get; set; }
        /// <summary>
        /// 剩余可减免免费停车时次
        /// </summary>
        [DataMember(Name = "FreeParkingTimes")]
        public float FreeParkingTimes { get; set; }
        /// <summary>
        /// 剩余可减免免费停车费
        /// </summary>
        [DataMember(Name = "FreeParkingCost")]
        public float FreeParkingCost { get; set; }

        /// <summary>
        /// areaId comes from the caller because nothing in the order is mapped to the area.
        /// </summary>
        public ChargingModel ToChargingModel(int areaId)
        {
            ChargingModel item = new ChargingModel();
            item.AreaID = areaId;
            item.OrderNo = this.StartChargeSeq;
            // Convert.ToDateTime parses with the current culture and throws FormatException on a
            // string it cannot parse. A null StartTime yields DateTime.MinValue.
            item.StartTime = Convert.ToDateTime(this.StartTime);
            // When EndTime is null or empty, the model's EndTime and CharingTime keep their
            // defaults.
            if (!string.IsNullOrEmpty(this.EndTime))
            {
                item.EndTime = Convert.ToDateTime(this.EndTime);
                // Duration is in milliseconds, so 10:00:00 to 10:30:00 gives 1,800,000.
                item.CharingTime = (long)(item.EndTime - item.StartTime).TotalMilliseconds;
            }
            item.StationId = this.StationID;
            item.StationName = this.StationName;
            item.LicensePlate = this.Plate;
            item.Power = this.Power;
            item.ElecMoney = this.ElecMoney;
            // The wire field SeviceMoney feeds the model's ServiceMoney.
            item.ServiceMoney = this.SeviceMoney;
            // CDateTime records when the conversion ran, not any time taken from the order.
            item.CDateTime = DateTime.Now;
            return item;
        }
    }
}
