/*
 * Sends signed password-free payment, payment pre-query and refund requests to the bank over HTTP,
 * and builds a QR payment link. Each HTTP call serializes the request to JSON and prepends the
 * text returned by AbcTradeUtil.SignWhithSha1WithRsa for the area's private key. It posts the
 * result, splits the reply into signature and JSON, checks them with AbcTradeUtil.VerifySign and
 * the public key, and only then deserializes the reply. Failures come back as result codes instead
 * of exceptions: 0001 no HTTP reply, 0002 exception, 0003 empty or rejection text, 0004 signature
 * mismatch, 0005 reply not in signature-then-JSON form. NoPswPay wraps DoNoPswPay with retries.
 */
namespace tordenia.UmsService.Abc
{
    using tordenia.Util;
    using System;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Text;

    [DataContract]
    public class AbcTradeBusiness : AbcTradeService
    {
        /// <summary>
        /// A verified reply replaces the whole response object, so the caller then sees the bank's
        /// own resultCode; every earlier exit keeps one of the local codes 0001 to 0005.
        /// </summary>
        public AbcPayQueryResultResponse NoPswPayQuery(AbcPayQueryRequest request, string areaID, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            string preQueryUrl = AbcTradeUtil.PreQueryUrl;
            // These defaults reach the caller only on the no-reply path, and that path still
            // replaces the description.
            AbcPayQueryResultResponse response = new AbcPayQueryResultResponse();
            response.resultCode = "0001";
            response.resultDes = "failure";
            // Declared outside the try so the catch block can log what was sent; it is still empty
            // if the failure happens before signing.
            string signedData = "";
            try
            {
                string o = ObjectFactory.JsonSerialize<AbcPayQueryRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国农业银行中无感支付预查询：{0},签名前数据={1}", preQueryUrl, o));
                // The request body is the signature text followed directly by the JSON with no
                // separator, and the reply is parsed expecting the same layout.
                signedData = string.Format("{0}{1}", AbcTradeUtil.SignWhithSha1WithRsa(o, areaID, privateKeyFileName, privateKeyPsw), o);
                Logger.GetRoot().Info(string.Format("在中国农业银行中无感支付预查询：{0},签名后数据={1}", preQueryUrl, signedData));
                HttpWebResponse httpResponse = HttpHelper.CreatePostHttpResponse(preQueryUrl, signedData, AbcTradeUtil.PreQueryTimeout, null, null, null, "application/json", Encoding.UTF8);
                if (httpResponse == null)
                {
                    response.resultDes = "在中国农业银行中无感支付预查询时无应答";
                    Logger.GetRoot().Error(response.resultDes);
                    return response;
                }
                string responseString = HttpHelper.GetResponseString(httpResponse, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在中国农业银行中无感支付预查询的应答结果：" + (string.IsNullOrEmpty(responseString) ? "无返回数据" : responseString));
                // Both an empty body and the bank's rejection text end here with 0003; the
                // description is the text itself, or the no-data text when the body is empty.
                if ((responseString == "验签未通过") || string.IsNullOrEmpty(responseString))
                {
                    Logger.GetRoot().Error("在中国农业银行中无感支付预查询的应答结果。" + (string.IsNullOrEmpty(responseString) ? "无返回数据" : responseString));
                    response.resultCode = "0003";
                    response.resultDes = string.IsNullOrEmpty(responseString) ? "无返回数据" : responseString;
                    return response;
                }
                // Split consumes the delimiter, so one "=" goes back onto the signature and "{"
                // back onto the JSON. For example, sig=={"resultCode":"0000"} splits at its first
                // "={" into sig= and "resultCode":"0000"}, which are restored to sig== and
                // {"resultCode":"0000"}. A reply whose JSON itself contains "={" yields more than
                // two pieces and gets 0005.
                string[] sArray = responseString.Split(new string[] { "={" }, StringSplitOptions.RemoveEmptyEntries);
                if (sArray.Length != 2)
                {
                    response.resultCode = "0005";
                    response.resultDes = "解析农行返回的数据异常";
                    return response;
                }
                string signValue = sArray[0] + "=";
                string source = "{" + sArray[1];
                // The reply is deserialized only when the restored JSON matches the restored
                // signature. Otherwise execution falls through to 0004.
                if (AbcTradeUtil.VerifySign(source, signValue, areaID, publicKeyFileName))
                {
                    response = ObjectFactory.JsonDeserialize<AbcPayQueryResultResponse>(source);
                    if (response.resultCode != "0000")
                    {
                        Logger.GetRoot().Error(string.Format("在中国农业银行中无感支付预查询查询时出现错误：{0}", response.resultDes));
                    }
                    return response;
                }
                response.resultCode = "0004";
                response.resultDes = "验证农行返回的数据签名未通过";
            }
            catch (Exception exception)
            {
                // The signed request text is logged with the exception, which helps when the
                // failure came from the bank side.
                Logger.GetRoot().Error(string.Format("在中国农业银行中无感支付预查询查询时出现错误。数据={0}", signedData), exception);
                response.resultCode = "0002";
                response.resultDes = exception.Message;
            }
            return response;
        }

        /// <summary>
        /// Makes one payment attempt and retries only when it returned 0003 with the no-data
        /// description, meaning the bank sent an empty body. No HTTP reply, the rejection text and
        /// every other code are returned as they are.
        /// </summary>
        public AbcPayResponse NoPswPay(AbcPayRequest request, string areaID, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            AbcPayResponse response = new AbcPayResponse();
            response.resultCode = "0001";
            response.resultDes = "支付失败";
            try
            {
                response = this.DoNoPswPay(request, areaID, privateKeyFileName, privateKeyPsw, publicKeyFileName);
                if ((response.resultCode == "0003") && (response.resultDes == "无返回数据"))
                {
                    AbcPayResponse retryResponse = new AbcPayResponse();
                    int retries = 0;
                    // Up to three further attempts are made. Both 0000 and 9993 count as a
                    // completed payment and end the loop early.
                    for (retries = 0; retries < 3; retries++)
                    {
                        retryResponse = this.DoNoPswPay(request, areaID, privateKeyFileName, privateKeyPsw, publicKeyFileName);
                        if ((retryResponse.resultCode == "0000") || (retryResponse.resultCode == "9993"))
                        {
                            break;
                        }
                    }
                    // The check is repeated after the loop because the loop also ends when all
                    // three attempts fail.
                    if ((retryResponse.resultCode == "0000") || (retryResponse.resultCode == "9993"))
                    {
                        // When the bank gave no sequence number, the message records that fact in
                        // front of the retry's description.
                        string message = string.Format("【{0},{1}】农业银行无感支付成功.{2}", request.carNo, request.entrySeqNo, string.IsNullOrEmpty(retryResponse.abcSeqNo) ? ("但是农行没有返回流水号." + retryResponse.resultDes) : retryResponse.resultDes);
                        // The caller receives the first attempt's object with its code forced to
                        // 0000. It carries the successful retry's bank sequence number, or an
                        // empty string if none came back.
                        response.resultCode = "0000";
                        response.abcSeqNo = string.IsNullOrEmpty(retryResponse.abcSeqNo) ? "" : retryResponse.abcSeqNo;
                        response.resultDes = message;
                        Logger.GetRoot().Info(message);
                    }
                    else
                    {
                        // After a full failed loop retries is 3, so the message reports three retries.
                        // The last attempt's code is passed on.
                        string message = string.Format("【{0},{1}】农业银行无感支付重试{2}次后失败,{3}", new object[] { request.carNo, request.entrySeqNo, retries, retryResponse.resultDes });
                        response.resultCode = retryResponse.resultCode;
                        response.resultDes = message;
                        Logger.GetRoot().Error(message);
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions inside an attempt are caught by DoNoPswPay itself, so this block sees
                // only errors raised here, such as while formatting the messages.
                string message = string.Format("在中国农业银行中无感扣款时出现错误,{0}", exception.Message);
                Logger.GetRoot().Error(message, exception);
                response.resultCode = "0002";
                response.resultDes = message;
            }
            return response;
        }

        /// <summary>
        /// Performs one signed payment call with the same flow as NoPswPayQuery. abcSeqNo starts as
        /// the request's seqNo, so local failure results still carry the caller's sequence number,
        /// while a verified reply replaces the object with the bank's values.
        /// </summary>
        private AbcPayResponse DoNoPswPay(AbcPayRequest request, string areaID, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            string payUrl = AbcTradeUtil.PayUrl;
            AbcPayResponse response = new AbcPayResponse();
            response.resultCode = "0001";
            response.resultDes = "failure";
            response.abcSeqNo = request.seqNo;
            string signedData = "";
            try
            {
                string o = ObjectFactory.JsonSerialize<AbcPayRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国农业银行中无感支付扣款：{0},签名前数据={1}", payUrl, o));
                signedData = string.Format("{0}{1}", AbcTradeUtil.SignWhithSha1WithRsa(o, areaID, privateKeyFileName, privateKeyPsw), o);
                Logger.GetRoot().Info(string.Format("在中国农业银行中无感支付扣款：{0},签名后数据={1}", payUrl, signedData));
                HttpWebResponse httpResponse = HttpHelper.CreatePostHttpResponse(payUrl, signedData, AbcTradeUtil.PayTimeout, null, null, null, "application/json", Encoding.UTF8);
                if (httpResponse == null)
                {
                    response.resultDes = "在中国农业银行中无感支付扣款时无应答";
                    Logger.GetRoot().Error(response.resultDes);
                    return response;
                }
                string responseString = HttpHelper.GetResponseString(httpResponse, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在中国农业银行中无感支付扣款的应答结果：" + (string.IsNullOrEmpty(responseString) ? "无返回数据" : responseString));
                // Unlike the other two calls, this block does not return. The rejection text
                // contains no "={", so the split below yields one piece and its code becomes 0005
                // instead of 0003. That keeps it out of NoPswPay's retry, and only the empty case
                // returns 0003 in the next check.
                if ((responseString == "验签未通过") || string.IsNullOrEmpty(responseString))
                {
                    Logger.GetRoot().Error("在中国农业银行中无感扣款时出现错误。" + (string.IsNullOrEmpty(responseString) ? "无返回数据" : responseString));
                    response.resultCode = "0003";
                    response.resultDes = string.IsNullOrEmpty(responseString) ? "无返回数据" : responseString;
                }
                if (string.IsNullOrEmpty(responseString))
                {
                    Logger.GetRoot().Error("在中国农业银行中无感扣款时出现错误。无返回数据");
                    response.resultCode = "0003";
                    response.resultDes = "无返回数据";
                    return response;
                }
                string[] sArray = responseString.Split(new string[] { "={" }, StringSplitOptions.RemoveEmptyEntries);
                if (sArray.Length != 2)
                {
                    response.resultCode = "0005";
                    response.resultDes = "解析农行返回的数据异常";
                    return response;
                }
                string signValue = sArray[0] + "=";
                string source = "{" + sArray[1];
                if (AbcTradeUtil.VerifySign(source, signValue, areaID, publicKeyFileName))
                {
                    // The deserialized object replaces the response, so abcSeqNo is now whatever
                    // the bank returned, possibly empty.
                    response = ObjectFactory.JsonDeserialize<AbcPayResponse>(source);
                    if (response.resultCode != "0000")
                    {
                        Logger.GetRoot().Error(string.Format("在中国农业银行中无感支付扣款时出现错误：{0}", response.resultDes));
                    }
                    return response;
                }
                response.resultCode = "0004";
                response.resultDes = "验证农行返回的数据签名未通过";
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error(string.Format("在中国农业银行中无感扣款时出现错误。数据={0}", signedData), exception);
                response.resultCode = "0002";
                response.resultDes = exception.Message;
            }
            return response;
        }

        /// <summary>
        /// Follows the same signed request-and-verify flow as NoPswPayQuery against the refund URL
        /// and timeout, and returns the base AbcResponse. An empty reply comes back as 0003 without
        /// any retry.
        /// </summary>
        public AbcResponse Refund(AbcRefundRequest request, string areaID, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            string refundUrl = AbcTradeUtil.RefundUrl;
            AbcResponse response = new AbcResponse();
            response.resultCode = "0001";
            response.resultDes = "failure";
            string signedData = "";
            try
            {
                string o = ObjectFactory.JsonSerialize<AbcRefundRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国农业银行中无感支付的退款：{0},签名前数据={1}", refundUrl, o));
                signedData = string.Format("{0}{1}", AbcTradeUtil.SignWhithSha1WithRsa(o, areaID, privateKeyFileName, privateKeyPsw), o);
                Logger.GetRoot().Info(string.Format("在中国农业银行中无感支付的退款：{0},签名后数据={1}", refundUrl, signedData));
                HttpWebResponse httpResponse = HttpHelper.CreatePostHttpResponse(refundUrl, signedData, AbcTradeUtil.RefundTimeout, null, null, null, "application/json", Encoding.UTF8);
                if (httpResponse == null)
                {
                    response.resultDes = "在中国农业银行中无感支付的退款无应答";
                    Logger.GetRoot().Error(response.resultDes);
                    return response;
                }
                string responseString = HttpHelper.GetResponseString(httpResponse, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在中国农业银行中无感支付的退款应答结果：" + (string.IsNullOrEmpty(responseString) ? "无返回数据" : responseString));
                if ((responseString == "验签未通过") || string.IsNullOrEmpty(responseString))
                {
                    Logger.GetRoot().Error("在中国农业银行中无感支付的退款应答结果。" + (string.IsNullOrEmpty(responseString) ? "无返回数据" : responseString));
                    response.resultCode = "0003";
                    response.resultDes = string.IsNullOrEmpty(responseString) ? "无返回数据" : responseString;
                    return response;
                }
                string[] sArray = responseString.Split(new string[] { "={" }, StringSplitOptions.RemoveEmptyEntries);
                if (sArray.Length != 2)
                {
                    response.resultCode = "0005";
                    response.resultDes = "解析农行返回的数据异常";
                    return response;
                }
                string signValue = sArray[0] + "=";
                string source = "{" + sArray[1];
                if (AbcTradeUtil.VerifySign(source, signValue, areaID, publicKeyFileName))
                {
                    response = ObjectFactory.JsonDeserialize<AbcResponse>(source);
                    if (response.resultCode != "0000")
                    {
                        Logger.GetRoot().Error(string.Format("在中国农业银行中无感支付的退款时出现错误：{0}", response.resultDes));
                    }
                    return response;
                }
                response.resultCode = "0004";
                response.resultDes = "验证农行返回的数据签名未通过";
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error(string.Format("在中国农业银行中无感的退款时出现错误。数据={0}", signedData), exception);
                response.resultCode = "0002";
                response.resultDes = exception.Message;
            }
            return response;
        }

        /// <summary>
        /// Builds the bank QR payment link locally, with no HTTP call. A missing URL setting, area,
        /// order number or product code returns a response constructed with "false" and no QrUrl.
        /// </summary>
        public AbcC2BResponse GetQrcode(string areaId, string proCode, string orderNo, decimal amount)
        {
            string getQrcodeUrl = AbcTradeUtil.GetQrcodeUrl;
            if (string.IsNullOrWhiteSpace(getQrcodeUrl) || string.IsNullOrWhiteSpace(areaId))
            {
                return new AbcC2BResponse("false");
            }
            if (string.IsNullOrWhiteSpace(orderNo) || string.IsNullOrWhiteSpace(proCode))
            {
                return new AbcC2BResponse("false");
            }
            // A configured base URL without a trailing "?" gets one so the query string can
            // follow.
            if (!getQrcodeUrl.EndsWith("?"))
            {
                getQrcodeUrl = getQrcodeUrl + "?";
            }
            string codeParam = string.Format("code={0}", proCode);
            // The value is percent-encoded JSON {"input1":"areaId-orderNo"}; area 12 and order
            // A001 decode to {"input1":"12-A001"}. Both values are inserted as given, without
            // further encoding.
            string userInputParam = string.Format("&userInput=%7B%22input1%22%3A%22{0}-{1}%22%7D", areaId, orderNo);
            string showBillParam = "&showBill=1";
            getQrcodeUrl = getQrcodeUrl + codeParam + userInputParam + showBillParam;
            // On success only QrUrl is filled besides the "true" passed to the constructor.
            return new AbcC2BResponse("true") { QrUrl = getQrcodeUrl };
        }
    }
}
