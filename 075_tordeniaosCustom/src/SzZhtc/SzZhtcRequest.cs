/*
 * Request envelope with timestamp, sign, version and a data list of untyped objects. The
 * constructor stamps the current local time through DateUtil.DateTimeToLongTimeStamp and copies
 * SzZhtcConfig.Version, leaving sign and data null for the caller.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
    [DataContract]
    public class SzZhtcRequest
    {
        private string timestamp;

        [DataMember(Name = "timestamp")]
        public string Timestamp
        {
            set { timestamp = value; }
            get { return timestamp; }
        }

        private string sign;

        [DataMember(Name = "sign")]
        public string Sign
        {
            set { sign = value; }
            get { return sign; }
        }

        private string version;

        [DataMember(Name = "version")]
        public string Version
        {
            set { version = value; }
            get { return version; }
        }

        private System.Collections.Generic.List<object> data;

        [DataMember(Name = "data")]
        public System.Collections.Generic.List<object> Data
        {
            set { data = value; }
            get { return data; }
        }

        public SzZhtcRequest()
        {
            // The result is converted to text, so timestamp serializes as a string.
            this.Timestamp = System.Convert.ToString(DateUtil.DateTimeToLongTimeStamp(System.DateTime.Now));
            this.Version = SzZhtcConfig.Version;
        }
    }
}
