/*
 * Represents the unfollow event: each constructor sets EventType to Unsubscribe after the base
 * constructor runs, and ToString renders the event back as XML. GetResponseMsg only logs and
 * returns null, so the inherited Response sends success.
 */
using tordenia.Util;

namespace tordenia.AlipayServices.Msg
{
    /// <summary>
    /// 支付宝生活号取消关注事件
    /// </summary>
    public class AlipayUnsubscribeEvent : AlipayEventBase
    {
        /// <summary>
        /// 消息名称
        /// </summary>
        public new const string MsgName = "取消关注事件";

        public AlipayUnsubscribeEvent()
        {
            EventType = AlipayEventType.Unsubscribe;
        }

        public AlipayUnsubscribeEvent(FuwuGateway responseHandler)
            : base(responseHandler)
        {
            EventType = AlipayEventType.Unsubscribe;
        }

        public AlipayUnsubscribeEvent(string appId, string fromUserId, string fromAlipayUserId, string userInfo, string actionParam, string agreementId, string accountNo, long createTime)
            : base(appId, fromUserId, fromAlipayUserId, userInfo, actionParam, agreementId, accountNo, createTime)
        {
            EventType = AlipayEventType.Unsubscribe;
        }

        public override string ToString()
        {
            // The verbatim literal keeps each \r\n as literal backslash characters, and the source
            // line breaks and indentation become part of the text. AgreementId and AccountNo are
            // always written empty, and EventType is fixed as unfollow.
            string sMsg = @"<XML>\r\n
            <AppId><![CDATA[{0}]]></AppId>\r\n
            <FromUserId><![CDATA[{1}]]></FromUserId>\r\n
            <FromAlipayUserId><![CDATA[{2}]]></FromAlipayUserId>\r\n
            <CreateTime><![CDATA[{3}]]></CreateTime>\r\n
            <MsgType><![CDATA[event]]></MsgType>\r\n
            <EventType><![CDATA[unfollow]]></EventType>\r\n
            <ActionParam><![CDATA[{4}]]></ActionParam>\r\n
            <AgreementId><![CDATA[]]></AgreementId>\r\n
            <AccountNo><![CDATA[]]></AccountNo>\r\n
            <UserInfo><![CDATA[{5}]]></UserInfo>\r\n
            </XML>";
            // Placeholders {0} to {5} take AppID, FromUserName, FromAlipayUserId, CreateTime,
            // ActionParam and UserInfo in that order, with CreateTime written as its number.
            return string.Format(sMsg, AppID, FromUserName, FromAlipayUserId, CreateTime, ActionParam, UserInfo);
        }
        /// <summary>
        /// ToString runs here only to build the debug log line, and nothing is sent from this
        /// method.
        /// </summary>
        public override AlipayMsgBase GetResponseMsg()
        {
            //输出到日志
            Logger.GetRoot().Debug(string.Format("准备应答{0}：\r\n{1}", MsgName, ToString()));

            return null;
        }
    }
}
