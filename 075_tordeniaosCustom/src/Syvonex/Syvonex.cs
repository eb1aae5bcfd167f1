/*
 * Builds the berth occupancy report for Syvonex. Parking code, total and open berth counts come
 * from SyvonexConfig; only the free count and the upload time come from the call.
 * SyvonexParkingState wraps the data under the "data" key.
 */
using tordenia.os.Util;
using log4net;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Syvonex
{
    [DataContract]
    public class SyvonexParkingState
    {
        [DataMember(Name = "data")]
        public SyvonexParkingStateData Data { get; set; }

        /// <summary>
        /// Returns the inner data object, not a wrapper, so callers set it on Data themselves.
        /// </summary>
        public static SyvonexParkingStateData From(string remaining)
        {
            var data = new SyvonexParkingStateData
            {
                ParkingCode = SyvonexConfig.ParkingCode,
                TotalBerthNum = SyvonexConfig.TotalBerthNum,
                OpenBerthNum = SyvonexConfig.OpenBerthNum,
                FreeBerthNum = Convert.ToInt32(remaining),
                UploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };

            return data;
        }
    }

    [DataContract]
    public class SyvonexParkingStateData
    {
        [DataMember(Name = "parkingCode")]
        public string ParkingCode { get; set; }

        [DataMember(Name = "totalBerthNum")]
        public int TotalBerthNum { get; set; }

        [DataMember(Name = "openBerthNum")]
        public int OpenBerthNum { get; set; }

        [DataMember(Name = "freeBerthNum")]
        public int FreeBerthNum { get; set; }

        [DataMember(Name = "uploadTime")]
        public string UploadTime { get; set; }
	}
}
