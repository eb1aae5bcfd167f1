/*
 * Defines the Valnoto request envelope and a parking-record upload built on it. ValnotoRequest
 * sets the fixed version and API version on construction, and ValnotoUploadParkingRecord adds a
 * params member. UploadParkingRecordModel.From fills that member from a park-leave model: it takes
 * the park id from configuration and converts the arrival and action times into millisecond
 * timestamps.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valnoto
{
    /// <summary>
    /// KnownType lets the DataContract serializer handle these subclasses when they are passed
    /// where a ValnotoRequest is declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ValnotoUploadParkIn))]
    [KnownType(typeof(ValnotoUploadParkingState))]
    public class ValnotoRequest : ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// Both fields are set by the constructor, so a new request starts with a non-null Request.
        /// </summary>
        private string version;
        private RequestVer request;

        [DataMember(Name = "version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        [DataMember(Name = "request")]
        public RequestVer Request
        {
            get { return request; }
            set { request = value; }
        }

        /// <summary>
        /// Each instance gets its own RequestVer, so changing ApiVer on one request does not affect
        /// another.
        /// </summary>
        public ValnotoRequest()
        {
            Version = "1.0";
            Request = new RequestVer();
            Request.ApiVer = "0.1.0";
        }
    }

    [DataContract]
    public class ValnotoUploadParkingRecord : ValnotoRequest
    {
        /// <summary>
        /// Named parms because params is a C# keyword; it is serialized under the key "params".
        /// </summary>
        private UploadParkingRecordModel parms;

        [DataMember(Name = "params")]
        public UploadParkingRecordModel Params
        {
            get { return parms; }
            set { parms = value; }
        }
    }

    [DataContract]
    public class UploadParkingRecordModel
    {
        private string parkRecordId;
        private string carNum;
        private string parkId;
        private int carNumType;
        private int carType;
        /// <summary>
        /// Millisecond timestamps, as produced by DateUtil.GetTimestampMs in From.
        /// </summary>
        private long inTime;
        private long outTime;
        private string outEntranceId;

        [DataMember(Name = "parkRecordId")]
        public string ParkRecordId
        {
            get { return parkRecordId; }
            set { parkRecordId = value; }
        }

        [DataMember(Name = "carNum")]
        public string CarNum
        {
            get { return carNum; }
            set { carNum = value; }
        }

        [DataMember(Name = "parkId")]
        public string ParkId
        {
            get { return parkId; }
            set { parkId = value; }
        }

        [DataMember(Name = "carNumType")]
        public int CarNumType
        {
            get { return carNumType; }
            set { carNumType = value; }
        }

        [DataMember(Name = "carType")]
        public int CarType
        {
            get { return carType; }
            set { carType = value; }
        }

        [DataMember(Name = "inTime")]
        public long InTime
        {
            get { return inTime; }
            set { inTime = value; }
        }

        [DataMember(Name = "outTime")]
        public long OutTime
        {
            get { return outTime; }
            set { outTime = value; }
        }

        [DataMember(Name = "outEntranceId")]
        public string OutEntranceId
        {
            get { return outEntranceId; }
            set { outEntranceId = value; }
        }

        public static UploadParkingRecordModel From(Pub.Sync.HstParkLeave.HstParkLeaveModel model)
        {
            // A null model maps to null rather than to an empty record.
            if (model == null)
            {
                return null;
            }
            UploadParkingRecordModel parkingOutState =
                new UploadParkingRecordModel();
            // The park id comes from the "system.parkID" setting, not from the model.
            parkingOutState.ParkId = Config.Get("system.parkID");
            parkingOutState.ParkRecordId = Convert.ToString(model.BizSn);
            parkingOutState.CarNum = model.CarNumber;
            // CarNumType and CarType are fixed to 1 and 0 for every record.
            parkingOutState.CarNumType = 1;
            parkingOutState.CarType = 0;
            // Removes '-', ' ' and ':' so text shaped like "yyyy-MM-dd HH:mm:ss" becomes
            // "yyyyMMddHHmmss" before parsing; the stripped text is written back into the caller's
            // model, and a null time throws here.
            model.HZarriveTime = model.HZarriveTime.Replace("-", "").Replace(
                " ", "").Replace(":", "");
            model.ActTime = model.ActTime.Replace("-", "").Replace(
                " ", "").Replace(":", "");
            // Both times pass through DateUtil.FromLongText and then DateUtil.GetTimestampMs,
            // giving the values sent as inTime and outTime.
            parkingOutState.InTime = DateUtil.GetTimestampMs(
                DateUtil.FromLongText(model.HZarriveTime));
            parkingOutState.OutTime = DateUtil.GetTimestampMs(
                DateUtil.FromLongText(model.ActTime));
            parkingOutState.OutEntranceId = model.HZoutNum;
            return parkingOutState;
        }
    }
}
