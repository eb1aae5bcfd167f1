/*
 * Image upload payload. Its constructor fixes the image business type at 4 and takes the park code
 * from SzZhtcConfig. It also stamps a timestamp from DateTime.Now through DateUtil. The caller
 * must set id, file, file name and pick time.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using tordenia.os.Util;

namespace tordenia.os.Custom.SzZhtc
{ 
    [DataContract]
    public class SzZhtcPictureRequest {
        [DataMember(Name = "id")]
        public string Id { get; set; }
        [DataMember(Name = "parkCode")]
        public string ParkCode { get; set; }
        [DataMember(Name = "file")]
        public string File { get; set; }
        [DataMember(Name = "fileName")]
        public string FileName { get; set; }
        [DataMember(Name = "imageBizType")]
        public int ImageBizType { get; set; }
        [DataMember(Name = "timestamp")]
        public string Timestamp { get; set; }
        /// <summary>
        /// 图片抓拍时间(yyy-MM-dd HH:mm:ss.SSS)
        /// </summary>
        [DataMember(Name = "pickTime")]
        public string PickTime { get; set; }
        
        public SzZhtcPictureRequest() {
            ImageBizType = 4;
            ParkCode = SzZhtcConfig.ParkCode;
            // The timestamp is taken when the object is built, not when it is sent.
            Timestamp = Convert.ToString(DateUtil.DateTimeToLongTimeStamp(DateTime.Now));
        }
    }
}
