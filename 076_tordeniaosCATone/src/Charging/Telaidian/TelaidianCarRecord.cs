/*
 * Describes the vehicle order sent to the charging service, as a data-contract entity whose member
 * names fix the JSON keys. The From factory fills it from a vehicle exit record and the matching
 * charging order. From leaves the free amount and free time at zero, so EmitDefaultValue=false
 * drops them from the output. It also keeps the calculation method at 3, as set by the
 * constructor.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Charging.Telaidian
{
    /// <summary>
    /// 特来电车辆订单实体类（根据特来电接口文档自定义）    
    /// </summary>
    [DataContract, Serializable]
    public class TelaidianCarRecord
    {
        private string startChargeSeq;
        private string stationID;
        private string parkID;
        private string plate;
        private string leavingTime;
        private int calculationMethod;
        /// <summary>
        /// Zero is the float default. With EmitDefaultValue=false, a zero amount or zero free time
        /// is left out of the serialized body rather than sent as 0.
        /// </summary>
        private float parkFreeAmount;
        private float parkFreeTime;

        /// <summary>
        /// 唯一订单号（Y）
        /// </summary>
        [DataMember(Name = "StartChargeSeq")]
        public string StartChargeSeq
        {
            get { return startChargeSeq; }
            set { startChargeSeq = value; }
        }

        /// <summary>
        /// 桩群区域号。长度45位，由45位整型字符组成（Y）
        /// </summary>
        [DataMember(Name = "StationID")]
        public string StationID
        {
            get { return stationID; }
            set { stationID = value; }
        }

        /// <summary>
        /// 桩体车场停车场的唯一ID（不能用手机端输入，必须通过摄像头或其他方式确定，Y）
        /// </summary>
        [DataMember(Name = "ParkID")]
        public string ParkID
        {
            get { return parkID; }
            set { parkID = value; }
        }

        /// <summary>
        /// 车牌信息（N）
        /// </summary>
        [DataMember(Name = "PlateNum")]
        public string Plate
        {
            get { return plate; }
            set { plate = value; }
        }

        /// <summary>
        /// 离场时间，格式：20130113143005（Y）
        /// </summary>
        [DataMember(Name = "LeavingTime")]
        public string LeavingTime
        {
            get { return leavingTime; }
            set { leavingTime = value; }
        }

        /// <summary>
        /// 计费模式（取值：1——离场时间超过结束时间后停车免费；2——离场时间距离最近一次进场记录超过设定时间的，重新计费；3：不执行免费规则，Y）
        /// </summary>
        [DataMember(Name = "CalculationMethod")]
        public int CalculationMethod
        {
            get { return calculationMethod; }
            set { calculationMethod = value; }
        }

        /// <summary>
        /// 停车优惠金额，无整数，只有一位小数，单位元（N）
        /// </summary>
        [DataMember(Name = "ParkFreeAmount", EmitDefaultValue = false)]
        public float ParkFreeAmount
        {
            get { return parkFreeAmount; }
            set { parkFreeAmount = value; }
        }

        /// <summary>
        /// 减免停车时间，无整数，只有一位小数，单位小时（N）
        /// </summary>
        [DataMember(Name = "ParkFreeTime", EmitDefaultValue = false)]
        public float ParkFreeTime
        {
            get { return parkFreeTime; }
            set { parkFreeTime = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public TelaidianCarRecord()
        {
            // Instances built with new, including those made by From, start at 3 unless the caller
            // changes the value afterwards.
            this.CalculationMethod = 3; //默认值，不执行免费规则
        }

        /// <summary>
        /// 从出场信息中创建
        /// </summary>
        public static TelaidianCarRecord From(OutInfo outInfo, ChargingModel chargingRecord)
        {
            var record = new TelaidianCarRecord();

            // The charging record's order number becomes the order's unique sequence number.
            record.StartChargeSeq = chargingRecord.OrderNo;
            record.StationID = chargingRecord.StationId;
            // The area ID is sent in its string form, so an AreaID of 12 becomes "12".
            record.ParkID = chargingRecord.AreaID.ToString();
            record.Plate = chargingRecord.LicensePlate;
            // The exit time is formatted by DateUtil.Format and stored exactly as that method
            // returns it.
            record.LeavingTime = DateUtil.Format(outInfo.OutDate);

            return record;
        }
    }
}
