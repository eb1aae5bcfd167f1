/*
 * Carries an app key and secret as SOAP headers between a WCF client and service.
 * BeforeSendRequest adds both values to outgoing requests. AfterReceiveRequest reads them back on
 * the service and checks them for the current service mode, rejecting the call with a client-fault
 * SoapHeaderException when they are missing or invalid.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.Web.Services.Protocols;

namespace tordenia.os.Util
{
    /// <summary>
    /// 用于验证API授权客户端端点行为
    /// </summary>
    public class MessageInspector : IClientMessageInspector, IDispatchMessageInspector
    {
        public const string SERVICE_HEADER_KEY = "header";
        public const string SERVICE_HEADER_KEY_APPKEY = "tordenia.appKey";
        public const string SERVICE_HEADER_KEY_APPSECRET = "tordenia.appSecret";

        public string AppKey { get; set; }
        public string AppSecret { get; set; }

        public MessageInspector()
        {
        }

        public MessageInspector(string appKey, string appSecret)
        {
            this.AppKey = appKey;
            this.AppSecret = appSecret;
        }

        #region IClientMessageInspector Members

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // CreateHeader takes the name first and the namespace second, so both headers share
            // the name "header" and differ only by namespace; the service reads them back with the
            // same pairs.
            MessageHeader appKeyHeader = MessageHeader.CreateHeader(SERVICE_HEADER_KEY, SERVICE_HEADER_KEY_APPKEY, this.AppKey);
            request.Headers.Add(appKeyHeader);
            MessageHeader appSecretHeader = MessageHeader.CreateHeader(SERVICE_HEADER_KEY, SERVICE_HEADER_KEY_APPSECRET, this.AppSecret);
            request.Headers.Add(appSecretHeader);
            return null;
        }

        #endregion

        #region IDispatchMessageInspector Members

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            // When authentication is ignored, no headers are read and every request passes.
            if (ServiceUtil.IgnoreAuthentication)
            {
                return null;
            }

            string appKey = null;
            string appSecret = null;
            try
            {
                // GetHeader throws when a header is absent, which lands in the catch and becomes a
                // client fault.
                appKey = OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(SERVICE_HEADER_KEY, SERVICE_HEADER_KEY_APPKEY);
                appSecret = OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(SERVICE_HEADER_KEY, SERVICE_HEADER_KEY_APPSECRET);
                Console.WriteLine("收到的消息头：{0}", appKey);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("非法用户！", ex);
                throw new SoapHeaderException("非法用户！", SoapException.ClientFaultCode);
            }

            ILimitService service = instanceContext.GetServiceInstance() as ILimitService;

            // && binds tighter than ||. Client mode validates on the client side; server mode
            // validates on the server side and passes whether the instance is not an
            // ILimitService. Any other mode is rejected.
            if ((ServiceUtil.GetServiceMode() == ServiceMode.Client
                    && AppUserUtil.ValidateAppUserOnClient(new AppUserInfo(appKey, appSecret))
                    || ServiceUtil.GetServiceMode() == ServiceMode.Server
                    && AppUserUtil.ValidateAppUserOnServer(new AppUserInfo(appKey, appSecret), service == null)))
            {

                return null;
            }
            else
                throw new SoapHeaderException("非法用户！", SoapException.ClientFaultCode);
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
        }
        #endregion
    }
}
