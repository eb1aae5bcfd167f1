/*
 * Calls the HZBank QR-order, refund and transaction-query services. All three share one sequence:
 * serialize the request, sign that text through HZBankTradeUtil with the area's private key, store
 * the signature in SignAture, serialize again and POST the JSON to HZBankPrePayUrl. Each operation
 * has an overload that fills a request object from plain arguments and hands it to the object
 * overload. Responses start as success and are overwritten with 9999 when there is no reply or an
 * exception, or with the bank's own deserialized reply.
 */
using System;
using System.Linq;
using System.Text;
using tordenia.Util;
using System.Web;
using tordenia.DB;
using System.Runtime.Serialization;
using System.ServiceModel.Web;

namespace tordenia.UmsService.HZBank
{
    /// <summary>
    /// 杭州银行支付类
    /// </summary>
    [DataContract]
    public class HZBankTradeBusiness : HZBankTradeService
    {
        /// <summary>
        /// 获取二码_订单码
        /// </summary>
        /// <param name="request"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public HZBankPayResponse GetQrcode(HZBankPayRequest request, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName, string certFilePsw)
        {
            // All three operations use the same URL and the same GetQrcodeTimeOut.
            string url = HZBankTradeUtil.HZBankPrePayUrl;
            // The preset success code and message stay unless a failure branch or the bank's reply
            // replaces them, so every early return must set both RespCode and RespMsg.
            HZBankPayResponse response = new HZBankPayResponse();
            response.RespCode = "0000";
            response.RespMsg = "订单码(二码)申请成功";
            string reqPost = "";
            try
            {
                Logger.GetRoot().Info($"在杭州银行中获取（二码_订单码）二维码：{url},签名前数据={reqPost}");
                // The signature is computed over JsonSerializeWithFormat output taken before
                // SignAture is set. The body sent is a separate JsonSerialize call made after
                // SignAture is set, so it includes the signature.
                string unsignedJson = ObjectFactory.JsonSerializeWithFormat(request);
                string data = HZBankTradeUtil.SignWhithSha1WithRsa(unsignedJson, areaId, privateKeyFileName, privateKeyPsw);
                Logger.GetRoot().Info($"在杭州银行中获取(二码_订单码)：{url},签名后数据={data}");

                request.SignAture = data;
                reqPost = ObjectFactory.JsonSerialize(request);

                var responseFrom = HttpHelper.CreatePostHttpResponse(url, reqPost, HZBankTradeUtil.GetQrcodeTimeOut, null, null, null, "application/json", Encoding.UTF8);

                // A null HTTP response counts as no answer and returns 9999 at once, without
                // reading a body.
                if(responseFrom == null)
                {
                    response.RespMsg = "在杭州银行获取(二码_订单码)二维码时无应答";
                    response.RespCode = "9999";
                    Logger.GetRoot().Error(response.RespMsg);
                    return response;
                }

                string result = HttpHelper.GetResponseString(responseFrom, Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info("在杭州银行获取(三码_订单码)二维码的应答结果：" + (string.IsNullOrEmpty(result) ? "无返回数据" : result));

                // An empty body, or one containing 验签失败, becomes code 1020. The raw text is used
                // as RespMsg and no deserializing is attempted.
                if (string.IsNullOrEmpty(result) || result.Contains("验签失败"))
                {
                    Logger.GetRoot().Error("在杭州银行获取(二码_订单码)二维码的应答结果。" + (string.IsNullOrEmpty(result) ? "无返回数据" : result));
                    response.RespCode = "1020";
                    response.RespMsg = string.IsNullOrEmpty(result) ? "无返回数据" : result;
                }
                else
                {
                    // The body is deserialized only when Verify returns "True". The deserialized
                    // object then replaces the preset response completely, so RespCode and RespMsg
                    // are whatever the bank sent.
                    if (HZBankTradeUtil.Verify(result, areaId, publicKeyFileName, certFilePsw) == true.ToString())
                    {
                        response = ObjectFactory.JsonDeserialize<HZBankPayResponse>(result);

                        if (response.RespCode != "0000")
                        {
                            Logger.GetRoot().Error($"在杭州银行获取(二码_订单码)二维码时出现错误：{response.RespMsg}");
                        }
                    }
                    else
                    {
                        response.RespCode = "1020";
                        response.RespMsg = "验证杭州银行获取(二码_订单码)二维码时返回的数据签名未通过";
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"在杭州银行获取(二码_订单码)二维码时出现错误。数据={reqPost}", ex);

                // Any exception, from signing, sending, verifying or deserializing, ends as 9999
                // with the exception message. The reqPost logged above may still be empty if the
                // failure came before serialization.
                response.RespCode = "9999";
                response.RespMsg = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// 获取二码_订单码
        /// </summary>
        /// <param name="request"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public HZBankPayResponse GetQrcode(string merId, string backEndUrl, string txnOrderId, string txnOrderTime, string txnOrderBody, string txnAmt, string areaId, string certFilePsw, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            // Here certFilePsw comes before the key file names, unlike in the object overload, so
            // the arguments are reordered in the call below. CertId is fixed, SecMerId and
            // SecMerName are sent empty, and areaId is also used as TxnUserId.
            HZBankPayRequest request = new HZBankPayRequest();
            request.MerId = merId;
            request.BackEndUrl = backEndUrl;
            request.TxnOrderId = txnOrderId;
            request.TxnOrderTime = txnOrderTime;
            request.TxnOrderBody = txnOrderBody;
            request.TxnAmt = txnAmt;
            request.CertId = "17010100001";//从证书.cer文件中获取 永久有效
            request.SecMerId = "";
            request.SecMerName = "";
            request.TxnUserId = areaId;
            request.MerName = HZBankTradeUtil.HZBankMerName;
            return GetQrcode(request, areaId, privateKeyFileName, privateKeyPsw, publicKeyFileName, certFilePsw);
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="request"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public HZBankRefundResponse Refund(string aesWay, string merId, string txnOrderId, string txnOrderTime, string origTxnOrderId, string origRespTxnSsn, string origRespTxnTime, string txnAmt, string areaId, string certFilePsw, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            // MerName comes from HZBankTradeUtil. SecMerId and BackEndUrl are sent empty.
            HZBankRefundRequest request = new HZBankRefundRequest();
            request.AesWay = aesWay;
            request.MerId = merId;
            request.TxnOrderId = txnOrderId;
            request.TxnOrderTime = txnOrderTime;
            request.OrigTxnOrderId = origTxnOrderId;
            request.OrigRespTxnSsn = origRespTxnSsn;
            request.OrigRespTxnTime = origRespTxnTime;
            request.TxnAmt = txnAmt;
            request.MerName = HZBankTradeUtil.HZBankMerName;
            request.SecMerId = "";
            request.BackEndUrl = "";

            return Refund(request, areaId, privateKeyFileName, privateKeyPsw, publicKeyFileName);
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="request"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public HZBankRefundResponse Refund(HZBankRefundRequest request, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            // Same URL, timeout and sign-then-serialize sequence as GetQrcode.
            string url = HZBankTradeUtil.HZBankPrePayUrl;
            HZBankRefundResponse response = new HZBankRefundResponse();
            response.RespCode = "0000";
            response.RespMsg = "支付退款成功";
            string reqPost = "";

            try
            {
                Logger.GetRoot().Info($"在杭州银行中支付退款：{url},签名前数据={reqPost}");
                string unsignedJson = ObjectFactory.JsonSerializeWithFormat(request);
                string data = HZBankTradeUtil.SignWhithSha1WithRsa(unsignedJson, areaId, privateKeyFileName, privateKeyPsw);
                Logger.GetRoot().Info($"在杭州银行中支付退款：{url},签名后数据={data}");

                request.SignAture = data;
                reqPost = ObjectFactory.JsonSerialize(request);

                var responseFrom = HttpHelper.CreatePostHttpResponse(url, reqPost, HZBankTradeUtil.GetQrcodeTimeOut, null, null, null, "application/json", Encoding.UTF8);

                if (responseFrom == null)
                {
                    response.RespMsg = "在杭州银行支付退款时无应答";
                    response.RespCode = "9999";
                    Logger.GetRoot().Error(response.RespMsg);
                    return response;
                }

                string result = HttpHelper.GetResponseString(responseFrom, Encoding.GetEncoding("utf-8"));

                // An empty reply, or one containing 交易受理失败, gives 9999 with the raw text as
                // message. Otherwise the bank's JSON replaces the preset response, including its
                // RespCode.
                if (string.IsNullOrEmpty(result) || result.Contains("交易受理失败"))
                {
                    response.RespCode = "9999";
                    response.RespMsg = string.IsNullOrEmpty(result) ? "无返回数据" : result;
                }
                else
                {
                    response = ObjectFactory.JsonDeserialize<HZBankRefundResponse>(result);

                    if (response.RespCode != "0000")
                    {
                        Logger.GetRoot().Error($"在杭州银行支付退款时出现错误：{response.RespMsg}");
                    }
                }

                Logger.GetRoot().Error("在杭州银行支付退款的应答结果:" + (string.IsNullOrEmpty(result) ? "无返回数据" : result));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"在杭州银行支付退款时出现错误。数据={reqPost}", ex);

                response.RespCode = "9999";
                response.RespMsg = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// 杭州银行交易状态查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public HZBankTradeQueryResponse Query(HZBankTradeQueryRequest request, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            // Same URL, timeout and sign-then-serialize sequence as GetQrcode and Refund.
            string url = HZBankTradeUtil.HZBankPrePayUrl;
            HZBankTradeQueryResponse response = new HZBankTradeQueryResponse();
            response.RespCode = "0000";
            response.RespMsg = "杭州银行交易状态查询成功";
            string reqPost = "";

            try
            {
                Logger.GetRoot().Info($"在杭州银行中交易状态查询：{url},签名前数据={reqPost}");
                string unsignedJson = ObjectFactory.JsonSerializeWithFormat(request);
                string data = HZBankTradeUtil.SignWhithSha1WithRsa(unsignedJson, areaId, privateKeyFileName, privateKeyPsw);
                Logger.GetRoot().Info($"在杭州银行中交易状态查询：{url},签名后数据={data}");

                request.SignAture = data;
                reqPost = ObjectFactory.JsonSerialize(request);

                var responseFrom = HttpHelper.CreatePostHttpResponse(url, reqPost, HZBankTradeUtil.GetQrcodeTimeOut, null, null, null, "application/json", Encoding.UTF8);

                if (responseFrom == null)
                {
                    response.RespMsg = "在杭州银行交易状态查询时无应答";
                    response.RespCode = "9999";
                    Logger.GetRoot().Error(response.RespMsg);
                    return response;
                }

                string result = HttpHelper.GetResponseString(responseFrom, Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info("在杭州银行交易状态查询的应答结果：" + (string.IsNullOrEmpty(result) ? "无返回数据" : result));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"在杭州银行交易状态查询时出现错误。数据={reqPost}", ex);

                response.RespCode = "9999";
                response.RespMsg = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// 杭州银行交易状态查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public HZBankTradeQueryResponse Query(string merId, string txnOrderId, DateTime txnOrderTime, string origTxnOrderId, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            HZBankTradeQueryRequest request = new HZBankTradeQueryRequest();
            request.MerId = merId;
            request.TxnOrderId = txnOrderId;
            // The order time is a DateTime here and is turned into text with DateUtil.ToLongText,
            // the helper BcmC2BPayRequest uses for ReqTime. The other overloads take the order
            // time as a ready string.
            request.TxnOrderTime = DateUtil.ToLongText(txnOrderTime);
            request.OrigTxnOrderId = origTxnOrderId;

            return Query(request, areaId, privateKeyFileName, privateKeyPsw, publicKeyFileName);
        }
    }
}
