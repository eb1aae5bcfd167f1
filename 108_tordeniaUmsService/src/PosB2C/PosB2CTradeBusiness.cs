/*
 * Wraps the POS B2C HTTP endpoints for terminal activation, payment, reversal, void, refund and
 * status query. Each endpoint method reads its URL from Config and builds a JSON body, either by
 * hand with JObject or by serializing the request object. It posts the body through
 * PosB2CUtil.CreatePostHttpResponse together with the app id, logs the raw reply and deserializes
 * it into the matching response type. A missing reply or an exception inside the try becomes a
 * returned PosB2CResponse built with "1" and a message. Pay then queries the order whether or not
 * a reply came, and when the outcome stays unclear it falls back to ReversePayment, which retries
 * with a two-second pause.
 */
using System;
using System.Runtime.Serialization;
using System.Threading;
using tordenia.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.UmsService.PosB2C
{
    /// <summary>
    /// 交易
    /// </summary>
    [DataContract]
    public class PosB2CTradeBusiness : PosB2CTradeService
    {   
        /// <summary>
        /// 交易货币代码（人民币）
        /// </summary>
        const string TRANSACTION_CURRENCY_CODE_156 = "156";
        /// <summary>
        /// 付款码方式扫码
        /// </summary>
        const string PAY_MODE_SCAN = "CODE_SCAN";
        /// <summary>
        /// 激活终端（POS）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PosB2CResponse ActiveTerminal(PosB2CRequest request)
        {
            string url = Config.Get("ums.posb2c.activeterminal.url");

            // Only the merchant and terminal codes go into the body. The app id travels as a
            // separate argument to the post helper, not inside the JSON.
            JObject req = new JObject();
            req["merchantCode"] = request.MerchantCode;
            req["terminalCode"] = request.TerminalCode;

            Logger.GetRoot().Info(string.Format("在中国银联B扫C中激活终端：{0},{1}", request.MerchantCode, request.TerminalCode));

            PosB2CResponse response = null;

            try
            {
                //调用终端激活接口
                int timeout = 10000; //超时
                var httpResponse = PosB2CUtil.CreatePostHttpResponse(request.AppId,url, req.ToString(Formatting.None), timeout);

                if (httpResponse == null)
                {
                    return new PosB2CResponse("1", "中国银联B扫C服务器无应答。");
                }
                else
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("在中国银联B扫C中激活终端的应答结果：" + result);
                    // If the reply text cannot be parsed, the deserialization exception is caught
                    // below and its message becomes the returned error.
                    response = ObjectFactory.JsonDeserialize<PosB2CResponse>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国银联B扫C中激活终端时出现错误。", ex);
                response = new PosB2CResponse("1", ex.Message);
            }

            return response;
        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PosB2CResponse Pay(PosB2CRequest request)
        {
            //获取支付接口地址
            string url = Config.Get("ums.posb2c.pay.url");
            PosB2CResponse response = null;
            // The cast sits outside the try, so a request that is not a PosB2CPayRequest throws
            // InvalidCastException to the caller instead of producing an error response.
            // payRequest is needed later, inside the catch as well, for the order id and the
            // amount.
            PosB2CPayRequest payRequest = (PosB2CPayRequest)request;
            try
            {
                // The same serialized text is both logged and posted, so the log shows the exact
                // body that was sent.
                string req = ObjectFactory.JsonSerializeWithFormat<PosB2CRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国银联B扫C中支付：{0}", req));
                //调用支付接口
                var httpResponse = PosB2CUtil.CreatePostHttpResponse(request.AppId, url, req, PosB2CUtil.PayTimeOut);

                //调用查询接口查询交易状态
                Logger.GetRoot().Info("在中国银联B扫C中支付完成，正在查询订单...");
                // The status query runs right after the pay call, whether or not a reply arrived
                // and before the reply is inspected, so both branches below can rely on its
                // result. It looks the order up by merchant order id, with no original order id.
                // When Query returns its plain failure PosB2CResponse, the as cast yields null,
                // and the checks below treat that as unconfirmed.
                var queryResponse = Query(request.AppId, request.MerchantCode, request.TerminalCode, payRequest.MerchantOrderId, null) as PosB2CQueryResponse;

                if (httpResponse == null)
                {
                    // The order counts as paid only when the query itself succeeded (ErrCode "00")
                    // and reports QueryResCode "0". Any other combination, including a null query
                    // result, leads to reversal.
                    if (queryResponse != null && queryResponse.ErrCode == "00" && queryResponse.QueryResCode == "0")
                    {
                        Logger.GetRoot().Info("在中国银联B扫C中支付时无应答，经查询确认订单已支付。");
                        return PosB2CPayResponse.From(queryResponse);
                    }
                    else
                    {
                        Logger.GetRoot().Error("在中国银联B扫C中支付时无应答，经查询无法确认订单是否已支付，准备冲正。");
                        // The reversal gets PosB2CUtil.ReversePaymentRryCount retries. Its result,
                        // success or failure, is what Pay returns, so the caller never sees that
                        // the pay call got no reply.
                        return ReversePayment(request.AppId, request.MerchantCode,
                            request.TerminalCode, payRequest.MerchantOrderId,
                            payRequest.TransactionAmount, PosB2CUtil.ReversePaymentRryCount);

                    }
                }
                else
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("在中国银联B扫C中支付的应答结果：" + result);
                    // If deserialization yields null, reading ErrCode throws, and control moves to
                    // the catch, which queries the order again.
                    response = ObjectFactory.JsonDeserialize<PosB2CPayResponse>(result);

                    // Only a successful pay reply gets a TransactionDate. A reply with any other
                    // ErrCode is returned as it is, with no query fallback and no reversal.
                    if (response.ErrCode == "00")
                    {
                        // The date prefers the first eight characters of the queried
                        // OriginalTransactionTime and otherwise falls back to the local current
                        // date through DateUtil.ToShortText. If that time is null or shorter than
                        // eight characters, Substring throws and the catch path runs.
                        if (queryResponse != null && queryResponse.ErrCode == "00" && queryResponse.QueryResCode == "0")
                        {
                            ((PosB2CPayResponse)response).TransactionDate = queryResponse.OriginalTransactionTime.Substring(0, 8);
                        }
                        else
                        {
                            ((PosB2CPayResponse)response).TransactionDate = DateUtil.ToShortText(DateTime.Now);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from serializing, posting, reading, parsing or setting the date
                // lands here. A fresh query is made because the query above may never have run.
                Logger.GetRoot().Error("在中国银联B扫C中支付时出现错误，正在查询订单...", ex);
                //调用查询接口查询交易状态
                var queryResponse = Query(request.AppId, request.MerchantCode, request.TerminalCode, payRequest.MerchantOrderId, null) as PosB2CQueryResponse;
                if (queryResponse != null && queryResponse.ErrCode == "00" && queryResponse.QueryResCode == "0")
                {
                    Logger.GetRoot().Info("在中国银联B扫C中支付时出现错误，经查询确认订单已支付。");
                    return PosB2CPayResponse.From(queryResponse);
                }
                else
                {
                    Logger.GetRoot().Error("在中国银联B扫C中支付时出现错误，经查询无法确认订单是否已支付，准备冲正。");
                    return ReversePayment(request.AppId, request.MerchantCode,
                            request.TerminalCode, payRequest.MerchantOrderId,
                            payRequest.TransactionAmount, PosB2CUtil.ReversePaymentRryCount);
                }
            }
            // Reached only when an HTTP reply arrived and was parsed, because the no-reply and
            // exception paths return earlier.
            return response;
        }

        /// <summary>
        /// 交易
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="merchantCode"></param>
        /// <param name="terminalCode"></param>
        /// <param name="merchantOrderId"></param>
        /// <param name="transactionAmount"></param>
        /// <param name="payCode"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public PosB2CResponse Pay(string appId, string merchantCode, string terminalCode, string merchantOrderId, int transactionAmount, string payCode, string remark)
        {
            // Currency and pay mode are fixed by the class constants. Only the ids, amount, pay
            // code and remark come from the caller.
            var request = new PosB2CPayRequest();

            request.AppId = appId;
            request.MerchantCode = merchantCode;
            request.TerminalCode = terminalCode;
            request.MerchantOrderId = merchantOrderId;
            request.TransactionAmount = transactionAmount;
            request.TransactionCurrencyCode = TRANSACTION_CURRENCY_CODE_156;
            request.MerchantRemark = remark;
            request.PayMode = PAY_MODE_SCAN;
            request.PayCode = payCode;

            return Pay(request);
        }

        /// <summary>
        /// Makes a single attempt: with tryCount 0, a missing reply or an exception returns a
        /// failure at once, without sleeping.
        /// </summary>
        public PosB2CResponse ReversePayment(string appId, string merchantCode, string terminalCode, string merchantOrderId, int transactionAmount)
        {
            return ReversePayment(appId, merchantCode, terminalCode, merchantOrderId, transactionAmount, 0);
        }

        /// <summary>
        /// Retries by recursion while counting tryCount down. Only a missing reply or an exception
        /// triggers a retry, after a two-second sleep on the calling thread; a reply that carries
        /// an error code is returned without a retry. With tryCount 3 the method can post up to
        /// four times and sleeps six seconds in total, plus each attempt's timeout.
        /// </summary>
        public PosB2CResponse ReversePayment(string appId, string merchantCode, string terminalCode, string merchantOrderId, int transactionAmount, int tryCount)
        {
            //获取支付冲正接口地址
            string url = Config.Get("ums.posb2c.reversepayment.url");
           
            PosB2CResponse response = null;
            // The body is rebuilt on every recursive attempt from the same order id and amount, so
            // each retry reverses the same order.
            JObject req = new JObject();
            req["merchantCode"] = merchantCode;
            req["terminalCode"] = terminalCode;
            req["merchantOrderId"] = merchantOrderId;
            // JObject stores the int amount as a JSON number, not as a string.
            req["transactionAmount"] = transactionAmount;
            req["transactionCurrencyCode"] = TRANSACTION_CURRENCY_CODE_156;

            Logger.GetRoot().Info(string.Format("在中国银联B扫C中支付冲正：{0},{1},{2},{3},{4}", appId, merchantCode, terminalCode, merchantOrderId, transactionAmount));

            try
            {
               
                //调用支付冲正接口
                int timeout = 10000; //超时
                var httpResponse = PosB2CUtil.CreatePostHttpResponse(appId, url, req.ToString(Formatting.None), timeout);

                if (httpResponse == null)
                {
                    // At a count of 0 the last attempt's failure is returned with no further wait.
                    if (tryCount == 0)
                    {
                       
                        return new PosB2CResponse("1", "中国银联B扫C服务器无应答。");
                    }
                    else
                    {
                       
                        Logger.GetRoot().Error(string.Format("中国银联B扫C服务器无应答，准备倒数第{0}次重试...【{1}】", tryCount, merchantOrderId));
                        Thread.Sleep(2000); //等待两秒
                        return ReversePayment(appId, merchantCode, terminalCode, merchantOrderId, transactionAmount, tryCount - 1);
                    }
                }
                else
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("在中国银联B扫C中支付冲正的应答结果：" + result);
                    response = ObjectFactory.JsonDeserialize<PosB2CResponse>(result);
                }
            }
            catch (Exception ex)
            {
                // Mirrors the no-reply branch: an exception also counts as a failed attempt and
                // uses up one retry.
                if (tryCount == 0)
                {
                    Logger.GetRoot().Error("在中国银联B扫C中支付冲正时出现错误。", ex);
                    response = new PosB2CResponse("1", ex.Message);
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("在中国银联B扫C中支付冲正时出现错误，准备倒数第{0}次重试...【{1}】", tryCount, merchantOrderId));
                    Thread.Sleep(2000); //等待两秒
                    response = ReversePayment(appId, merchantCode, terminalCode, merchantOrderId, transactionAmount, tryCount - 1);
                }
            }

            
            return response;
        }

        /// <summary>
        /// A void names only the original order id, with no amount or currency, and makes one
        /// attempt with no retry.
        /// </summary>
        public PosB2CResponse VoidPayment(string appId, string merchantCode, string terminalCode, string originalOrderId)
        {
            //获取支付撤销接口地址
            string url = Config.Get("ums.posb2c.voidpayment.url");

            PosB2CResponse response = null;
            JObject req = new JObject();
            req["merchantCode"] = merchantCode;
            req["terminalCode"] = terminalCode;
            req["originalOrderId"] = originalOrderId;

            Logger.GetRoot().Info(string.Format("在中国银联B扫C中支付撤销：{0},{1},{2},{3}", appId, merchantCode, terminalCode, originalOrderId));

            try
            {

                //调用支付撤销接口
                int timeout = 10000; //超时
                var httpResponse = PosB2CUtil.CreatePostHttpResponse(appId, url, req.ToString(Formatting.None), timeout);

                if (httpResponse == null)
                {
                    return new PosB2CResponse("1", "中国银联B扫C服务器无应答。");
                }
                else
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("在中国银联B扫C中支付撤销的应答结果：" + result);
                    // Parsed replies are PosB2CVoidPaymentResponse objects, while the failures
                    // built here are the base PosB2CResponse, so callers must check the runtime
                    // type before casting.
                    response = ObjectFactory.JsonDeserialize<PosB2CVoidPaymentResponse>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国银联B扫C中支付撤销时出现错误。", ex);
                response = new PosB2CResponse("1", ex.Message);
            }


            return response;
        }

        /// <summary>
        /// 交易退款
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PosB2CResponse Refund(PosB2CRequest request)
        {
            //获取退款接口地址
            string url = Config.Get("ums.posb2c.refund.url");
            PosB2CResponse response = null;

            try
            {
                // The refund is posted in one attempt. Unlike Pay, an unclear outcome is not
                // followed by a query or a reversal.
                string req = ObjectFactory.JsonSerializeWithFormat<PosB2CRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国银联B扫C中交易退款：{0}", req));
                //调用退款接口
                int timeout = 10000; //超时
                var httpResponse = PosB2CUtil.CreatePostHttpResponse(request.AppId, url, req, timeout);

                if (httpResponse == null)
                {
                    return new PosB2CResponse("1", "中国银联B扫C服务器无应答。");
                }
                else
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("在中国银联B扫C中交易退款的应答结果：" + result);
                    response = ObjectFactory.JsonDeserialize<PosB2CRefundResponse>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国银联B扫C中交易退款时出现错误。", ex);
                response = new PosB2CResponse("1", ex.Message);
            }

            return response;
        }

        /// <summary>
        /// 交易退款
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="merchantCode"></param>
        /// <param name="terminalCode"></param>
        /// <param name="merchantOrderId"></param>
        /// <param name="originalOrderId"></param>
        /// <param name="refundRequestId"></param>
        /// <param name="transactionAmount"></param>
        /// <returns></returns>
        public PosB2CResponse Refund(string appId, string merchantCode, string terminalCode, string merchantOrderId, string originalOrderId, string refundRequestId, int transactionAmount)
        {
            // Packs the arguments into a PosB2CRefundRequest and delegates. No field is given a
            // default or checked.
            PosB2CRefundRequest request = new PosB2CRefundRequest();
            request.AppId = appId;
            request.MerchantCode = merchantCode;
            request.TerminalCode = terminalCode;
            request.MerchantOrderId = merchantOrderId;
            request.OriginalOrderId = originalOrderId;
            request.RefundRequestId = refundRequestId;
            request.TransactionAmount = transactionAmount;

            return Refund(request);
        }

        /// <summary>
        /// 交易状态查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PosB2CResponse Query(PosB2CRequest request)
        {
            //获取交易状态查询接口地址
            string url = Config.Get("ums.posb2c.query.url");
            PosB2CResponse response = null;

            try
            {
                string req = ObjectFactory.JsonSerializeWithFormat<PosB2CRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国银联B扫C中交易状态查询：{0}", req));
                //调用交易状态查询接口
                int timeout = 10000;
                var httpResponse = PosB2CUtil.CreatePostHttpResponse(request.AppId, url, req, timeout);

                if (httpResponse == null)
                {
                    return new PosB2CResponse("1", "中国银联B扫C服务器无应答。");
                }
                else
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("在中国银联B扫C中交易状态查询的应答结果：" + result);
                    // A parsed reply is a PosB2CQueryResponse, while the no-reply and exception
                    // paths return a base PosB2CResponse. That difference is why Pay reads this
                    // result with an as cast.
                    response = ObjectFactory.JsonDeserialize<PosB2CQueryResponse>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国银联B扫C中交易状态查询时出现错误。", ex);
                response = new PosB2CResponse("1", ex.Message);
            }

            return response;
        }

        /// <summary>
        /// 交易状态查询
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="merchantCode"></param>
        /// <param name="terminalCode"></param>
        /// <param name="merchantOrderId"></param>
        /// <param name="originalOrderId"></param>
        /// <returns></returns>
        public PosB2CResponse Query(string appId, string merchantCode, string terminalCode, string merchantOrderId, string originalOrderId)
        {
            // Pay calls this overload with originalOrderId set to null, so those queries identify
            // the order by its merchant order id.
            PosB2CQueryRequest request = new PosB2CQueryRequest();
            request.AppId = appId;
            request.MerchantCode = merchantCode;
            request.TerminalCode = terminalCode;
            request.MerchantOrderId = merchantOrderId;
            request.OriginalOrderId = originalOrderId;
            return Query(request);
        }
    }
}
