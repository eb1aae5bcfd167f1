using System;

using System.Runtime.Serialization;
using System.Xml.XPath;
using tordenia.os.Data;
using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.WSModel;
using tordenia.os.Park.Order;
using tordenia.os.Park.Area;
using tordenia.os.CATone.Area;

namespace tordenia.os.CATone.Charging.Telaidian {
    /// <summary>
    /// DataMember names fix the wire keys, so renaming a property does not change the serialized
    /// field name.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TelaidianAccessToken {

        [DataMember(Name = "OperatorID")]
        public string OperatorID { get; set; }

        [DataMember(Name = "SuccStat")]
        public int SuccStat { get; set; }

        [DataMember(Name = "AccessToken")]
        public string AccessToken { get; set; }

        [DataMember(Name = "TokenAvailableTime")]
        public int TokenAvailableTime { get; set; }

        [DataMember(Name = "FailReason")]
        public int FailReason { get; set; }
    }

    [Serializable]
    [DataContract]
    public class TelaidianResquest {

        public TelaidianResquest()
            : this(DateTime.Now) {

        }

        /// <summary>
        /// The timestamp is local time as 14 digits in 24-hour form, with no zone offset.
        /// </summary>
        public TelaidianResquest(DateTime time) {
            this.TimeStamp = time.ToString("yyyyMMddHHmmss");
        }


        [DataMember(Name = "OperatorID")]
        public string OperatorID { get; set; }

        [DataMember(Name = "Data")]
        public string Data { get; set; }

        [DataMember(Name = "TimeStamp")]
        public string TimeStamp { get; set; }

        [DataMember(Name = "Seq")]
        public string Seq { get; set; }

        [DataMember(Name = "Sig")]
        public string Sig { get; set; }
    }
}
