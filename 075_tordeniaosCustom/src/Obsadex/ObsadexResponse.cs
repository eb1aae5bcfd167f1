/*
 * Data contract for a reply made of an integer code and a message. The constructor sets both, and
 * they serialize as "code" and "msg".
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Obsadex
{
    [DataContract]
    public class ObsadexResponse
    {
        public ObsadexResponse(int code, string msg)
        {
            this.Code = code;
            this.Msg = msg;
        }

        [DataMember(Name = "code")]
        private int code;
        public int Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        [DataMember(Name = "msg")]
        private string msg;
        public string Msg
        {
            get { return this.msg; }
            set { this.msg = value; }
        }
    }
}
