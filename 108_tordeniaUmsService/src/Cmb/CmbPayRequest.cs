/*
 * Wraps a CMB payment call as four string members (open_id, timestamp, sign and data) serialized
 * under those keys; Data carries its payload as one string rather than a nested object.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Cmb {
    [Serializable, DataContract]
    public class CmbPayRequest {
        private string open_id;
        private string timestamp;
        private string sign;
        private string data;
        [DataMember(Name = "open_id")]
        public string OpenId {
            get { return this.open_id; }
            set { this.open_id = value; }
        }
        [DataMember(Name = "timestamp")]
        public string TimeStamp {
            get { return this.timestamp; }
            set { this.timestamp = value; }
        }
        [DataMember(Name = "sign")]
        public string Sign {
            get { return this.sign; }
            set { this.sign = value; }
        }
        [DataMember(Name = "data")]
        public string Data {
            get { return this.data; }
            set { this.data = value; }
        }
        /// <summary>
        /// Stamps each new instance with DateUtil.GetTimestamp for the local time at construction,
        /// as a string, so a reused object keeps that first timestamp unless TimeStamp is set
        /// again.
        /// </summary>
        public CmbPayRequest() {
            this.TimeStamp=Convert.ToString(DateUtil.GetTimestamp(DateTime.Now));
        }
    }
}
