/*
 * Response contract that adds a data list of plain strings to the inherited Code and Message; the
 * constructor sets those two and leaves the list null.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
    [DataContract]
    public class SzZhtcParkCarInfoResponse : SzZhtcResponse
    {
        private System.Collections.Generic.List<string> data;

        [DataMember(Name = "data")]
        public System.Collections.Generic.List<string> Data
        {
            set { data = value; }
            get { return data; }
        }

        public SzZhtcParkCarInfoResponse(int code, string msg)
        {
            this.Code = code;
            this.Message = msg;
        }
    }
}
