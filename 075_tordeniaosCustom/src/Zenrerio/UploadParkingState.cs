/*
 * Defines the parking-occupancy request: ZenrerioUploadParkingState wraps an
 * UploadParkingStateModel under "data". From fills the model from two count strings, the
 * configured parking ID, the open-space count and the current local time.
 */
using System;
using RestSharp;
using RestSharp.Deserializers;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    [DataContract]
    public class ZenrerioUploadParkingState : ZenrerioRequest
    {
        [DataMember(Name = "data")]
        public UploadParkingStateModel Data;
    }

    /// <summary>
    /// Also derives from ZenrerioRequest, so it carries the base request members alongside the
    /// occupancy fields.
    /// </summary>
    [DataContract]
    public class UploadParkingStateModel : ZenrerioRequest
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
        public String UploadTime;


        /// <summary>
        /// Convert.ToInt32 turns a null count into 0 and throws FormatException on non-numeric
        /// text, while int.Parse throws on a missing or non-numeric open-berth setting. For
        /// example, From("200", "35") gives TotalBerthNum 200 and FreeBerthNum 35.
        /// </summary>
        public static UploadParkingStateModel From(string total, string remaining)
        {
            // 开放车位数由配置文件提供
            return new UploadParkingStateModel
            {
                ParkingCode = Config.Get("system.parkID"),
                TotalBerthNum = Convert.ToInt32(total),
                OpenBerthNum = int.Parse(Config.Get("zenrerio.OpenBerthNum")),
                FreeBerthNum = Convert.ToInt32(remaining),
                UploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };
        }
    }
}
