/*
 * Wraps the WeChat event that reports the end of a template-message send job. The constructor that
 * takes a WXResponseHandler lets the base class read the common fields, then pulls the Status
 * element from the received XML. The parameterless constructor only sets the event type. ToString
 * rebuilds the event as XML, and GetResponseMsg logs that XML and returns null, so no reply
 * message is built for this event.
 */
using tordenia.Util;
using System;

namespace tordenia.WXServices.Msg
{
    /// <summary>
    /// 模板发送任务完成Msg的SDK封装
    /// 获取模板发送状态
    /// </summary>
    public class WXTemplatesEndJobMsg : WXEventBase
    {
        public const string MsgName = "模板消息发送结束消息";


        private string status;
        public string Status { get { return status; } set { status = value; } }
        /// <summary>
        /// 构造事件消息
        /// </summary>
        public WXTemplatesEndJobMsg()
        {
            EventType = WXEventType.TemplatesEndJobFinish;
        }

        /// <summary>
        /// 构造事件消息
        /// </summary>
        /// <param name="responseHandler">接收到的微信XML消息</param>
        public WXTemplatesEndJobMsg(WXResponseHandler responseHandler) : base(responseHandler)
        {
            // Set after base(responseHandler) has run, so the object carries this event type
            // whatever the base assigned.
            EventType = WXEventType.TemplatesEndJobFinish;
            this.Status = responseHandler.GetXmlParameter("Status");

        }

        /// <summary>
        /// 转换为xml字符串，以xml字符串的形式返回响应消息
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Values are inserted as they are, with no escaping. The text fields sit inside CDATA,
            // while CreateTime and MsgID go in bare.
            var xml = string.Format(@"<xml>\r\n
            <ToUserName><![CDATA[{0}]]></ToUserName>\r\n
            <FromUserName><![CDATA[{1}]]></FromUserName>\r\n
            <CreateTime>{2}</CreateTime>\r\n
            <MsgType><![CDATA[{3}]]></MsgType>\r\n
            <Event><![CDATA[{4}]]></Event>\r\n
            <MsgID>{5}</MsgID>\r\n
            <Status><![CDATA[{6}]]></Status>\r\n
            </xml>",
                                     ToUserName,
                                     FromUserName,
                                     CreateTime,
                                     MsgType.ToString().ToLower(),  //请勿修改
                                     EventType.ToString().ToUpper(),  //请勿修改
                                     MsgID,
                                     Status);
            return xml;
        }
        /// <summary>
        /// 获取回复微信消息的字符串
        /// </summary>
        /// <returns></returns>
        protected override WXMsgBase GetResponseMsg()
        {
            // Logged at debug level with the MsgName label, so the received status can be seen in
            // the log.
            Logger.GetRoot().Debug(string.Format("收到{0}：\r\n{1}",MsgName,ToString()));
            // Returns null: this event is only logged, and no response message object is created.
            return null;
        }
    }
}
