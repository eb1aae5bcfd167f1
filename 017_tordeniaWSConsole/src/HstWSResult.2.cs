/*
 * A data contract for a web service result whose four properties serialize under the lowercase
 * keys seqno, result, systime and msg. The two-argument constructor sets only result and msg, so
 * seqno and systime stay null until they are assigned.
 */
using System.Runtime.Serialization;

namespace tordenia.WSConsole
{
    [DataContract]
    public class HstWSResult
    {
        private string seqNo;
        private int result;
        private string systime;
        private string msg;

        /// <summary>
        /// The DataMember names, not the property names, set the serialized keys, so renaming a
        /// property leaves the wire format unchanged.
        /// </summary>
        [DataMember(Name = "seqno")]
        public string SeqNo
        {
            get { return seqNo; }
            set { seqNo = value; }
        }

        [DataMember(Name = "result")]
        public int Result
        {
            get { return result; }
            set { result = value; }
        }

        [DataMember(Name = "systime")]
        public string SysTime
        {
            get { return systime; }
            set { systime = value; }
        }

        [DataMember(Name = "msg")]
        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }

        public HstWSResult()
        {
        }

        public HstWSResult(int result, string msg)
        {
            this.Result = result;
            this.Msg = msg;
        }
    }
}
