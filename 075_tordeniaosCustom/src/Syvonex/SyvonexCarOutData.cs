/*
 * Builds a vehicle-exit message from a leave record. From finds the matching entry record by HZuId
 * to get the arrival time and entry lane, then fills a SyvonexCarOutDataD. The outer class only
 * wraps that object in a "data" field. The inner constructor stamps the parking code, berth counts
 * and upload time from config and the clock when each object is created.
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
    [DataContract]
    public class SyvonexCarOutData
    {

        [DataMember(Name = "data")]
        public SyvonexCarOutDataD Data { get; set; }
        
        public SyvonexCarOutData()
        {
            Data = new SyvonexCarOutDataD();
        }
        /// <summary>
        /// Returns the inner data object, not a wrapper; a caller wanting the "data" envelope must
        /// assign it to a SyvonexCarOutData.
        /// </summary>
        public static SyvonexCarOutDataD From(tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel model)
        {
            // Both services are resolved before the null checks, so they are fetched even on calls
            // that return null.
            CardService cardService = ObjectFactory.GetService<CardService>();
            HstParkEnterService enterService = ObjectFactory.GetService<HstParkEnterService>();
            if (model == null || string.IsNullOrEmpty(model.HZuId))
            {
                return null;
            }
            // Without the matching entry record there is no arrival time or entry lane, so the
            // method returns null rather than sending a partial exit.
            var enterModel=enterService.GetZenrerioParkEnter(model.HZuId);
            if (enterModel == null)
                return null;

            var data = new SyvonexCarOutDataD();
            data.Uid = model.HZuId;
            data.EndID = model.BatchCode;
            data.PlateNo = model.CarNumber;
            data.CarType = 1;
            // Convert.ToInt32 turns a null value into 0, so a missing remaining count is sent as
            // zero free berths.
            data.FreeBerthNum = Convert.ToInt32(model.MonthlyRemainNum);
            // Both times must be exactly yyyyMMddHHmmss, 14 digits, or ParseExact throws. They are
            // rewritten as yyyy-MM-dd HH:mm:ss.
            data.ArriveTime = DateTime.ParseExact(enterModel.ActTime, "yyyyMMddHHmmss", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss");
            // ParkingType is 1 when no card exists for the plate and 2 when one is found.
            data.ParkingType=cardService.GetCardByID(model.CarNumber,IDType.StopVehicleInfo)==null?1:2;
            data.EndTime= DateTime.ParseExact(model.ActTime, "yyyyMMddHHmmss", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss");
            data.EntryNum= enterModel.ControllerNo;
            data.OutNum= model.ControllerNo;
            data.PlateColor= SyvonexUtil.GetPlateColorCode(model.PlateColor);
            // An empty PayMoney gives 0. Otherwise the text must be a whole number: "15" gives 15,
            // while "15.5" throws a FormatException. ChargeFee then copies this value, so the two
            // fields are always equal here.
            data.ShouldPay = string.IsNullOrEmpty(model.PayMoney) ? 0 : Convert.ToInt32(model.PayMoney);
            data.ChargeFee = data.ShouldPay;
            return data;
        }
    }
    [DataContract]
    public class SyvonexCarOutDataD
    {
        [DataMember(Name = "uid")]
        public string Uid { get; set; }
        [DataMember(Name = "endID")]
        public string EndID { get; set; }
        [DataMember(Name = "plateNo")]
        public string PlateNo { get; set; }
        [DataMember(Name = "carType")]
        public int CarType { get; set; }
        [DataMember(Name = "parkingCode")]
        public string ParkingCode { get; set; }
        /// <summary>
        /// GateNo and OperatorCode are dropped from the output when null, and From never sets them.
        /// </summary>
        [DataMember(Name = "gateNo", IsRequired = false,
       EmitDefaultValue = false)]
        public string GateNo { get; set; }
        [DataMember(Name = "operatorCode", IsRequired = false,
       EmitDefaultValue = false)]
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
        [DataMember(Name = "endTime")]
        public string EndTime { get; set; }
        [DataMember(Name = "entryNum")]
        public string EntryNum { get; set; }
        [DataMember(Name = "outNum")]
        public string OutNum { get; set; }
        [DataMember(Name = "plateColor")]
        public int PlateColor { get; set; }
        [DataMember(Name = "uploadTime")]
        public string UploadTime { get; set; }
        [DataMember(Name = "chargeFee")]
        public int ChargeFee { get; set; }
        [DataMember(Name = "shouldPay")]
        public int ShouldPay { get; set; }


        public SyvonexCarOutDataD()
        {
            ParkingCode=SyvonexConfig.ParkingCode;
            // UploadTime records local time at construction, not at serialization, so a delayed
            // send still carries the build time.
            UploadTime=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            TotalBerthNum=SyvonexConfig.TotalBerthNum;
            OpenBerthNum=SyvonexConfig.OpenBerthNum;
        }
    }
}
