/*
 * Converts a parking-leave record into the serialisable exit upload, with each DataMember name
 * giving the camelCase wire key. From copies identifiers straight across, parses the berth counts
 * from strings, and rewrites the arrival and upload times as yyyy-MM-dd HH:mm:ss text. The end
 * time is derived from ActTime through DateUtil.
 */
using tordenia.os.Pub.Sync.HstParkLeave;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    [DataContract]
    public class UploadCarOutDataModel
    {
        [DataMember(Name = "uid")]
        public string Uid { get; set; }
        [DataMember(Name = "plateNo")]
        public string PlateNo { get; set; }

        [DataMember(Name = "parkingCode")]
        public string ParkingCode { get; set; }

        [DataMember(Name = "gateNo")]
        public string GateNo { get; set; }

        [DataMember(Name = "operatorCode")]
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

        /// <summary>
        /// From never sets DealTime, PaidType or PayDetails, so these serialise as null unless a
        /// caller fills them afterwards.
        /// </summary>
        [DataMember(Name = "dealTime")]
        public string DealTime { get; set; }
        //支付类型（停时使用）
        [DataMember(Name = "paidType")]
        public string PaidType { get; set; }
        //入口流水
        [DataMember(Name = "entryNum")]
        public string EntryNum { get; set; }
        //出口流水
        [DataMember(Name = "outNum")]
        public string OutNum { get; set; }
        //支付信息
        [DataMember(Name = "payDetails")]
        public string PayDetails { get; set; }
        //上传时间
        [DataMember(Name = "uploadTime")]
        public string UploadTime { get; set; }

        [DataMember(Name = "plateColor")]
        public int PlateColor { get; set; }

        [DataMember(Name = "endID")]
        public string EndID { get; set; }

        /// <summary>
        /// Builds the whole model in one pass with no error handling, so any parse failure below
        /// propagates to the caller instead of producing a partial model.
        /// </summary>
        public static UploadCarOutDataModel From(HstParkLeaveModel model)
        {
            // A null record gives a null model, so callers must check before serialising.
            if (model == null) return null;
            var dataModel = new UploadCarOutDataModel();
            dataModel.Uid = model.HZuId;
            dataModel.PlateNo = model.CarNumber;
            dataModel.ParkingCode = model.ParkingSpotId;
            dataModel.GateNo = model.HZgateNo;
            dataModel.OperatorCode = model.HZoperatorCode;
            // int.Parse throws on a null or non-numeric spot total, so one malformed row aborts
            // the conversion.
            dataModel.TotalBerthNum = int.Parse(model.Spot_TotBerthNum);
            // The open-berth count comes from config, not the leave row; a missing or non-numeric
            // "zenrerio.OpenBerthNum" makes every conversion throw.
            dataModel.OpenBerthNum = int.Parse(Util.Config.Get("zenrerio.OpenBerthNum"));

            dataModel.FreeBerthNum = int.Parse(model.TotRemainNum);
            // A negative remaining count is clamped to zero: TotRemainNum "-3" gives FreeBerthNum
            // 0, while "12" stays 12.
            dataModel.FreeBerthNum = dataModel.FreeBerthNum < 0 ? 0 : dataModel.FreeBerthNum;

            // Parsing and re-formatting normalises the stored arrival text into the fixed
            // seconds-precision pattern used by the other time fields.
            var arriveTime = Convert.ToDateTime(model.HZarriveTime);
            dataModel.ArriveTime = arriveTime.ToString("yyyy-MM-dd HH:mm:ss");

            // Convert.ToInt32 throws if the parking type text is not numeric.
            dataModel.ParkingType = Convert.ToInt32(model.HZparkingType);

            // The end time comes from ActTime rather than from any of the HZ fields, parsed and
            // re-formatted through the DateUtil helpers.
            dataModel.EndTime = Util.DateUtil.Format(Util.DateUtil.FromLongText(model.ActTime));
            dataModel.EntryNum = model.HZentryNum;
            dataModel.OutNum = model.HZoutNum;
            dataModel.UploadTime = model.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
            // The plate colour is sent as an integer code obtained through ZenrerioUtil.
            dataModel.PlateColor = ZenrerioUtil.GetPlateColorCode(model.PlateColor);
            // EndID carries the batch code of the leave record.
            dataModel.EndID = model.BatchCode;
            return dataModel;
        }
    }
}
