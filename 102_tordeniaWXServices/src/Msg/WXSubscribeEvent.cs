/*
 * Models the WeChat subscribe event and builds its automatic reply: the news or text message
 * configured under the key "subscribe", or a default text when none is configured, addressed back
 * to the sender.
 */
using System;
using tordenia.Util;

namespace tordenia.WXServices.Msg
{
    public class WXSubscribeEvent : WXEventBase
    {
        public new const string MsgName = "关注事件";

        /// <summary>
        /// Both constructors set EventType to Subscribe; the second also hands the response handler
        /// to the base class.
        /// </summary>
        public WXSubscribeEvent()
        {
            EventType = WXEventType.Subscribe;
        }

        public WXSubscribeEvent(WXResponseHandler responseHandler)
            : base(responseHandler)
        {
            EventType = WXEventType.Subscribe;
        }

        public override string ToString()
        {
            // The placeholders are filled in order: recipient, sender and create time, then
            // MsgType and EventType in lower case.
            var result = string.Format(
                @"<xml>\r\n
            <ToUserName><![CDATA[{0}]]></ToUserName>\r\n
            <FromUserName><![CDATA[{1}]]></FromUserName>\r\n
            <CreateTime>{2}</CreateTime>\r\n
            <MsgType><![CDATA[{3}]]></MsgType>\r\n
            <Event><![CDATA[{4}]]></Event>\r\n
            </xml>",
                ToUserName, FromUserName, CreateTime, MsgType.ToString().ToLower(), EventType.ToString().ToLower());
            return result;
        }

        protected override WXMsgBase GetResponseMsg()
        {
            Logger.GetRoot().Debug($"准备应答{MsgName}：\r\n{ToString()}");
            var msg = ReplyMsgs.GetMsg("subscribe");
            WXMsgBase respond;
            // Both sides are upper-cased, so the type match ignores case; any other configured
            // type falls to the text branch.
            if (msg != null && msg.Type.ToUpper() == WXMsgType.News.ToString().ToUpper())
            {
                respond = new WXNewsMsg();
                ((WXNewsMsg)respond).ArticleCount = msg.Articles == null ? 0 : msg.Articles.Count;
                ((WXNewsMsg)respond).Articles = msg.Articles;
            }
            else
            {
                respond = new WXTextMsg();
                ((WXTextMsg)respond).Content = msg == null ? ("欢迎关注") : msg.Content;
            }
            // Sender and recipient are swapped so the reply goes back to the account that
            // subscribed.
            respond.ToUserName = FromUserName;
            respond.FromUserName = ToUserName;
            respond.CreateTime = WXPayUtil.CreateTimestamp();
            return respond;
        }
    }
}
