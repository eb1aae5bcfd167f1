/*
 * Holds a code-and-message reply, with Code kept as a string; the two-argument constructor lets
 * code build a reply of the same shape locally.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Lordevel
{
    [DataContract]
    public class LordevelResponse
    {
        private string _code;
        /// <summary>
        /// 返回值
        /// </summary>
        [DataMember(Name = "code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _msg;
        /// <summary>
        /// 返回描述
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        /// <summary>
        /// Leaves both Code and Msg null.
        /// </summary>
        public LordevelResponse()
        { }

        public LordevelResponse(string errCode, string errMsg)
        {
            this.Code = errCode;
            this.Msg = errMsg;
        }
    }
}
