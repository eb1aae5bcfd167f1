/*
 * Sends aggregated-payment requests to CMB for five operations: QR code application, pay-result
 * query, auth-code payment, refund and refund query. Each request method builds a dictionary of
 * version, encoding and signMethod and adds the key-sorted business fields as a JSON string under
 * biz_content. It then signs that dictionary, adds the signature, and POSTs the whole map as a
 * JSON body with extra HTTP headers from CmbMchordersUtil.GetHeader. The reply is deserialized
 * into CmbMchordersResponse, while no reply, an empty reply or any exception becomes a response
 * marked with CmbMchordersUtil.FAIL instead of being thrown. Each flat-parameter overload only
 * packs its arguments into a request object and delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using tordenia.Util;
using Newtonsoft.Json;

namespace tordenia.UmsService.CmbMchorders {
    [DataContract]
    public class CmbMchordersBusiness : CmbMchordersService {
        /// <summary>
        /// 收款码申请
        /// </summary>
        public CmbMchordersResponse GetQrcode(CmbMchordersC2BPayRequest request, string appId, string appSecret, string smParivateKey) {
            // The endpoint is the configured base URL plus a fixed path. The request methods
            // differ only in this path, their business fields, their timeout constant and their
            // log texts.
            string url = CmbMchordersUtil.CmbPayUrl + "/qrcodeapply";

            // Created before the try so the catch block always has an object to mark as failed. On
            // success it is replaced by the deserialized reply.
            CmbMchordersResponse response = new CmbMchordersResponse();
            // Everything inside is caught below, including a null request, which fails on
            // request.Version. The caller always gets a response object back rather than an
            // exception.
            try {
                //报文体系
                Dictionary<string, string> headerDictionary = new Dictionary<string, string>();
                // The three signing parameters come from the request object. Each key is added
                // exactly once, because Dictionary.Add throws on a repeated key.
                headerDictionary.Add("version", request.Version);
                headerDictionary.Add("encoding", request.Encoding);
                headerDictionary.Add("signMethod", request.SignMethod);

                //报文主体
                Dictionary<string, string> bizContentDictionary = new Dictionary<string, string>();
                // Business values may be null. They are kept in the dictionary, and Json.NET
                // writes them as JSON null rather than dropping the key.
                bizContentDictionary.Add("merId", request.MerId);
                bizContentDictionary.Add("orderId", request.OrderId);
                bizContentDictionary.Add("userId", request.UserId);
                bizContentDictionary.Add("notifyUrl", request.NotifyUrl);
                bizContentDictionary.Add("txnAmt", request.TxnAmt);
                bizContentDictionary.Add("body", request.Body);

                //先排序，再生成json字符串
                bizContentDictionary = bizContentDictionary.OrderBy(m => m.Key).ToDictionary(p => p.Key, o => o.Value);
                // biz_content is a JSON string nested inside the outer JSON. It is serialized from
                // the dictionary rebuilt in key order by the default string comparer, for example
                // body, merId, notifyUrl, orderId, txnAmt, userId. This way the signed text does
                // not depend on the order in which the fields were added.
                headerDictionary.Add("biz_content", JsonConvert.SerializeObject(bizContentDictionary));

                //生成待签名的字符串并加签
                headerDictionary.Add("sign", CmbMchordersUtil.GetSign(headerDictionary, smParivateKey));

                //生成请求报文
                string requestData = JsonConvert.SerializeObject(headerDictionary);

                // The signature was computed over the four keys present before sign was added, so
                // sign has to be the last key added. GetHeader, by contrast, receives all five
                // keys, including sign.
                Dictionary<string, string> headers = CmbMchordersUtil.GetHeader(headerDictionary, appId, appSecret, smParivateKey);

                // Holds the outgoing headers, serialized only so they can appear in the log line
                // below.
                string responseHeader = JsonConvert.SerializeObject(headers);

                // Logs the URL, the full signed body and the headers before anything is sent.
                Logger.GetRoot().Info($"招商银行聚合支付-收款码申请：URL：{url} /r/n 请求参数：{requestData} /r/n 请求头：{responseHeader}");

                //Post
                WebHeaderCollection myWebHeaderCollection = new WebHeaderCollection();
                // Copies every pair returned by GetHeader into the header collection handed to
                // HttpHelper.
                foreach (KeyValuePair<string, string> keyValuePair in headers) {
                    myWebHeaderCollection.Add(keyValuePair.Key, keyValuePair.Value);
                }
                // Posts the JSON body as application/json in UTF-8, limited by QrcodeapplyTimeOut.
                HttpWebResponse httpWebResponse = HttpHelper.CreatePostHttpResponse(url, requestData, CmbMchordersUtil.QrcodeapplyTimeOut, null, null, myWebHeaderCollection, "application/json", Encoding.UTF8);
                // A null HttpWebResponse means no reply was obtained. This path returns early,
                // setting ErrCode to FAIL and leaving ReturnCode untouched, whereas the catch
                // block sets ReturnCode.
                if (httpWebResponse == null) {
                    response.RespMsg = "在招商银行聚合支付-收款码申请时无应答";
                    response.ErrCode = CmbMchordersUtil.FAIL;
                    Logger.GetRoot().Error(response.RespMsg);
                    return response;
                }

                // Decodes the reply body as UTF-8, the same encoding used for the request.
                string httpResponse = HttpHelper.GetResponseString(httpWebResponse, Encoding.GetEncoding("utf-8"));

                // An empty or null reply is logged as a fixed placeholder text instead of a blank.
                Logger.GetRoot().Info("在招商银行聚合支付-收款码申请的应答结果：" + (string.IsNullOrEmpty(httpResponse) ? "无返回数据" : httpResponse));

                // A whitespace-only reply counts as empty. The throw in the else branch is caught
                // just below, so the caller gets ReturnCode FAIL with that message in RespMsg.
                if (!string.IsNullOrWhiteSpace(httpResponse)) {
                    // Replaces the pre-built response entirely, so nothing set on it earlier
                    // survives a successful read.
                    response = ObjectFactory.JsonDeserialize<CmbMchordersResponse>(httpResponse);
                }
                else {
                    throw new Exception("在招商银行聚合支付-收款码申请的应答结果为空");
                }
            }
            catch (Exception exc) {
                // Deserialization errors, failures inside HttpHelper, the empty-reply throw and
                // null-argument errors all end here. Only the exception message is kept, in
                // RespMsg, and the exception itself is not passed on.
                Logger.GetRoot().Error($"在招商银行聚合支付-收款码申请时出现错误。数据={exc.Message}");
                response.ReturnCode = CmbMchordersUtil.FAIL;
                response.RespMsg = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// 收款码申请
        /// </summary>
        public CmbMchordersResponse GetQrcode(string merId, string userId, string appId, string appSecret, string orderId, string notifyUrl, string txnAmt, string body, string smParivateKey) {
            // Version, Encoding and SignMethod are left to whatever CmbMchordersC2BPayRequest
            // supplies on its own, since the full overload reads them from the request.
            CmbMchordersC2BPayRequest request = new CmbMchordersC2BPayRequest {
                MerId = merId,
                UserId = userId,
                OrderId = orderId,
                NotifyUrl = notifyUrl,
                TxnAmt = txnAmt,
                Body = body
            };
            // Delegates to the request-object overload, so signing, logging and error handling
            // stay in one place.
            return GetQrcode(request, appId, appSecret, smParivateKey);
        }

        /// <summary>
        /// 支付结果查询
        /// </summary>
        public CmbMchordersResponse QueryPayResult(CmbMchordersQueryRequest request, string appId, string appSecret, string smParivateKey) {
            // Follows the same build, sign and post sequence as GetQrcode, against the orderquery
            // path.
            string url = CmbMchordersUtil.CmbPayUrl + "/orderquery";

            // Again created up front, so both the early return and the catch block have an object
            // to mark.
            CmbMchordersResponse response = new CmbMchordersResponse();
            try {
                //报文体系
                Dictionary<string, string> headerDictionary = new Dictionary<string, string>();
                headerDictionary.Add("version", request.Version);
                headerDictionary.Add("encoding", request.Encoding);
                headerDictionary.Add("signMethod", request.SignMethod);

                //报文主体
                Dictionary<string, string> bizContentDictionary = new Dictionary<string, string>();
                // The order is identified by cmbOrderId, merId and userId alone. After key sorting
                // they serialize as cmbOrderId, merId, userId.
                bizContentDictionary.Add("merId", request.MerId);
                bizContentDictionary.Add("cmbOrderId", request.CmbOrderId);
                bizContentDictionary.Add("userId", request.UserId);

                //先排序，再生成json字符串
                bizContentDictionary = bizContentDictionary.OrderBy(m => m.Key).ToDictionary(p => p.Key, o => o.Value);
                headerDictionary.Add("biz_content", JsonConvert.SerializeObject(bizContentDictionary));

                //生成待签名的字符串并加签
                headerDictionary.Add("sign", CmbMchordersUtil.GetSign(headerDictionary, smParivateKey));

                //生成请求报文
                string requestData = JsonConvert.SerializeObject(headerDictionary);

                // GetHeader again receives the dictionary that already contains sign.
                Dictionary<string, string> headers = CmbMchordersUtil.GetHeader(headerDictionary, appId, appSecret, smParivateKey);

                string responseHeader = JsonConvert.SerializeObject(headers);

                Logger.GetRoot().Info($"招商银行聚合支付-支付结果查询：URL：{url} /r/n 请求参数：{requestData} /r/n 请求头：{responseHeader}");

                //Post
                WebHeaderCollection myWebHeaderCollection = new WebHeaderCollection();
                foreach (KeyValuePair<string, string> keyValuePair in headers) {
                    myWebHeaderCollection.Add(keyValuePair.Key, keyValuePair.Value);
                }
                // The time limit for this call is OrderqueryTimeOut.
                HttpWebResponse httpWebResponse = HttpHelper.CreatePostHttpResponse(url, requestData, CmbMchordersUtil.OrderqueryTimeOut, null, null, myWebHeaderCollection, "application/json", Encoding.UTF8);
                // The no-reply path sets ErrCode, not ReturnCode, as in GetQrcode.
                if (httpWebResponse == null) {
                    response.RespMsg = "在招商银行聚合支付-支付结果查询时无应答";
                    response.ErrCode = CmbMchordersUtil.FAIL;
                    Logger.GetRoot().Error(response.RespMsg);
                    return response;
                }

                string httpResponse = HttpHelper.GetResponseString(httpWebResponse, Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info("在招商银行聚合支付-支付结果查询的应答结果：" + (string.IsNullOrEmpty(httpResponse) ? "无返回数据" : httpResponse));

                // An empty or whitespace reply throws and is turned into a FAIL response by the
                // catch below.
                if (!string.IsNullOrWhiteSpace(httpResponse)) {
                    response = ObjectFactory.JsonDeserialize<CmbMchordersResponse>(httpResponse);
                }
                else {
                    throw new Exception("在招商银行聚合支付-支付结果查询的应答结果为空");
                }
            }
            catch (Exception exc) {
                // Any failure here yields ReturnCode FAIL with the exception message in RespMsg.
                Logger.GetRoot().Error($"在招商银行聚合支付-支付结果查询时出现错误。数据={exc.Message}");
                response.ReturnCode = CmbMchordersUtil.FAIL;
                response.RespMsg = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// 支付结果查询
        /// </summary>
        public CmbMchordersResponse QueryPayResult(string merId, string orderId, string userId, string appId, string appSecret, string smParivateKey) {
            // The orderId parameter fills CmbOrderId, which is sent as cmbOrderId. No separate
            // orderId key is sent for this query.
            CmbMchordersQueryRequest request = new CmbMchordersQueryRequest {
                MerId = merId,
                CmbOrderId = orderId,
                UserId = userId
            };

            // Delegates so this overload shares the signing and error handling of the full method.
            return QueryPayResult(request, appId, appSecret, smParivateKey);
        }

        /// <summary>
        /// 付款码收款
        /// </summary>
        public CmbMchordersResponse Pay(CmbMchordersB2CPayRequest request, string appId, string appSecret, string smParivateKey) {
            // Auth-code payment, posted to the pay path. It uses the same flow as GetQrcode with
            // more business fields.
            string url = CmbMchordersUtil.CmbPayUrl + "/pay";

            CmbMchordersResponse response = new CmbMchordersResponse();
            try {
                //报文体系
                Dictionary<string, string> headerDictionary = new Dictionary<string, string>();
                headerDictionary.Add("version", request.Version);
                headerDictionary.Add("encoding", request.Encoding);
                headerDictionary.Add("signMethod", request.SignMethod);

                //报文主体
                Dictionary<string, string> bizContentDictionary = new Dictionary<string, string>();
                // Nine business fields are sent. After key sorting they serialize as authCode,
                // body, merId, notifyUrl, orderId, termId, terminalInfo, txnAmt, userId.
                bizContentDictionary.Add("merId", request.MerId);
                bizContentDictionary.Add("orderId", request.OrderId);
                bizContentDictionary.Add("authCode", request.AuthCode);
                bizContentDictionary.Add("userId", request.UserId);
                bizContentDictionary.Add("termId", request.TermId);
                bizContentDictionary.Add("notifyUrl", request.NotifyUrl);
                bizContentDictionary.Add("txnAmt", request.TxnAmt);
                bizContentDictionary.Add("body", request.Body);
                bizContentDictionary.Add("terminalInfo", request.TerminalInfo);

                //先排序，再生成json字符串
                bizContentDictionary = bizContentDictionary.OrderBy(m => m.Key).ToDictionary(p => p.Key, o => o.Value);
                headerDictionary.Add("biz_content", JsonConvert.SerializeObject(bizContentDictionary));

                //生成待签名的字符串并加签
                headerDictionary.Add("sign", CmbMchordersUtil.GetSign(headerDictionary, smParivateKey));
                //生成请求报文
                string requestData = JsonConvert.SerializeObject(headerDictionary);

                // The headers are derived after signing, from the dictionary holding all five
                // keys.
                Dictionary<string, string> headers = CmbMchordersUtil.GetHeader(headerDictionary, appId, appSecret, smParivateKey);

                string responseHeader = JsonConvert.SerializeObject(headers);

                Logger.GetRoot().Info($"招商银行聚合支付-付款码收款：URL：{url} /r/n 请求参数：{requestData} /r/n 请求头：{responseHeader}");

                //Post
                WebHeaderCollection myWebHeaderCollection = new WebHeaderCollection();
                foreach (KeyValuePair<string, string> keyValuePair in headers) {
                    myWebHeaderCollection.Add(keyValuePair.Key, keyValuePair.Value);
                }
                // The time limit for this call is PayTimeOut.
                HttpWebResponse httpWebResponse = HttpHelper.CreatePostHttpResponse(url, requestData, CmbMchordersUtil.PayTimeOut, null, null, myWebHeaderCollection, "application/json", Encoding.UTF8);
                // No reply returns early with ErrCode FAIL. Whether a payment was still taken is
                // not known at this point.
                if (httpWebResponse == null) {
                    response.RespMsg = "在招商银行聚合支付-付款码收款时无应答";
                    response.ErrCode = CmbMchordersUtil.FAIL;
                    Logger.GetRoot().Error(response.RespMsg);
                    return response;
                }

                string httpResponse = HttpHelper.GetResponseString(httpWebResponse, Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info("在招商银行聚合支付-付款码收款的应答结果：" + (string.IsNullOrEmpty(httpResponse) ? "无返回数据" : httpResponse));

                // Only a non-blank reply is deserialized. Anything else is routed to the catch as
                // an exception.
                if (!string.IsNullOrWhiteSpace(httpResponse)) {
                    response = ObjectFactory.JsonDeserialize<CmbMchordersResponse>(httpResponse);
                }
                else {
                    throw new Exception("在招商银行聚合支付-付款码收款的应答结果为空");
                }
            }
            catch (Exception exc) {
                // Exceptions, including a failed deserialization, become ReturnCode FAIL with the
                // message kept in RespMsg.
                Logger.GetRoot().Error($"在招商银行聚合支付-付款码收款时出现错误。数据={exc.Message}");
                response.ReturnCode = CmbMchordersUtil.FAIL;
                response.RespMsg = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// 付款码收款
        /// </summary>
        public CmbMchordersResponse Pay(string merId, string orderId, string authCode, string userId, string termId, string notifyUrl, string txnAmt, string body, string terminalInfo, string appId, string appSecret, string smParivateKey) {
            // Each business field is copied from the parameter with the matching name. The header
            // fields are left to the request type's own values.
            CmbMchordersB2CPayRequest request = new CmbMchordersB2CPayRequest {
                MerId = merId,
                OrderId = orderId,
                AuthCode = authCode,
                UserId = userId,
                TermId = termId,
                NotifyUrl = notifyUrl,
                TxnAmt = txnAmt,
                Body = body,
                TerminalInfo = terminalInfo
            };
            // Delegates to the request-object overload, which builds, signs and posts the message.
            return Pay(request, appId, appSecret, smParivateKey);
        }

        /// <summary>
        /// 退款申请
        /// </summary>
        public CmbMchordersResponse Refund(CmbMchordersRefundRequest request, string appId, string appSecret, string smParivateKey) {
            // Refund application, posted to the refund path with RefundTimeOut, using the same
            // flow as GetQrcode.
            string url = CmbMchordersUtil.CmbPayUrl + "/refund";

            CmbMchordersResponse response = new CmbMchordersResponse();
            try {
                //报文体系
                Dictionary<string, string> headerDictionary = new Dictionary<string, string>();
                headerDictionary.Add("version", request.Version);
                headerDictionary.Add("encoding", request.Encoding);
                headerDictionary.Add("signMethod", request.SignMethod);

                //报文主体
                Dictionary<string, string> bizContentDictionary = new Dictionary<string, string>();
                // Seven fields are sent, serialized in the sorted order merId, notifyUrl, orderId,
                // origCmbOrderId, refundAmt, txnAmt, userId. txnAmt and refundAmt go out as the
                // given strings, and this method compares neither.
                bizContentDictionary.Add("merId", request.MerId);
                bizContentDictionary.Add("orderId", request.OrderId);
                bizContentDictionary.Add("userId", request.UserId);
                bizContentDictionary.Add("origCmbOrderId", request.OrigCmbOrderId);
                bizContentDictionary.Add("notifyUrl", request.NotifyUrl);
                bizContentDictionary.Add("txnAmt", request.TxnAmt);
                bizContentDictionary.Add("refundAmt", request.RefundAmt);

                //先排序，再生成json字符串
                bizContentDictionary = bizContentDictionary.OrderBy(m => m.Key).ToDictionary(p => p.Key, o => o.Value);
                headerDictionary.Add("biz_content", JsonConvert.SerializeObject(bizContentDictionary));

                //生成待签名的字符串并加签
                headerDictionary.Add("sign", CmbMchordersUtil.GetSign(headerDictionary, smParivateKey));

                //生成请求报文
                string requestData = JsonConvert.SerializeObject(headerDictionary);

                // GetHeader receives the signed dictionary, the same as in the other request
                // methods.
                Dictionary<string, string> headers = CmbMchordersUtil.GetHeader(headerDictionary, appId, appSecret, smParivateKey);

                string responseHeader = JsonConvert.SerializeObject(headers);

                Logger.GetRoot().Info($"招商银行聚合支付-退款申请：URL：{url} /r/n 请求参数：{requestData} /r/n 请求头：{responseHeader}");

                //Post
                WebHeaderCollection myWebHeaderCollection = new WebHeaderCollection();
                foreach (KeyValuePair<string, string> keyValuePair in headers) {
                    myWebHeaderCollection.Add(keyValuePair.Key, keyValuePair.Value);
                }
                // The time limit for this call is RefundTimeOut.
                HttpWebResponse httpWebResponse = HttpHelper.CreatePostHttpResponse(url, requestData, CmbMchordersUtil.RefundTimeOut, null, null, myWebHeaderCollection, "application/json", Encoding.UTF8);
                // No reply sets ErrCode FAIL and returns, leaving ReturnCode as it was.
                if (httpWebResponse == null) {
                    response.RespMsg = "在招商银行聚合支付-退款申请时无应答";
                    response.ErrCode = CmbMchordersUtil.FAIL;
                    Logger.GetRoot().Error(response.RespMsg);
                    return response;
                }

                string httpResponse = HttpHelper.GetResponseString(httpWebResponse, Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info("在招商银行聚合支付-退款申请的应答结果：" + (string.IsNullOrEmpty(httpResponse) ? "无返回数据" : httpResponse));

                // A blank reply throws here and is caught below.
                if (!string.IsNullOrWhiteSpace(httpResponse)) {
                    response = ObjectFactory.JsonDeserialize<CmbMchordersResponse>(httpResponse);
                }
                else {
                    throw new Exception("在招商银行聚合支付-退款申请的应答结果为空");
                }
            }
            catch (Exception exc) {
                // Every failure in this method is reported through ReturnCode FAIL and RespMsg.
                Logger.GetRoot().Error($"在招商银行聚合支付-退款申请时出现错误。数据={exc.Message}");
                response.ReturnCode = CmbMchordersUtil.FAIL;
                response.RespMsg = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// 退款申请
        /// </summary>
        public CmbMchordersResponse Refund(string merId, string orderId, string userId, string origOrderId, string notifyUrl, string txnAmt, string refundAmt, string appId, string appSecret, string smParivateKey) {
            // origOrderId fills OrigCmbOrderId, which is sent as origCmbOrderId. orderId is a
            // separate value, sent as orderId.
            CmbMchordersRefundRequest request = new CmbMchordersRefundRequest {
                MerId = merId,
                OrderId = orderId,
                UserId = userId,
                OrigCmbOrderId = origOrderId,
                NotifyUrl = notifyUrl,
                TxnAmt = txnAmt,
                RefundAmt = refundAmt
            };
            // Delegates so this overload shares the full method's signing and error handling.
            return Refund(request, appId, appSecret, smParivateKey);
        }

        /// <summary>
        /// 退款结果查询
        /// </summary>
        public CmbMchordersResponse RefundQuery(CmbMchordersRefundQueryRequest request, string appId, string appSecret, string smParivateKey) {
            // Refund result query, posted to the refundquery path. Its business fields are the
            // same as in QueryPayResult.
            string url = CmbMchordersUtil.CmbPayUrl + "/refundquery";

            CmbMchordersResponse response = new CmbMchordersResponse();
            try {
                //报文体系
                Dictionary<string, string> headerDictionary = new Dictionary<string, string>();
                headerDictionary.Add("version", request.Version);
                headerDictionary.Add("encoding", request.Encoding);
                headerDictionary.Add("signMethod", request.SignMethod);

                //报文主体
                Dictionary<string, string> bizContentDictionary = new Dictionary<string, string>();
                // After sorting, the fields serialize as cmbOrderId, merId, userId, as in the
                // pay-result query.
                bizContentDictionary.Add("merId", request.MerId);
                bizContentDictionary.Add("cmbOrderId", request.CmbOrderId);
                bizContentDictionary.Add("userId", request.UserId);

                //先排序，再生成json字符串
                bizContentDictionary = bizContentDictionary.OrderBy(m => m.Key).ToDictionary(p => p.Key, o => o.Value);
                headerDictionary.Add("biz_content", JsonConvert.SerializeObject(bizContentDictionary));

                //生成待签名的字符串并加签
                headerDictionary.Add("sign", CmbMchordersUtil.GetSign(headerDictionary, smParivateKey));

                //生成请求报文
                string requestData = JsonConvert.SerializeObject(headerDictionary);

                // The headers come from the signed five-key dictionary.
                Dictionary<string, string> headers = CmbMchordersUtil.GetHeader(headerDictionary, appId, appSecret, smParivateKey);

                string responseHeader = JsonConvert.SerializeObject(headers);

                Logger.GetRoot().Info($"招商银行聚合支付-退款结果查询：URL：{url} /r/n 请求参数：{requestData} /r/n 请求头：{responseHeader}");

                //Post
                WebHeaderCollection myWebHeaderCollection = new WebHeaderCollection();
                foreach (KeyValuePair<string, string> keyValuePair in headers) {
                    myWebHeaderCollection.Add(keyValuePair.Key, keyValuePair.Value);
                }
                // The time limit for this call is RefundqueryTimeOut.
                HttpWebResponse httpWebResponse = HttpHelper.CreatePostHttpResponse(url, requestData, CmbMchordersUtil.RefundqueryTimeOut, null, null, myWebHeaderCollection, "application/json", Encoding.UTF8);
                // The no-reply path marks ErrCode rather than ReturnCode, as in the other request
                // methods.
                if (httpWebResponse == null) {
                    response.RespMsg = "在招商银行聚合支付-退款结果查询时无应答";
                    response.ErrCode = CmbMchordersUtil.FAIL;
                    Logger.GetRoot().Error(response.RespMsg);
                    return response;
                }

                string httpResponse = HttpHelper.GetResponseString(httpWebResponse, Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info("在招商银行聚合支付-退款结果查询的应答结果：" + (string.IsNullOrEmpty(httpResponse) ? "无返回数据" : httpResponse));

                // Only a non-blank reply is deserialized. A blank one throws and is caught below.
                if (!string.IsNullOrWhiteSpace(httpResponse)) {
                    response = ObjectFactory.JsonDeserialize<CmbMchordersResponse>(httpResponse);
                }
                else {
                    throw new Exception("在招商银行聚合支付-退款结果查询的应答结果为空");
                }
            }
            catch (Exception exc) {
                // Failures become ReturnCode FAIL, with the exception message kept in RespMsg.
                Logger.GetRoot().Error($"在招商银行聚合支付-退款结果查询时出现错误。数据={exc.Message}");
                response.ReturnCode = CmbMchordersUtil.FAIL;
                response.RespMsg = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// 退款结果查询
        /// </summary>
        public CmbMchordersResponse RefundQuery(string merId, string orderId, string userId, string appId, string appSecret, string smParivateKey) {
            // orderId fills CmbOrderId, which is sent as cmbOrderId, as in the QueryPayResult
            // overload.
            CmbMchordersRefundQueryRequest request = new CmbMchordersRefundQueryRequest {
                MerId = merId,
                CmbOrderId = orderId,
                UserId = userId
            };

            // Delegates to the request-object overload, which builds, signs and posts the query.
            return RefundQuery(request, appId, appSecret, smParivateKey);
        }
    }
}
