/*
 * Holds one Syvonex photo record for serialization. The constructor stamps ParkingCode from
 * SyvonexConfig and UploadTime from the local clock. A record built early and sent later therefore
 * carries its creation time, not its send time.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Syvonex
{
    [DataContract]
    public class SyvonexPhotoData
    {
        [DataMember(Name = "uid")]
        public string Uid { get; set; }
        [DataMember(Name = "parkingCode")]
        public string ParkingCode { get; set; }
        [DataMember(Name = "photoID")]
        public string PhotoID { get; set; }
        [DataMember(Name = "time")]
        public string Time { get; set; }
        [DataMember(Name = "type")]
        public int Type { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "uploadTime")]
        public string UploadTime { get; set; }

        public SyvonexPhotoData()
        {
            this.ParkingCode = SyvonexConfig.ParkingCode;
            // HH is the 24-hour clock, so 2:05 pm is written as "14:05:00".
            this.UploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
