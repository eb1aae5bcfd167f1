/*
 * Holds one charging order as returned by the Ruyue charging service, with each property bound to
 * its JSON field name through DataMember. ToChargingModel copies it into a new ChargingModel,
 * parsing the time strings and working out the charging duration.
 */
using System;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Charging.Ruyue
{
    /// <summary>
    /// 汝跃充电响应数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class RuyueChargingOrderResponseData
    {
        /// <summary>
        /// 第三方会员编号
        /// </summary>
        [DataMember(Name = "memberId")]
        public string MemberId { get; set; }
        /// <summary>
        /// 充电订单号
        /// </summary>
        [DataMember(Name = "orderNo")]
        public string OrderNo { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string Plate { get; set; }
        /// <summary>
        /// 充电开始时间
        /// </summary>
        [DataMember(Name = "StartTime")]
        public string StartTime { get; set; }
        /// <summary>
        /// 充电结束时间
        /// </summary>
        [DataMember(Name = "EndTime")]
        public string EndTime { get; set; }
        /// <summary>
        /// 充电站编号
        /// </summary>
        [DataMember(Name = "stationId")]
        public string StationID { get; set; }
        /// <summary>
        /// 充电站标志
        /// </summary>
        [DataMember(Name = "stationNo")]
        public string StationNo { get; set; }
        /// <summary>
        /// 充电站名称
        /// </summary>
        [DataMember(Name = "stationName")]
        public string StationName { get; set; }
        /// <summary>
        /// 充电度数
        /// </summary>
        [DataMember(Name = "power")]
        public float Power { get; set; }
        /// <summary>
        /// 电费
        /// </summary>
        [DataMember(Name = "elecMoney")]
        public float ElecMoney { get; set; }
        /// <summary>
        /// 服务费
        /// </summary>
        [DataMember(Name = "serviceMoney")]
        public float SeviceMoney { get; set; }
        #region 方法
        /// <summary>
        /// Makes a fresh ChargingModel on every call. The caller passes the area id because the
        /// response itself has no area field.
        /// </summary>
        public ChargingModel ToChargingModel(int areaId)
        {
            ChargingModel charging = new ChargingModel();
            charging.AreaID = areaId;
            charging.OrderNo = this.OrderNo;
            // Convert.ToDateTime turns a null StartTime into DateTime.MinValue. Text it cannot
            // parse throws a FormatException, which is not caught here.
            charging.StartTime = Convert.ToDateTime(StartTime);
            if (!string.IsNullOrEmpty(EndTime))
            {
                charging.EndTime = Convert.ToDateTime(EndTime);
                // The duration is in milliseconds. For example, a start of 10:00:00 and an end of
                // 10:30:00 give 1,800,000. When EndTime is null or empty, neither EndTime nor
                // CharingTime is set by this method.
                charging.CharingTime = (long)(charging.EndTime - charging.StartTime).TotalMilliseconds;
            }
            charging.StationId = StationID;
            charging.StationName = StationName;
            charging.LicensePlate = Plate;
            charging.Power = this.Power;
            charging.ElecMoney = this.ElecMoney;
            charging.ServiceMoney = this.SeviceMoney;
            // CDateTime records the local time of the conversion. It is not a value taken from the
            // response.
            charging.CDateTime = DateTime.Now;
            return charging;
        }
        #endregion
    }
}
