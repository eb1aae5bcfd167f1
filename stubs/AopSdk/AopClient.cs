// Stand-in for the Alipay open-platform SDK's client (Aop.Api, not served; a payment and sign-in service not to be reached
// here): every call is answered as failed (no such trade), so payments stay unpaid, until a test's own call marks an
// order paid (SetPaid); then trade queries answer TRADE_SUCCESS for it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Aop.Api
{
    public abstract class AopResponse
    {
        public string Code { get; set; }
        public string Msg { get; set; }
        public string SubCode { get; set; }
        public string SubMsg { get; set; }
        public string Body { get; set; }

        public bool IsError
        {
            get { return !string.IsNullOrEmpty(SubCode); }
        }
    }

    public abstract class AopObject
    {
    }

    public interface IAopRequest<T> where T : AopResponse
    {
        string GetApiName();
        string BizContent { get; set; }
        AopObject BizModel { get; set; }
    }

    public abstract class AopRequest<T> : IAopRequest<T> where T : AopResponse
    {
        private string notifyUrl;
        private string returnUrl;

        public string BizContent { get; set; }
        public AopObject BizModel { get; set; }

        public abstract string GetApiName();

        public void SetNotifyUrl(string url) { notifyUrl = url; }
        public string GetNotifyUrl() { return notifyUrl; }
        public void SetReturnUrl(string url) { returnUrl = url; }
        public string GetReturnUrl() { return returnUrl; }
        public void SetBizModel(AopObject model) { BizModel = model; }

        /// <summary>the request's own text parameters (biz_content)</summary>
        public IDictionary<string, string> GetParameters()
        {
            var parameters = new Dictionary<string, string>();
            if (BizContent != null) parameters.Add("biz_content", BizContent);
            return parameters;
        }
    }

    public interface IAopClient
    {
        T Execute<T>(IAopRequest<T> request) where T : AopResponse, new();
        T Execute<T>(IAopRequest<T> request, string accessToken) where T : AopResponse, new();
        T Execute<T>(IAopRequest<T> request, string accessToken, string appAuthToken) where T : AopResponse, new();
        T pageExecute<T>(IAopRequest<T> request, string accessToken, string reqMethod) where T : AopResponse, new();
    }

    public class DefaultAopClient : IAopClient
    {
        private static readonly ConcurrentDictionary<string, bool> paidOrders = new ConcurrentDictionary<string, bool>();

        /// <summary>For tests only: trade queries answer this out_trade_no as paid.</summary>
        public static void SetPaid(string outTradeNo)
        {
            paidOrders[outTradeNo] = true;
        }

        /// <summary>
        /// Every constructor argument is ignored: no gateway address, app id or key is kept, and
        /// nothing is ever signed or sent, unlike the SDK's client.
        /// </summary>
        public DefaultAopClient(string serverUrl, string appId, string privateKeyPem) { }
        public DefaultAopClient(string serverUrl, string appId, string privateKeyPem, bool keyFromFile) { }
        public DefaultAopClient(string serverUrl, string appId, string privateKeyPem, string format, string version,
            string signType, string alipayPublicKey, string charset) { }
        public DefaultAopClient(string serverUrl, string appId, string privateKeyPem, string format, string version,
            string signType, string alipayPublicKey, string charset, bool keyFromFile) { }
        public DefaultAopClient(string serverUrl, string appId, string privateKeyPem, string format,
            string charset, string signType, string alipayPublicKey) { }

        public T Execute<T>(IAopRequest<T> request) where T : AopResponse, new()
        {
            return Execute(request, null, null);
        }

        public T Execute<T>(IAopRequest<T> request, string accessToken) where T : AopResponse, new()
        {
            return Execute(request, accessToken, null);
        }

        /// <summary>
        /// The gateway is never contacted. Only an alipay.trade.query whose biz_content
        /// out_trade_no was passed to SetPaid succeeds. Every other call answers
        /// ACQ.TRADE_NOT_EXIST, including calls the real service would accept.
        /// </summary>
        public T Execute<T>(IAopRequest<T> request, string accessToken, string appAuthToken) where T : AopResponse, new()
        {
            T response = new T();
            string outTradeNo = null;
            try
            {
                if (!string.IsNullOrEmpty(request.BizContent))
                {
                    outTradeNo = (string)JObject.Parse(request.BizContent)["out_trade_no"];
                }
            }
            catch (Newtonsoft.Json.JsonException) { }
            if (outTradeNo != null && paidOrders.ContainsKey(outTradeNo) && request.GetApiName() == "alipay.trade.query")
            {
                response.Code = "10000";
                response.Msg = "Success";
                SetIfPresent(response, "OutTradeNo", outTradeNo);
                SetIfPresent(response, "TradeStatus", "TRADE_SUCCESS");
            }
            else
            {
                response.Code = "40004";
                response.Msg = "Business Failed";
                response.SubCode = "ACQ.TRADE_NOT_EXIST";
                response.SubMsg = "stand-in: no payment service";
            }
            // Body is always "{}" rather than the gateway's JSON reply.
            response.Body = "{}";
            return response;
        }

        public T pageExecute<T>(IAopRequest<T> request, string accessToken, string reqMethod) where T : AopResponse, new()
        {
            // The SDK's pageExecute builds the browser form or link into Body without a gateway
            // call. Here it takes the Execute path instead, so it fails with Body "{}".
            return Execute(request, accessToken, null);
        }

        private static void SetIfPresent(object target, string name, string value)
        {
            var p = target.GetType().GetProperty(name);
            if (p != null && p.PropertyType == typeof(string)) p.SetValue(target, value);
        }
    }
}
