/*
 * Represents a text message in both directions. It is built from an incoming request by letting
 * the base class read the shared fields and then reading Content through WXResponseHandler, or
 * built empty for a reply, and ToString writes it back as the XML body.
 */
using System;
using tordenia.Util;

namespace tordenia.WXServices.Msg
{
    /// <summary>
    /// 请求之文本消息/应答之文本消息
    /// </summary>
    public class WXTextMsg : WXMsgBase
    {
        /// <summary>
        /// 消息名称
        /// </summary>
        public const string MsgName = "文本消息";

        /// <summary>
        /// 消息正文
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public WXTextMsg()
            : base()
        {
            MsgType = WXMsgType.TEXT;
        }

        /// <summary>
        /// The base constructor reads the common fields from the handler first; only the text body
        /// is taken here, from the Content element.
        /// </summary>
        public WXTextMsg(WXResponseHandler responseHandler)
            : base(responseHandler)
        {
            MsgType = WXMsgType.TEXT;
            Content = responseHandler.GetXmlParameter("Content");
        }

        public override string ToString()
        {
            // MsgType is written in lower case. The MsgId element is added only when MsgID is
            // positive, so a zero or negative id leaves it out of the body.
            return string.Format(@"<xml>\r\n
                <ToUserName><![CDATA[{0}]]></ToUserName>\r\n
                <FromUserName><![CDATA[{1}]]></FromUserName>\r\n
                <CreateTime>{2}</CreateTime>\r\n
                <MsgType><![CDATA[{3}]]></MsgType>\r\n
                <Content><![CDATA[{4}]]></Content>\r\n{5}
                </xml>",
                 ToUserName,
                 FromUserName,
                 CreateTime,
                 MsgType.ToString().ToLower(),
                 Content,
                 MsgID > 0 ? "<MsgId>" + MsgID + "</MsgId>\r\n" : string.Empty);
        }

        protected override WXMsgBase GetResponseMsg()
        {
            // Only logs the message in the form it would be sent and returns null, so no reply
            // message object is produced for a text request here.
            Logger.GetRoot().Debug(string.Format("准备应答{0}：\r\n{1}", MsgName, ToString()));
            return null;
        }
    }
}
