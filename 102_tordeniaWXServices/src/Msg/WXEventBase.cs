/*
 * Base class for incoming WeChat event messages. Both constructors, including the one that copies
 * common fields from the request, set MsgType to EVENT, and EventType is serialized under the name
 * "Event".
 */
using System.Runtime.Serialization;

namespace tordenia.WXServices.Msg
{
    /// <summary>
    /// 微信事件消息基类
    /// </summary>
    public abstract class WXEventBase : WXMsgBase
    {
        /// <summary>
        /// 事件类型
        /// </summary>
        [DataMember(Name = "Event")]
        public virtual WXEventType EventType { get; set; }

        public WXEventBase()
        {
            this.MsgType = WXMsgType.EVENT;
        }
        public WXEventBase(WXResponseHandler responseHandler) : base(responseHandler)
        {
            this.MsgType = WXMsgType.EVENT;
        }
    }
}
