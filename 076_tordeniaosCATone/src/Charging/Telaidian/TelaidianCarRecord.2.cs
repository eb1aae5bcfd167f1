using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Charging.Telaidian
{
    //特来电，开始充电时推平台车辆正在充电记录
    [DataContract]
    [System.Serializable]
    public class TelaidianCarRecord
    {

        /// <summary>
        /// 爱充电本地订单号
        /// </summary>
        [DataMember(Name = "StartChargeSeq")]
        public string StartChargeSeq { get; set; }


        /// <summary>
        /// 运行商站点编号
        /// </summary>
        [DataMember(Name = "StationID")]
        public string StationID { get; set; }

        /// <summary>
        /// 停车场Id
        /// </summary>
        [DataMember(Name = "ParkID")]
        public string ParkID { get; set; }


        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "PlateNum")]
        public string Plate { get; set; }


        /// <summary>
        /// 离开时间，格式：yyyymmddhhmmss
        /// </summary>
        [DataMember(Name = "LeavingTime")]
        public string LeavingTime { get; set; }


        /// <summary>
        ///计费方式 2：按次计费 3：按时计费
        /// </summary>
        [DataMember(Name = "CalculationMethod")]
        public int CalculationMethod { get; set; }


        /// <summary>
        /// 停车场优惠金额
        /// </summary>
        [DataMember(Name = "ParkFreeAmount",EmitDefaultValue =false)]
        public float ParkFreeAmount { get; set; }

        /// <summary>
        /// 停车场优惠时间 单位，小时
        /// </summary>
        [DataMember(Name = "ParkFreeTime", EmitDefaultValue = false)]
        public float ParkFreeTime { get; set; }


        /// <summary>
        /// CalculationMethod defaults to 3 (billing by time); From does not change it, so records
        /// built by From always carry 3.
        /// </summary>
        public TelaidianCarRecord()
        {
            //按时计费
            CalculationMethod = 3;
        }


        public static TelaidianCarRecord From(OutInfo outInfo, ChargingModel chargingRecord)
        { 
            // ParkFreeAmount and ParkFreeTime are left at 0 here, and with EmitDefaultValue false
            // they are left out of the serialized record entirely.
            return new TelaidianCarRecord()
            {
                StartChargeSeq = chargingRecord.OrderNo,
                StationID = chargingRecord.StationId,
                ParkID = chargingRecord.AreaID.ToString(),
                Plate = chargingRecord.LicensePlate,
                LeavingTime = DateUtil.Format(outInfo.OutDate)
            };
        }
    }
}
