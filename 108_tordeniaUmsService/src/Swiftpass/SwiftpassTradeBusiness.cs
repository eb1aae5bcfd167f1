/*
 * Sends scan-to-pay and refund requests to a payment gateway and turns each reply into a response
 * object. Each full method copies the request fields into a RequestHandler, signs them with the
 * merchant private key, renders the parameters as XML and posts them with PayHttpClient under a
 * per-operation timeout. It then parses the reply with ClientResponseHandler and checks the
 * reply's signature with the platform public key. Signing, transport and parsing failures are
 * caught and returned as a response with a code and message. The overloads that take plain
 * arguments only build a request object and call the full method.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using tordenia.Util;


namespace tordenia.UmsService.Swiftpass
{
    /// <summary>
    /// Shared behaviour comes from SwiftpassTradeService; the two public operations here each keep
    /// their handlers and HTTP client local, so calls share no state.
    /// </summary>
    public class SwiftpassTradeBusiness : SwiftpassTradeService
    {
        /// <summary>
        /// 发起支付功能，支持接入环迅快捷支付功能。商户系统调用该接口发起支付请求，出现窗口后由用户确认支付。
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>响应结果</returns>
        public SwiftpassC2BPayResponse C2BPay(SwiftpassC2BPayRequest request)
        {
            // The gateway address and the timeout used further down both come from
            // SwiftpassConfig.
            string reqUrl = SwiftpassConfig.C2BPayUrl;
            SwiftpassC2BPayResponse response = null;
            // A null request is answered with code "999" before any signing or network work is
            // done.
            if (request == null)
            {
                return new SwiftpassC2BPayResponse("999", "请求参数为空");
            }
            // The client IP is written back into the caller's request object when it is empty, so
            // the caller sees the filled-in value afterwards.
            if (string.IsNullOrEmpty(request.SpbillCreateIp))
            {
                request.SpbillCreateIp = HttpHelper.GetIpAddress();
            }
            RequestHandler reqHandler = null;
            // Signing is in its own try so that a key or parameter error returns at once and
            // nothing is sent.
            try
            {
                reqHandler = new RequestHandler(null);
                reqHandler.PrivateKey = request.PrivateKey;
                reqHandler.setGateUrl(reqUrl);
                reqHandler.setParameter("out_trade_no", request.OrderNo);
                reqHandler.setParameter("body", request.Body);
                reqHandler.setParameter("sign_type", request.SignType);
                reqHandler.setParameter("attach", request.Attach);
                // Amount is sent as its integer text, for example 1250 becomes "1250", so the unit
                // must match what the gateway expects for total_fee.
                reqHandler.setParameter("total_fee", request.Amount.ToString());
                reqHandler.setParameter("mch_create_ip", request.SpbillCreateIp);
                reqHandler.setParameter("time_start", request.OrderTime);
                reqHandler.setParameter("time_expire", request.OrderTimeoutDate);
                reqHandler.setParameter("service", request.Service);
                reqHandler.setParameter("mch_id", request.MerchantNo);
                reqHandler.setParameter("version", request.Version);
                reqHandler.setParameter("notify_url", request.NotifyUrL);
                reqHandler.setParameter("nonce_str", request.NonceStr);

                // The sign is computed after every setParameter call, so any parameter added after
                // this line would not be covered by the signature.
                reqHandler.createSign();//创建签名
            }
            catch (Exception ex)
            {
                // The exception is logged with its detail, but the caller only receives the
                // generic "999" code and message.
                Logger.GetRoot().Error("威富通主扫支付请求签名时出现错误。", ex);
                return new SwiftpassC2BPayResponse("999", "威富通主扫支付请求签名出错");
            }

            try
            {
                // All parameters, including the sign that createSign added, are serialized
                // together into one XML body.
                string data = Utils.toXml(reqHandler.getAllParameters());

                Logger.GetRoot().Info(string.Format("正在进行威富通主扫支付请求，{0} 发送数据={1},{2},{3}",reqUrl,data,request.SignType,request.NotifyUrL));

                // PayHttpClient receives the target through the "url" and "data" keys of this
                // dictionary.
                Dictionary<String, String> dic = new Dictionary<String, String>();

                dic.Add("url", reqHandler.getGateUrl());
                dic.Add("data", data);

                PayHttpClient httpClient = new PayHttpClient();

                httpClient.setTimeOut(SwiftpassConfig.C2BPayTimeOut);
                httpClient.setReqContent(dic);
                // A false result means the HTTP exchange itself failed, and that case is handled
                // in the else branch below.
                if (httpClient.call())
                {
                    Logger.GetRoot().Info("返回的数据=" + httpClient.getResContent());
                    ClientResponseHandler resHandler = new ClientResponseHandler();

                    // The platform public key has to be set before isTenpaySign is called, because
                    // the reply signature is checked with it.
                    resHandler.PlatPublicKey = request.PlatPublicKey;
                    resHandler.setContent(httpClient.getResContent());
                    Hashtable resHashTable = resHandler.getAllParameters();
                    // The Hashtable indexer returns null for a missing key, so a reply without
                    // "status" throws here; that exception, or a FormatException for non-numeric
                    // text, is caught below and returned as "999".
                    if (int.Parse(resHashTable["status"].ToString()) == 0)
                    {
                        // The signature is checked only when status is 0; a non-zero status is
                        // reported without checking the signature.
                        if (resHandler.isTenpaySign())//验证签名
                        {
                            // Status is already 0 here, so result_code decides: for example status
                            // "0" with result_code "0" gives a success carrying code_url, and
                            // result_code "1" gives an error carrying err_code and err_msg.
                            if (int.Parse(resHashTable["status"].ToString()) == 0 && int.Parse(resHashTable["result_code"].ToString()) == 0)
                            {
                                response = new SwiftpassC2BPayResponse();
                                // On success the only reply field copied is code_url, exposed to
                                // the caller as QRCode.
                                response.QRCode = resHashTable["code_url"].ToString();
                            }
                            else
                                response = new SwiftpassC2BPayResponse(
                                  resHashTable["result_code"].ToString(),
                                       resHashTable["err_code"].ToString(),
                                       resHashTable["err_msg"].ToString()
                                  );
                        }
                        else
                        {
                            // A reply whose signature fails is treated as an error even when its
                            // result code says success.
                            response = new SwiftpassC2BPayResponse("999", "999", "返回结果校验签名错误，请检查签名算法及核查结果内容是否正确！");
                        }
                    }
                    else
                    {
                        // A non-zero status is passed back together with the gateway's message
                        // text.
                        response = new SwiftpassC2BPayResponse(resHashTable["status"].ToString(), resHashTable["message"].ToString());
                    }

                }
                else
                {
                    var code = httpClient.getResponseCode();
                    // A response code of 0 is reported as "1", so this branch never returns code
                    // "0": for example 0 gives "1" and 504 gives "504".
                    response = new SwiftpassC2BPayResponse(code == 0 ? "1" : code.ToString(), httpClient.getErrInfo());
                }
            }
            catch (Exception ex)
            {
                // This catch also covers reply fields that are missing or not numeric, as well as
                // failures during the HTTP call.
                Logger.GetRoot().Error("威富通主扫支付请求时出现错误。", ex);
                response = new SwiftpassC2BPayResponse("999", "威富通主扫支付请求时出现错误。");
            }

            // Every path after the null check assigns response before reaching this line.
            return response;
        }

        /// <summary>
        /// 生成支付二维码
        /// </summary>
        /// <param name="merCertId"></param>
        /// <param name="privateKey"></param>
        /// <param name="platPublicKey"></param>
        /// <param name="orderNo"></param>
        /// <param name="amount"></param>
        /// <param name="orderTime"></param>
        /// <param name="orderTimeoutDate"></param>
        /// <param name="body"></param>
        /// <param name="attach"></param>
        /// <param name="notifyUrl"></param>
        /// <returns></returns>
        public SwiftpassC2BPayResponse C2BPay(string merCertId, string privateKey, string platPublicKey,
            string orderNo, int amount, DateTime orderTime, DateTime orderTimeoutDate,
            string body, string attach, string notifyUrl)
        {
            // Fields not assigned below keep whatever the SwiftpassC2BPayRequest constructor gives
            // them; SpbillCreateIp is then filled in by the full overload.
            SwiftpassC2BPayRequest request = new SwiftpassC2BPayRequest();

            request.MerchantNo = merCertId;
            request.PrivateKey = privateKey;
            request.PlatPublicKey = platPublicKey;
            request.OrderNo = orderNo;
            request.Amount = amount;
            // Both times are turned into text by DateUtil.ToLongText, so their format is decided
            // there and not in this method.
            request.OrderTime = DateUtil.ToLongText(orderTime);
            request.OrderTimeoutDate = DateUtil.ToLongText(orderTimeoutDate);
            request.Body = body;
            request.Attach = attach;
            request.NotifyUrL = notifyUrl;

            // All validation, signing and error handling happen in the full overload.
            return C2BPay(request);
        }

        /// <summary>
        /// 微信、支付宝扫码退款
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>响应结果</returns>
        public SwiftpassRefundResponse Refund(SwiftpassRefundRequest request)
        {
            // The refund is posted to the same configured gateway address as the payment request.
            string reqUrl = SwiftpassConfig.C2BPayUrl;
            SwiftpassRefundResponse response = null;

            RequestHandler reqHandler = null;

            // The request must not be null, because it is used here outside any try block; an
            // empty operator id falls back to the merchant number.
            if (string.IsNullOrEmpty(request.OpUserID))
                request.OpUserID = request.MerchantNo;

            try
            {
                // Refunds are signed the same way as payments, and any failure before sending
                // returns code "999".
                reqHandler = new RequestHandler(null);
                reqHandler.PrivateKey = request.PrivateKey;
                reqHandler.setGateUrl(reqUrl);
                reqHandler.setParameter("out_trade_no", request.OrderNo);
                reqHandler.setParameter("out_refund_no", request.RefundSeq);
                // Both the original total and the refund amount are sent as integer text, so a
                // partial refund sends two different values, for example "1000" and "400".
                reqHandler.setParameter("total_fee", request.TotalFee.ToString());
                reqHandler.setParameter("refund_fee", request.RefundAmount.ToString());
                reqHandler.setParameter("sign_type", request.SignType);
                reqHandler.setParameter("service", request.Service);
                reqHandler.setParameter("mch_id", request.MerchantNo);
                reqHandler.setParameter("version", request.Version);
                reqHandler.setParameter("op_user_id", request.OpUserID);
                reqHandler.setParameter("nonce_str", request.NonceStr);
                // The signature covers only the parameters set above.
                reqHandler.createSign();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("威富通支付退款签名时出现错误。", ex);
                return new SwiftpassRefundResponse("999", "威富通主扫支付退款签名出错");
            }


            try
            {
                string data = Utils.toXml(reqHandler.getAllParameters());
                Logger.GetRoot().Info(string.Format("正在进行威富通支付退款，{0} 发送数据={1},{2}......", reqUrl, data,request.SignType));
                Dictionary<String, String> dic = new Dictionary<String, String>();

                dic.Add("url", reqHandler.getGateUrl());
                dic.Add("data", data);

                PayHttpClient httpClient = new PayHttpClient();

                // Refunds use their own configured timeout instead of the payment timeout.
                httpClient.setTimeOut(SwiftpassConfig.RefundTimeOut);
                httpClient.setReqContent(dic);
                if (httpClient.call())
                {
                    Logger.GetRoot().Info("返回的数据=" + httpClient.getResContent());
                    ClientResponseHandler resHandler = new ClientResponseHandler();

                    resHandler.PlatPublicKey = request.PlatPublicKey;
                    resHandler.setContent(httpClient.getResContent());
                    Hashtable resHashTable = resHandler.getAllParameters();
                    // As with payments, a missing or non-numeric status throws and is turned into
                    // "999" by the outer catch.
                    if (int.Parse(resHashTable["status"].ToString()) == 0)
                    {
                        if (resHandler.isTenpaySign())//验证签名
                        {
                            // Status is already 0 here, so a result_code of 0 alone marks the
                            // refund as accepted.
                            if (int.Parse(resHashTable["status"].ToString()) == 0 && int.Parse(resHashTable["result_code"].ToString()) == 0)
                            {
                                response = new SwiftpassRefundResponse();
                                // Each of these keys must be present in the reply; if one is
                                // missing, the indexer gives null and the call throws, so even an
                                // accepted refund comes back as "999".
                                response.TransactionID = resHashTable["transaction_id"].ToString();
                                response.OrderNo = resHashTable["out_trade_no"].ToString();
                                response.RefundSeq = resHashTable["out_refund_no"].ToString();
                                response.RefundID = resHashTable["refund_id"].ToString();
                                // A refund_fee that is not an integer also throws here and is
                                // reported through the outer catch.
                                response.RefundAmount = int.Parse(resHashTable["refund_fee"].ToString());
                            }
                            else
                                response = new SwiftpassRefundResponse(
                                  resHashTable["result_code"].ToString(),
                                       resHashTable["err_code"].ToString(),
                                       resHashTable["err_msg"].ToString()
                                  );
                        }
                        else
                        {
                            // A reply with a bad signature is rejected even when it reports
                            // success.
                            response = new SwiftpassRefundResponse("999", "999", "退款返回结果校验签名错误，请检查签名算法及核查结果内容是否正确！");
                        }
                    }
                    else
                    {
                        response = new SwiftpassRefundResponse(resHashTable["status"].ToString(), resHashTable["message"].ToString());
                        // Unlike the payment method, refund failures for a non-zero status and for
                        // the transport are logged at error level.
                        Logger.GetRoot().Error("威富通支付退款时出现错误：" + response.ErrMsg);
                    }
                }
                else
                {
                    int code = httpClient.getResponseCode();
                    // The same code mapping as in the payment method applies here: 0 is reported
                    // as "1" and any other code is passed through as text.
                    response = new SwiftpassRefundResponse(code == 0 ? "1" : code.ToString(), httpClient.getErrInfo());
                    Logger.GetRoot().Error("威富通支付退款时出现错误：" + response.ErrMsg);
                }

            }
            catch (Exception ex)
            {
                // Any exception after signing, including while parsing the reply, is returned as
                // code "999".
                Logger.GetRoot().Error("威富通支付退款时出现错误。", ex);
                response = new SwiftpassRefundResponse("999", "威富通支付退款时出现错误");
            }

            return response;
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="merCertId">商户号</param>
        /// <param name="privateKey">商户私钥</param>
        /// <param name="platPublicKey">平台公钥</param>
        /// <param name="orderNo">原支付订单号</param>
        /// <param name="refundSeq">退款流水号</param>
        /// <param name="payAmount">原支付金额</param>
        /// <param name="refundAmount">退款金额</param>
        /// <returns></returns>
        public SwiftpassRefundResponse Refund(string merCertId, string privateKey, string platPublicKey,
                   string orderNo, string refundSeq, int payAmount, int refundAmount)
        {
            // Sign type, service, version and nonce are left to the SwiftpassRefundRequest
            // constructor.
            SwiftpassRefundRequest request = new SwiftpassRefundRequest();

            request.MerchantNo = merCertId;
            request.PrivateKey = privateKey;
            request.PlatPublicKey = platPublicKey;
            request.OrderNo = orderNo;
            request.RefundSeq = refundSeq;
            request.TotalFee = payAmount;
            request.RefundAmount = refundAmount;
            // Setting the operator to the merchant number here gives the same value that the full
            // overload would fall back to.
            request.OpUserID = request.MerchantNo;

            // Validation, signing and error handling are all done by the full overload.
            return Refund(request);
        }
    }
}
