/*
 * Result type for a WebSMS call that mirrors its message into the base class and serializes it as
 * "message", with the result rows under "data".
 */
using tordenia.os.Util;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia
{
    /// <summary>
    /// CyveliaClient操作通用层，WebSMS的请求结果基类
    /// </summary>
    [DataContract]
    public class WSHardRequestParams : WSResult
    {
        [DataMember(Name = "message", EmitDefaultValue = false)]
        public string Msg
        {
            get
            {
                return _msg;
            }
            set
            {
                // Writes both copies so this Msg and the hidden base Msg stay equal; a null
                // message is left out of the JSON.
                _msg = value;
                base.Msg = value;
            }
        }
        private string _msg = null;


        [DataMember(Name = "data", EmitDefaultValue = false)]
        public List<ResultData> List { get; set; }

        public WSHardRequestParams() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="status">请求结果：0-成功,否则错误</param>
        /// <param name="msg">请求附加说明：成功时null或错误描述</param>
        public WSHardRequestParams(int status, string msg)
            : base(status, msg)
        {
            Msg = msg;
        }

    }
}
