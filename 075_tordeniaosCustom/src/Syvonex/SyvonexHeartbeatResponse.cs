/*
 * Heartbeat response body with a server time, a result code and a message, all plain strings
 * serialized as srvTime, resultCode and msg.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Syvonex
{
    /// <summary>
    /// 心跳响应体
    /// </summary>
    [DataContract]
    public class SyvonexHeartbeatResponse
    {
        /// <summary>
        /// Kept as text; no time format is parsed or checked here.
        /// </summary>
        private string _srvTime;
        private string _resultCode;
        private string _msg;

        /// <summary>
        /// 服务平台时间
        /// </summary>
        [DataMember(Name = "srvTime")]
        public string SrvTime
        {
            get { return _srvTime; }
            set { _srvTime = value; }
        }
        /// <summary>
        /// 返回码
        /// </summary>
        [DataMember(Name = "resultCode")]
        public string ResultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        /// <summary>
        /// 返回信息
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SyvonexHeartbeatResponse() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        public SyvonexHeartbeatResponse(string code, string msg)
        {
            // Sets only the code and the message, so SrvTime stays null in a reply built this way.
            ResultCode = code;
            Msg = msg;
        }
    }
}
