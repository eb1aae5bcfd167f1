/*
 * Describes a Syvonex check-record reply holding two integer marks, a result code string and a
 * message. The two-argument constructor fills only the code and the message, which leaves both
 * marks at 0.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Syvonex
{
    [DataContract]
    public class SyvonexCheckRecordtResponse
    {
        [DataMember(Name = "accountMark")]
        public int AccountMark { get; set; }
        [DataMember(Name = "photoMark")]
        public int PhotoMark { get; set; }
        [DataMember(Name = "resultCode")]
        public string ResultCode { get; set; }
        [DataMember(Name = "msg")]
        public string Msg { get; set; }

        public SyvonexCheckRecordtResponse()
        {

        }

        public SyvonexCheckRecordtResponse(string code,string msg)
        {
            ResultCode = code;
            Msg=msg;
        }
    }
}
