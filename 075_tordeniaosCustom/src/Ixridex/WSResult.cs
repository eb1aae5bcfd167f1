/*
 * Result returned to external callers of a listening web service. The DataContract serializer
 * writes it under the member names code and msg, and the parameterless constructor yields code "0"
 * with a null msg.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Ixridex
{
    /// <summary>
    /// 监听web服务中的外部调用的返回接口
    /// </summary>
    [DataContract]
    public class WSResult
    {
        private string _code;
        private string _msg;



        /// <summary>
        /// 状态码 0表示正常
        /// </summary>
        [DataMember(Name = "code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// 提示
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        public WSResult()
            : this("0", null)
        {
        }

        public WSResult(string code, string msg)
        {
            this.Code = code;
            // Msg keeps the default EmitDefaultValue, so a null message is still written out as a
            // null member.
            this.Msg = msg;
        }
    }
}
