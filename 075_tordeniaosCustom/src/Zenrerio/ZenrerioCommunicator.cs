/*
 * Builds the Zenrerio vehicle-entry upload: ZenrerioUploadParkIn carries a single data member, and
 * UploadCarInDataModel.From fills it from a park-enter model. Identifiers are copied as they are,
 * while berth counts and parking type are parsed from strings and times are reformatted. The open
 * berth count is taken from configuration instead of the model.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zenrerio
{
    [DataContract]
    public class ZenrerioUploadParkIn : ZenrerioRequest
    {
        /// <summary>
        /// Data is a public field rather than a property; DataMember works on fields too, so it is
        /// still serialized under "data".
        /// </summary>
        [DataMember(Name = "data")]
        public UploadCarInDataModel Data;
    }

    [DataContract]
    public class UploadCarInDataModel
    {
        /// <summary>
        /// Copied from the model's HZuId in From.
        /// </summary>
        [DataMember(Name = "uid")]
        public string Uid { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string PlateNo { get; set; }

        /// <summary>
        /// 泊位码
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public string ParkingCode { get; set; }

        /// <summary>
        /// 设备号
        /// </summary>
        [DataMember(Name = "gateNo")]
        public string GateNo { get; set; }

        /// <summary>
        /// 车道代码 实际使用时：主杆：1 辅杆
        ///2  入口摄像机：3  出口摄像机：4  无人值守：5
        /// </summary>
        [DataMember(Name = "entryNum")]
        public string EntryNum { get; set; }

        /// <summary>
        /// 所属公司编码 传 "ZENRERIO
        /// </summary>
        [DataMember(Name = "operatorCode")]
        public string OperatorCode { get; set; }

        /// <summary>
        /// 总泊位数 路边停车必传
        /// </summary>
        [DataMember(Name = "totalBerthNum")]
        public int TotalBerthNum { get; set; }

        /// <summary>
        /// 开放泊位数 路边停车必传
        ///sameAsAbove:与总泊位数一致
        /// </summary>
        [DataMember(Name = "openBerthNum")]
        public int OpenBerthNum { get; set; }

        /// <summary>
        /// 空闲泊位数 商业园停车必传
        /// </summary>
        [DataMember(Name = "freeBerthNum")]
        public int FreeBerthNum { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "arriveTime")]
        public string ArriveTime { get; set; }

        /// <summary>
        /// 泊位类型 必传
        ///parkingType=1路边停车
        ///parkingType=2商业园停车
        /// </summary>
        [DataMember(Name = "parkingType")]
        public int ParkingType { get; set; }

        /// <summary>
        /// 数据上传时间，精确到时分秒 路边停车必传
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public string UploadTime { get; set; }

        /// <summary>
        /// Holds the numeric code that ZenrerioUtil.GetPlateColorCode produces from the model's
        /// plate colour.
        /// </summary>
        [DataMember(Name = "plateColor")]
        public int PlateColor { get; set; }

        /// <summary>
        /// 支付凭证编码 路边停车必传
        /// </summary>
        [DataMember(Name = "arriveID")]
        public string ArriveID { get; set; }

        public static UploadCarInDataModel From(Pub.Sync.HstParkEnter.HstParkEnterModel model)
        {
            if (model == null)
            {
                return null;
            }
            UploadCarInDataModel cameraParkIn = new UploadCarInDataModel();
            cameraParkIn.Uid = model.HZuId;
            cameraParkIn.PlateNo = model.CarNumber;
            cameraParkIn.ParkingCode = model.ParkingSpotId;
            cameraParkIn.GateNo = model.HZgateNo;
            cameraParkIn.EntryNum = model.HZentryNum;
            cameraParkIn.OperatorCode = model.HZoperatorCode;
            // An empty or null total leaves TotalBerthNum at 0; a non-empty, non-numeric one makes
            // Int32.Parse throw.
            if (!String.IsNullOrEmpty(model.Spot_TotBerthNum))
                cameraParkIn.TotalBerthNum =
                    Int32.Parse(model.Spot_TotBerthNum);
            // Open berth count comes from configuration on every call, so a missing or non-numeric
            // "zenrerio.OpenBerthNum" setting throws and aborts the mapping.
            cameraParkIn.OpenBerthNum =
                Int32.Parse(Config.Get("zenrerio.OpenBerthNum"));
            // FreeBerthNum stays 0 when TotRemainNum is empty.
            if (!String.IsNullOrEmpty(model.TotRemainNum))
                cameraParkIn.FreeBerthNum = Int32.Parse(model.TotRemainNum);
            // Negative remaining counts are clamped to 0, so "-3" is sent as 0 while "5" stays 5.
            cameraParkIn.FreeBerthNum = cameraParkIn.FreeBerthNum < 0 ? 0 : cameraParkIn.FreeBerthNum;
            // ActTime is parsed with DateUtil.FromLongText and re-rendered with DateUtil.Format,
            // so the arrival time is sent in DateUtil's output format, not the model's.
            cameraParkIn.ArriveTime = DateUtil.Format(
                DateUtil.FromLongText(model.ActTime));
            // Convert.ToInt32 parses the text; an empty value leaves ParkingType at 0.
            if (!String.IsNullOrEmpty(model.HZparkingType))
                cameraParkIn.ParkingType = Convert.ToInt32(model.HZparkingType);
            // UploadTime uses the model's UpdateTime in 24-hour format, not the current time.
            cameraParkIn.UploadTime = model.UpdateTime.ToString(
                "yyyy-MM-dd HH:mm:ss");
            cameraParkIn.PlateColor = ZenrerioUtil.GetPlateColorCode(model.PlateColor);
            // The payment voucher code is the model's BatchCode.
            cameraParkIn.ArriveID = model.BatchCode;
            return cameraParkIn;
        }
    }
}
