/*
 * Builds the check-record request body. From turns an HstParkTotalModel into the payload, and
 * EltelixUploadCheckRecord carries that payload under the serialized key "data". Counts are copied
 * as they are, the parking code comes from EltelixConfig, and the upload time is read from the
 * local clock at the moment of conversion.
 */
using System.Runtime.Serialization;
using tordenia.os.Custom.Zenrerio;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.os.Custom.Eltelix
{
    [DataContract]
    public class EltelixUploadCheckRecord : ZenrerioRequest
    {
        [DataMember(Name = "data")]
        public UploadCheckRecordModel Data;
    }

    [DataContract]
    public class UploadCheckRecordModel
    {
        [DataMember(Name = "parkingCode")] public string ParkingCode { get; set; }
        [DataMember(Name = "checkDate")] public string CheckDate { get; set; }
        /// <summary>
        /// The property name is spelled AarriveNum, but it is serialized as "arriveNum".
        /// </summary>
        [DataMember(Name = "arriveNum")] public int AarriveNum { get; set; }
        [DataMember(Name = "leaveNum")] public int LeaveNum { get; set; }
        [DataMember(Name = "payTotal")] public int PayTotal { get; set; }
        [DataMember(Name = "uploadTime")] public string UploadTime { get; set; }

        [DataMember(Name = "photoNum")] public int PhotoNum { get; set; }

        [DataMember(Name = "payNum")] public int PayNum { get; set; }

        public static UploadCheckRecordModel From(HstParkTotalModel model)
        {
            // A null source gives a null payload, not an empty one.
            if (model == null) return null;

            // PhotoNum is derived rather than copied: 12 arrivals and 9 leaves give 21.
            return new UploadCheckRecordModel
            {
                ParkingCode = EltelixConfig.ParkingCode,
                CheckDate = model.CheckDate,
                AarriveNum = model.ArriveNum,
                LeaveNum = model.LeaveNum,
                PayTotal = model.PayTotal,
                UploadTime = DateUtil.Format(System.DateTime.Now),
                PhotoNum = model.ArriveNum + model.LeaveNum,
                PayNum = model.PayNum
            };
        }
    }
}
