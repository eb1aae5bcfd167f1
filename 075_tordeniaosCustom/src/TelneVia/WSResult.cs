using System.Runtime.Serialization;

namespace tordenia.os.Custom.TelneVia
{
    /// <summary>
    /// Result returned by the web service; a Status of 0 means success, and any other value is a
    /// failure.
    /// </summary>
    [DataContract]
    public class WSResult
    {
        /// <summary>
        /// 状态，0表示成功，其它状态表示失败。
        /// </summary>
        [DataMember(Name = "status")]
        public int Status { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        [DataMember(Name = "msg")]
        public virtual string Msg { get; set; }
        /// <summary>
        /// 初始化Web服务返回结果的实例。
        /// </summary>
        public WSResult() { }
        /// <summary>
        /// 初始化Web服务返回结果的实例，并指定返回结果的初始状态和消息。
        /// </summary>
        /// <param name="status">Web服务返回的状态。</param>
        /// <param name="msg">Web服务返回的消息。</param>
        public WSResult(int status, string msg)
        {
            // Msg is virtual, so a subclass override runs even from this constructor.
            this.Status = status;
            this.Msg = msg;
        }
    }
}
