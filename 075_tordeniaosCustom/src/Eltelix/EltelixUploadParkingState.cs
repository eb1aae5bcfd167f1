/*
 * Defines the upload of a lot's berth counts, wrapped under a "data" member of a Zenrerio request.
 * From builds the payload from realtime stall info and adds the parking code, the open-berth count
 * from config and the current time.
 */
using tordenia.os.Custom.Zenrerio;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix
{
    [DataContract]
    public class EltelixUploadParkingState : ZenrerioRequest
    {
        [DataMember(Name = "data")]
        public UploadParkingStateModel Data;

    }
    [DataContract]
    public class UploadParkingStateModel: ZenrerioRequest
    {
        [DataMember(Name = "parkingCode")]
        public string ParkingCode;
        [DataMember(Name = "totalBerthNum")]
        public int TotalBerthNum;
        [DataMember(Name = "openBerthNum")]
        public int OpenBerthNum;
        [DataMember(Name = "freeBerthNum")]
        public int FreeBerthNum;
        [DataMember(Name = "uploadTime")]
        public string UploadTime;

        /// <summary>
        /// A null input gives null, so callers must check before wrapping. ParkingCode comes from
        /// EltelixConfig. Total and free counts come from the stall info. The open-berth count is
        /// read from the "eltelix.OpenBerthNum" config key and parsed with int.Parse, which throws
        /// if the key is missing or not numeric. UploadTime is local time in "yyyy-MM-dd HH:mm:ss"
        /// form.
        /// </summary>
        public static UploadParkingStateModel From(AreaRealtimeStallInfo model)
        {
            if (model == null)
            {
                return null;
            }
            return new UploadParkingStateModel
            {
                ParkingCode = EltelixConfig.ParkingCode,
                TotalBerthNum = model.Total,
                OpenBerthNum = int.Parse(Config.Get("eltelix.OpenBerthNum")),
                FreeBerthNum = model.Available,
                UploadTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };
        }

    }
}
