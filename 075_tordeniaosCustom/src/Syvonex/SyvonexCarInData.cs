/*
 * Turns an entry-history row into the uploadCarInData payload. The outer class only wraps the
 * record under "data". The inner SyvonexCarInDataD's constructor sets the parking code, upload
 * time and berth totals from SyvonexConfig, and From then fills the entry fields. From also asks
 * CardService whether the plate holds a card, which decides the parking type.
 */
using System;
using System.Globalization;
using tordenia.os.Common;
using tordenia.os.Park.Card;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Syvonex
{
    /// <summary>
    /// 上传车辆入场记录（uploadCarInData）：与出场记录 SyvonexCarOutData 同样的形式，入场一侧的字段
    /// </summary>
    [DataContract]
    public class SyvonexCarInData
    {
        [DataMember(Name = "data")]
        public SyvonexCarInDataD Data { get; set; }

        public SyvonexCarInData()
        {
            Data = new SyvonexCarInDataD();
        }

        /// <summary>
        /// Returns the inner record, not a SyvonexCarInData, so putting it under Data is left to
        /// the caller.
        /// </summary>
        public static SyvonexCarInDataD From(HstParkEnterModel model)
        {
            // 无 HZuId 的入场记录无法与出场对应，不上报
            if (model == null || string.IsNullOrEmpty(model.HZuId))
            {
                return null;
            }
            CardService cardService = ObjectFactory.GetService<CardService>();
            var data = new SyvonexCarInDataD();
            data.Uid = model.HZuId;
            data.ArriveID = model.BatchCode;
            data.PlateNo = model.CarNumber;
            data.CarType = 1;
            data.FreeBerthNum = Convert.ToInt32(model.MonthlyRemainNum);
            // ParseExact accepts only 14 digits in year-month-day-hour-minute-second order and
            // rewrites them with dashes and colons. Any other ActTime throws FormatException.
            // CarType is always 1.
            data.ArriveTime = DateTime.ParseExact(model.ActTime, "yyyyMMddHHmmss", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss");
            // A plate that has a card under IDType.StopVehicleInfo is reported as parking type 2;
            // any other plate is reported as 1.
            data.ParkingType = cardService.GetCardByID(model.CarNumber, IDType.StopVehicleInfo) == null ? 1 : 2;
            data.EntryNum = model.ControllerNo;
            data.PlateColor = SyvonexUtil.GetPlateColorCode(model.PlateColor);
            return data;
        }
    }

    [DataContract]
    public class SyvonexCarInDataD
    {
        [DataMember(Name = "uid")]
        public string Uid { get; set; }
        [DataMember(Name = "arriveID")]
        public string ArriveID { get; set; }
        [DataMember(Name = "plateNo")]
        public string PlateNo { get; set; }
        [DataMember(Name = "carType")]
        public int CarType { get; set; }
        [DataMember(Name = "parkingCode")]
        public string ParkingCode { get; set; }
        /// <summary>
        /// From never sets gateNo or operatorCode. Because EmitDefaultValue is false, they stay out
        /// of the output while they are null.
        /// </summary>
        [DataMember(Name = "gateNo", IsRequired = false, EmitDefaultValue = false)]
        public string GateNo { get; set; }
        [DataMember(Name = "entryNum")]
        public string EntryNum { get; set; }
        [DataMember(Name = "operatorCode", IsRequired = false, EmitDefaultValue = false)]
        public string OperatorCode { get; set; }
        [DataMember(Name = "totalBerthNum")]
        public int TotalBerthNum { get; set; }
        [DataMember(Name = "openBerthNum")]
        public int OpenBerthNum { get; set; }
        [DataMember(Name = "freeBerthNum")]
        public int FreeBerthNum { get; set; }
        [DataMember(Name = "arriveTime")]
        public string ArriveTime { get; set; }
        [DataMember(Name = "parkingType")]
        public int ParkingType { get; set; }
        [DataMember(Name = "plateColor")]
        public int PlateColor { get; set; }
        [DataMember(Name = "uploadTime")]
        public string UploadTime { get; set; }

        public SyvonexCarInDataD()
        {
            ParkingCode = SyvonexConfig.ParkingCode;
            // UploadTime is the local time when this object is built, not the time it is sent.
            UploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            TotalBerthNum = SyvonexConfig.TotalBerthNum;
            OpenBerthNum = SyvonexConfig.OpenBerthNum;
        }
    }

    /// <summary>
    /// 上传停车账单记录（uploadPayRecord）
    /// </summary>
    [DataContract]
    public class SyvonexPayRecord
    {
        [DataMember(Name = "data")]
        public SyvonexPayRecordData Data { get; set; }
    }
}
