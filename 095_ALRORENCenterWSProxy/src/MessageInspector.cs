/*
 * Adds an application key and secret as two SOAP headers to every outgoing client request, and
 * writes each request and reply to the console. The key and secret must be set, through the
 * constructor or the properties, before a request is sent. Both headers share one local name and
 * differ only by namespace.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace ALROREN.Center.WSProxy
{
    /// <summary>
    /// 服务客户端传出消息头部
    /// </summary>
    public class MessageInspector : IClientMessageInspector
    {
        public const string SERVICE_HEADER_KEY = "header";
        public const string SERVICE_HEADER_KEY_APPKEY = "tordenia.appKey";
        public const string SERVICE_HEADER_KEY_APPSECRET = "tordenia.appSecret";

        #region 属性

        public string AppKey { get; set; }
        public string AppSecret { get; set; }
        #endregion 属性

        public MessageInspector() { }

        public MessageInspector(string appKey, string appSecret)
        {
            AppKey = appKey;
            AppSecret = appSecret;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            System.Console.WriteLine("AfterReceiveReply:" + reply.ToString());
         }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            System.Console.WriteLine("BeforeSendRequest:" + request.ToString());

            // CreateHeader takes the name first and the namespace second, so SERVICE_HEADER_KEY is
            // the header name and each key constant is a namespace.
            MessageHeader clientHeader = MessageHeader.CreateHeader(SERVICE_HEADER_KEY, SERVICE_HEADER_KEY_APPKEY, AppKey);
            request.Headers.Add(clientHeader);

            MessageHeader clientHeader2 = MessageHeader.CreateHeader(SERVICE_HEADER_KEY, SERVICE_HEADER_KEY_APPSECRET, AppSecret);
            request.Headers.Add(clientHeader2);
            // Returning null means AfterReceiveReply receives null as its correlationState.
            return null;
        }
    }
}
