/*
 * Describes the PYun reply: a string code, a message, an optional hint and a sequence number,
 * under the keys code, message, hint and seqno. The code is kept as a string, and
 * ParseHttpResponse compares it as text against 200, 1000 and 1001 before parsing any other value
 * to an int. Hint is left out on write when null.
 */
using tordenia.os.Custom.PYun;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PYun
{
    /// <summary>
    /// PYunResponse
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class PYunResponse
    {
        private string errCode;
        private string errMsg;
        private string hint;
        private string seqNo;
        /// <summary>
        /// 请求响应码
        /// </summary>
        [DataMember(Name = "code")]
        public string ErrCode
        {
            get { return errCode; }
            set { errCode = value; }
        }
        /// <summary>
        /// 请求响应描述
        /// </summary>
        [DataMember(Name = "message")]
        public string ErrMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }
        /// <summary>
        /// 请求响应提示
        /// </summary>
        [DataMember(Name = "hint", EmitDefaultValue = false)]
        public string Hint
        {
            get { return hint; }
            set { hint = value; }
        }
        /// <summary>
        /// 流水号
        /// </summary>
        [DataMember(Name = "seqno")]
        public string SeqNo
        {
            get { return seqNo; }
            set { seqNo = value; }
        }

        public PYunResponse()
        {
        }

        /// <summary>
        /// Only the code and message are set here; the hint and sequence number stay null.
        /// </summary>
        public PYunResponse(string errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }

}
