/*
 * Common reply envelope of code, message and timestamp, extended by the token, reservation and
 * replenish replies. The two-argument constructor sets only code and message, leaving Timestamp at
 * 0.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
    [DataContract]
    public class SzZhtcResponse {
        [DataMember(Name = "code")]
        public int Code { get; set; }
        [DataMember(Name = "message")]
        public string Message { get; set; }
        [DataMember(Name = "timestamp")]
        public long Timestamp { get; set; }

        public SzZhtcResponse() {
        }

        public SzZhtcResponse(int code, string msg) {
            Code = code;
            Message = msg;
        }
    }
}
