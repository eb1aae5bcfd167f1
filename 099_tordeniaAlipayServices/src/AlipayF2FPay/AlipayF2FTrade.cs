using System;
using System.IO;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;

namespace tordenia.AlipayServices.AlipayF2FPay
{
    /// <summary>
    /// 当面付结果状态
    /// </summary>
    public enum ResultEnum
    {
        SUCCESS,
        FAILED,
        UNKNOWN,
    }

    /// <summary>
    /// 当面付退款结果: SUCCESS for code 10000, FAILED for any other code, UNKNOWN without a reply
    /// </summary>
    public class AlipayF2FRefundResult
    {
        public AlipayTradeRefundResponse response { get; set; }

        public ResultEnum Status
        {
            get
            {
                if (response == null) return ResultEnum.UNKNOWN;
                return response.Code == "10000" ? ResultEnum.SUCCESS : ResultEnum.FAILED;
            }
        }
    }

    /// <summary>
    /// 当面付条码支付请求内容
    /// </summary>
    public class AlipayTradePayContentBuilder : JsonBuilder
    {
        public string out_trade_no { get; set; }
        public string scene { get; set; }
        public string auth_code { get; set; }
        public string seller_id { get; set; }
        public string total_amount { get; set; }
        public string subject { get; set; }
        public string body { get; set; }
        public string operator_id { get; set; }
        public string store_id { get; set; }
        public string timeout_express { get; set; }
        public ExtendParams extend_params { get; set; }

        public override bool Validate()
        {
            return !string.IsNullOrEmpty(out_trade_no) && !string.IsNullOrEmpty(auth_code)
                && !string.IsNullOrEmpty(total_amount) && !string.IsNullOrEmpty(subject);
        }
    }

    /// <summary>
    /// 当面付服务
    /// </summary>
    public interface IAlipayTradeService
    {
        AlipayF2FPayResult TradePay(AlipayTradePayContentBuilder builder);

        AlipayF2FRefundResult TradeRefund(AlipayTradeRefundContentBuilder builder);
    }

    /// <summary>
    /// 当面付服务: each builder's JSON as the request's business content, sent through the open-platform client
    /// </summary>
    public class AlipayTradeImpl : IAlipayTradeService
    {
        private readonly IAopClient client;

        public AlipayTradeImpl(string serverUrl, string appId, string merchantPrivateKeyFile, string alipayPublicKeyFile, string signType)
        {
            client = new DefaultAopClient(serverUrl, appId, merchantPrivateKeyFile, "json", "1.0", signType, alipayPublicKeyFile, "utf-8", true);
        }

        public AlipayF2FPayResult TradePay(AlipayTradePayContentBuilder builder)
        {
            if (!builder.Validate())
            {
                throw new ArgumentException("当面付请求内容不完整");
            }
            AlipayTradePayRequest request = new AlipayTradePayRequest();
            request.BizContent = builder.BuildJson();
            return new AlipayF2FPayResult { response = client.Execute(request) };
        }

        public AlipayF2FRefundResult TradeRefund(AlipayTradeRefundContentBuilder builder)
        {
            if (!builder.Validate())
            {
                throw new ArgumentException("当面付退款请求内容不完整");
            }
            AlipayTradeRefundRequest request = new AlipayTradeRefundRequest();
            request.BizContent = builder.BuildJson();
            return new AlipayF2FRefundResult { response = client.Execute(request) };
        }
    }
}
