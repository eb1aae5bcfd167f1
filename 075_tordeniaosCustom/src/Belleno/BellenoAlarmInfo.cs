/*
 * Builds a Belleno alarm payload. The From factory turns an IO record into an alarm with fixed
 * type and alarm codes and a formatted alarm time. It leaves the three capture picture fields
 * unset.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Acss.Card;

namespace tordenia.os.Custom.Belleno
{
    [DataContract]
    public class BellenoAlarmInfo : BellenoRequest
    {
        [DataMember(Name = "type")]
        public int Type { get; set; }
        /// <summary>
        /// 异常行为类型11000
        /// </summary>
        [DataMember(Name = "alarmType")]
        public string AlarmType { get; set; }
        [DataMember(Name = "alarmTime")]
        public string AlarmTime { get; set; }
        [DataMember(Name = "capturePic1")]
        public string CapturePic1 { get; set; }
        [DataMember(Name = "capturePic2")]
        public string CapturePic2 { get; set; }
        [DataMember(Name = "capturePic3")]
        public string CapturePic3 { get; set; }

        /// <summary>
        /// The product code goes into the property inherited from BellenoRequest, so every alarm
        /// carries it.
        /// </summary>
        public BellenoAlarmInfo(string productCode)
        {
            this.ProductCode = productCode;
        }

        /// <summary>
        /// A null record yields null rather than an exception, so callers must check the result.
        /// The time uses a zero-padded 24-hour clock, so a 2:05 pm event becomes 14:05:00.
        /// </summary>
        public static BellenoAlarmInfo From(IORecordModel uploadData, string productCode)
        {
            if(uploadData == null)
                return null;

            return new BellenoAlarmInfo(productCode)
            {
                Type = 2,
                AlarmType = "80081",
                AlarmTime = uploadData.IOTime.ToString("yyyy-MM-dd HH:mm:ss")                
            };           
        }
    }
}
