/*
 * Holds a Syvonex result as a string code and message, serialized under "resultCode" and "msg".
 * The two-argument constructor sets both directly, while the empty one leaves both null.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Syvonex
{
    [DataContract]
    public class SyvonexResponse
    {
        private string resultCode;
        private string msg;

        [DataMember(Name = "resultCode")]
        public string ResultCode
        {
            get { return resultCode; }
            set { resultCode = value; }
        }

        [DataMember(Name = "msg")]
        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }
        public SyvonexResponse() { }

        public SyvonexResponse(string code, string msg)
        {
            this.ResultCode = code;
            this.Msg = msg;
        }
    }

}
