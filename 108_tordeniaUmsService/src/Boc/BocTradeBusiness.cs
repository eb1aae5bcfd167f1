/*
 * Sends requests to the bank for scan payment, payment-order query, trade-order query and refund.
 * Every operation follows the same order. It builds the request, derives the signing string with
 * BocTradeUtil.GetSignData, signs it with the merchant certificate into SignData, converts the
 * request to a name/value collection, and posts it with that operation's URL and timeout from
 * BocConfig. It then deserializes the XML reply into the response type. Failures are logged and
 * turned into a fallback response instead of an exception: "B" for the payment and query types,
 * and "1" with a message for refunds.
 */
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;
using tordenia.Util;
using System.Web;

namespace tordenia.UmsService.Boc
{
    public class BocTradeBusiness : BocTradeService
    {
        #region 主扫支付
        /// <summary>
        /// 支付订单
        /// </summary>
        public BocC2BPayResponse BocC2BPay(string merCertPath, string merCertPassword, string merCertKey, BocC2BPayRequest request)
        {
            // The endpoint is read from configuration on each call. The notify-URL rewrite below
            // also checks this value.
            string requestUrl = BocConfig.BocC2BPayUrl;
            string signData = null;
            BocC2BPayResponse result = null;

            // A null request returns a "B" response at once, before any signing or network work.
            if (request == null)
            {
                return new BocC2BPayResponse("B");
            }

            // Only for the NATIVE_WX trade type, a missing client IP is filled in from
            // HttpHelper.GetIpAddress. Other trade types are sent with whatever SpbillCreateIp
            // holds.
            if ("NATIVE_WX".Equals(request.TradeType) && string.IsNullOrEmpty(request.SpbillCreateIp))
            {
                request.SpbillCreateIp = HttpHelper.GetIpAddress();
            }
            //增加对支付通知地址的转换
            if (!string.IsNullOrEmpty(request.NotifyUrL) && requestUrl.IndexOf("101.231.206.170") > 0)
            {
                // This rewrite runs only when the configured pay URL contains that host string
                // after its first character. It replaces a host inside the notify URL with another
                // host. In every other case the notify URL is sent unchanged.
                request.NotifyUrL = request.NotifyUrL.Replace("app.portal.example", "203.0.113.71");
            }
            try
            {
                // The signing string is built after the IP and notify-URL adjustments, so the
                // signature covers the values that are actually sent. Any field changed after this
                // point would no longer match the signature.
                signData = BocTradeUtil.GetSignData(request);
                Logger.GetRoot().Info(string.Format("正在进行中国银行主扫支付请求，{0} 发送数据={1},{2},{3}", requestUrl, signData, request.TradeType, request.NotifyUrL));
                request.SignData = BocTradeUtil.GenerateSign(signData, merCertPath, merCertPassword);
            }
            catch (Exception ex)
            {
                // When signing fails, the method returns before any request is sent.
                Logger.GetRoot().Error("中国银行主扫支付请求签名时出现错误。", ex);
                return new BocC2BPayResponse("B");
            }

            try
            {
                //请求主扫支付
                NameValueCollection requestCollection = BocTradeUtil.GetRequestCollection(request);
                string rsltData = BocTradeUtil.SendData(requestUrl, requestCollection, BocConfig.BocC2BPayTimeOut);
                Logger.GetRoot().Info("返回的数据=" + rsltData);
                if (!string.IsNullOrEmpty(rsltData))
                {
                    // A bare "&" is not well-formed XML, so each ampersand is escaped before
                    // parsing. Only the scan-payment reply gets this step. The query and refund
                    // replies are parsed as received.
                    result = ObjectFactory.XmlDataDeserialize<BocC2BPayResponse>(rsltData.Replace("&", "&amp;"));
                }
                else
                {
                    // An empty or null reply is treated like a failed call and gets a "B" response
                    // rather than a parse attempt.
                    Logger.GetRoot().Error("中国银行主扫支付时服务器无应答。");

                    result = new BocC2BPayResponse("B");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析中国银行主扫支付请求结果时出现错误。", ex);
                result = new BocC2BPayResponse("B");
            }

            return result;
        }
        /// <summary>
        /// 支付订单
        /// </summary>
        public BocC2BPayResponse BocC2BPay(string merCertId, string merCertPath, string merCertPassword, string merCertKey,
            string orderNo, decimal orderAmount, DateTime orderTime, string orderNote, 
            string notifyUrl, DateTime orderTimeoutDate, string tradeType, string body, string subject)
        {
            // Builds the request from loose parameters, then hands it to the overload above for
            // the IP, notify-URL, signing and sending steps.
            BocC2BPayRequest request = new BocC2BPayRequest();
            request.MerchantNo = merCertId;
            request.OrderNo = orderNo;
            // F2 gives two fixed decimals, so 100m is sent as "100.00" and 9.5m as "9.50".
            request.Amount = orderAmount.ToString("F2");
            request.OrderTime = DateUtil.ToLongText(orderTime);
            request.OrderNote = orderNote;
            request.NotifyUrL = notifyUrl;
            // The timeout date passes through DateUtil.ToLongText and then Convert.ToInt64. If
            // that text is not all digits, a FormatException is thrown here, outside any try
            // block, and reaches the caller.
            request.OrderTimeoutDate = Convert.ToInt64(DateUtil.ToLongText(orderTimeoutDate));
            request.TradeType = tradeType;
            request.Body = body;
            request.Subject = subject;

            return BocC2BPay(merCertPath, merCertPassword, merCertKey, request);
        }

        #endregion
        #region 订单查询
        /// <summary>
        /// 支付订单查询
        /// </summary>
        public BocPayQueryResponse QueryPayOrder(string merCertId, string merCertPath, string merCertPassword, string merCertKey, string orderNo)
        {
            string requestUrl = BocConfig.BocPayQueryUrl;
            string signData = null;
            BocPayQueryResponse result = null;

            //准备数据。
            BocPayQueryRequest request = new BocPayQueryRequest();
            request.MerchantNo = merCertId;
            // Only the single order number passed in is placed in the query.
            request.OrderNos = orderNo;

            try
            {
                signData = BocTradeUtil.GetSignData(request);

                Logger.GetRoot().Info(string.Format("正在进行中国银行支付订单查询请求，{0} 发送数据={1}", requestUrl, signData));
                request.SignData = BocTradeUtil.GenerateSign(signData, merCertPath, merCertPassword);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("中国银行支付订单查询请求签名时出现错误。", ex);

                // Returns early, so no query is sent without a signature.
                return new BocPayQueryResponse("B");
            }

            try
            {
                //请求支付订单查询服务
                NameValueCollection requestCollection = BocTradeUtil.GetRequestCollection(request);
                string rsltData = BocTradeUtil.SendData(requestUrl, requestCollection, BocConfig.BocPayQueryTimeOut);
                Logger.GetRoot().Info("返回的数据=" + rsltData);
                if (!string.IsNullOrEmpty(rsltData))
                {
                    // The reply is parsed without the ampersand escaping used for scan payments.
                    // An unescaped "&" makes the parse fail and produces a "B" response.
                    result = ObjectFactory.XmlDataDeserialize<BocPayQueryResponse>(rsltData);
                }
                else
                {
                    Logger.GetRoot().Error("中国银行支付订单查询时服务器无应答。");

                    result = new BocPayQueryResponse("B");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析中国银行支付订单查询请求结果时出现错误。", ex);

                result = new BocPayQueryResponse("B");
            }

            return result;
        }
        /// <summary>
        /// 交易订单查询
        /// </summary>
        public BocTradeQueryResponse QueryTradeOrder(string merCertId, string merCertPath, string merCertPassword, string merCertKey, string orderNo)
        {
            // Same sign-send-parse sequence as the payment query. It differs only in URL, timeout
            // setting, request type and response type.
            string requestUrl = BocConfig.BocTradeQueryUrl;
            string signData = null;
            BocTradeQueryResponse result = null;

            //准备数据。
            BocTradeQueryRequest request = new BocTradeQueryRequest();
            request.MerchantNo = merCertId;
            request.OrderNo = orderNo;

            try
            {
                signData = BocTradeUtil.GetSignData(request);

                Logger.GetRoot().Info(string.Format("正在进行中国银行交易订单查询请求，{0} 发送数据={1}", requestUrl, signData));
                request.SignData = BocTradeUtil.GenerateSign(signData, merCertPath, merCertPassword);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("中国银行交易订单查询请求签名时出现错误。", ex);

                return new BocTradeQueryResponse("B");
            }

            try
            {
                //请求交易订单查询服务
                NameValueCollection requestCollection = BocTradeUtil.GetRequestCollection(request);
                string rsltData = BocTradeUtil.SendData(requestUrl, requestCollection, BocConfig.BocTradeQueryTimeOut);
                Logger.GetRoot().Info( "返回的数据=" + rsltData);
                if (!string.IsNullOrEmpty(rsltData))
                {
                    result = ObjectFactory.XmlDataDeserialize<BocTradeQueryResponse>(rsltData);
                }
                else
                {
                    Logger.GetRoot().Error("中国银行交易订单查询时服务器无应答。");

                    result = new BocTradeQueryResponse("B");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析中国银行交易订单查询请求结果时出现错误。", ex);

                result = new BocTradeQueryResponse("B");
            }

            return result;
        }
        #endregion
        #region 支付退款
        /// <summary>
        /// 支付退款
        /// </summary>
        public BocRefundResponse Refund(string merCertId, string merCertPath, string merCertPassword, string merCertKey, string orderNo, string refundSeq, decimal refundAmount)
        {
            // Refund failures carry a deal status and an exception text rather than the "B"
            // response the other operations return.
            string requestUrl = BocConfig.BocRefundUrl;
            string signData = null;
            BocRefundResponse result = null;

            //准备数据。
            BocRefundRequest request = new BocRefundRequest();
            request.MerchantNo = merCertId;
            request.OrderNo = orderNo;
            request.RefundSeq = refundSeq;
            // Formatted like payment amounts, so 30m becomes "30.00". CurCode keeps the default
            // set by the request constructor.
            request.RefundAmount = refundAmount.ToString("F2");
            try
            {
                signData = BocTradeUtil.GetSignData(request);

                Logger.GetRoot().Info(string.Format("正在进行中国银行支付退款请求，{0} 发送数据={1}", requestUrl, signData));
                request.SignData = BocTradeUtil.GenerateSign(signData, merCertPath, merCertPassword);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("中国银行支付退款请求签名时出现错误。", ex);

                // The exception message goes into the header's Exception field, so the caller can
                // see why signing failed.
                return new BocRefundResponse("1", ex.Message);
            }

            try
            {
                //请求支付退款服务
                NameValueCollection requestCollection = BocTradeUtil.GetRequestCollection(request);
                string rsltData = BocTradeUtil.SendData(requestUrl, requestCollection, BocConfig.BocRefundTimeOut);
                Logger.GetRoot().Info( "返回的数据=" + rsltData);
                if (!string.IsNullOrEmpty(rsltData))
                {
                    result = ObjectFactory.XmlDataDeserialize<BocRefundResponse>(rsltData);
                }
                else
                {
                    Logger.GetRoot().Error("中国银行订单查询时服务器无应答。");

                    // The message stored in the failure response is the same text written to the
                    // log.
                    result = new BocRefundResponse("1", "中国银行订单查询时服务器无应答。");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析中中国银行支付退款请求结果时出现错误。", ex);

                // Covers both a failed post and a failed parse. In either case the caller gets
                // deal status "1" and the exception message, and Body stays null.
                result = new BocRefundResponse("1", ex.Message);
            }

            return result;
        }
        #endregion
    }
}
