/*
 * Sends signed JSON requests to the bank for a pre-query, a debit and a refund, and builds a QR
 * code URL locally. Each bank call serializes the request to JSON and signs it with the merchant
 * key file. It posts the signature followed directly by the JSON, then splits the reply back into
 * signature and JSON. It verifies that pair with the bank public key file before deserializing.
 * Results start with a failure code that each step overwrites, so failures come back inside the
 * response object. NoPswPay wraps DoNoPswPay and repeats it when the reply came back empty.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.Abc
{
    [DataContract]
    public class AbcTradeBusiness : AbcTradeService
    {
        /// <summary>
        /// 农行预查询接口（无需密码）
        /// </summary>
        /// <param name="request">预查询请求</param>
        /// <param name="areaID">农行的AreaId</param>
        /// <param name="privateKeyFileName">商户证书文件(PKCS12)名</param>
        /// <param name="privateKeyPsw">商户证书文件(PKCS12)密码</param>
        /// <param name="publicKeyFileName">商户证书公钥(PKCS12)文件名</param>
        /// <returns></returns>

        public AbcPayQueryResultResponse NoPswPayQuery(AbcPayQueryRequest request, string areaID, string privateKeyFileName,
                                                 string privateKeyPsw, string publicKeyFileName)
        {
            string postUrl = AbcTradeUtil.PreQueryUrl;
            AbcPayQueryResultResponse result = new AbcPayQueryResultResponse();
            // Code 0001 stays only when the post returns no response object; every other path
            // below sets its own code.
            result.resultCode = "0001";
            result.resultDes = "failure";
            string postDataStr = "";
            try
            {
                // The serialized JSON is both the signed content and the body sent after the
                // signature, so the text signed and the text posted are the same.
                string log = ObjectFactory.JsonSerialize<AbcPayQueryRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国农业银行中无感支付预查询：{0},签名前数据={1}",postUrl, log));
                string signstr = AbcTradeUtil.SignWhithSha1WithRsa(log, areaID, privateKeyFileName, privateKeyPsw);
                // The signature is prepended with no separator; the reply uses the same layout and
                // is taken apart by splitting on "={" below.
                postDataStr = string.Format("{0}{1}", signstr, log);
                Logger.GetRoot().Info(string.Format("在中国农业银行中无感支付预查询：{0},签名后数据={1}",postUrl, postDataStr));
                System.Net.HttpWebResponse rsp = HttpHelper.CreatePostHttpResponse(postUrl, postDataStr, AbcTradeUtil.PreQueryTimeout, null, null, null, "application/json", System.Text.Encoding.UTF8);
                if (rsp == null)
                {
                    result.resultDes = "在中国农业银行中无感支付预查询时无应答";
                    Logger.GetRoot().Error(result.resultDes);
                    return result;
                }
                string responseMsg = HttpHelper.GetResponseString(rsp, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在中国农业银行中无感支付预查询的应答结果：" + (string.IsNullOrEmpty(responseMsg) ? "无返回数据" : responseMsg));
                // An empty body or the bank's fixed rejection text maps to code 0003, with the
                // description set to that text or to the no-data message.
                if (responseMsg == "验签未通过" || string.IsNullOrEmpty(responseMsg))
                {
                    Logger.GetRoot().Error("在中国农业银行中无感支付预查询的应答结果。" + (string.IsNullOrEmpty(responseMsg) ? "无返回数据" : responseMsg));
                    result.resultCode = "0003";
                    result.resultDes = string.IsNullOrEmpty(responseMsg) ? "无返回数据" : responseMsg;
                }
                else
                {
                    //解析返回数据
                    string[] dataOnly = responseMsg.Split(new string[] { "={" }, StringSplitOptions.RemoveEmptyEntries);
                    // Splitting on "={" removes those two characters, so the signature gets its
                    // "=" back and the JSON its "{" back. Example: "XYZ={\"resultCode\":\"0000\"}"
                    // yields "XYZ" and "\"resultCode\":\"0000\"}", giving sign "XYZ=" and JSON
                    // "{\"resultCode\":\"0000\"}". Any other piece count, including a JSON body
                    // that itself contains "={", ends as code 0005.
                    if (dataOnly.Length == 2)
                    {
                        string sign = dataOnly[0] + "=";//1:获得签名

                        string jsonResponse = "{" + dataOnly[1];//2:获得返回结果

                        // Verification covers the rebuilt JSON text exactly as received; a
                        // mismatch gives code 0004 and nothing is deserialized.
                        bool check = AbcTradeUtil.VerifySign(jsonResponse, sign, areaID, publicKeyFileName);
                        if (check)
                        {
                            //反序列化
                            result = ObjectFactory.JsonDeserialize<AbcPayQueryResultResponse>(jsonResponse);
                            // A verified reply replaces the whole result, so resultCode and
                            // resultDes come from the bank; a code other than 0000 is only logged,
                            // not changed.
                            if (result.resultCode != "0000")
                            {
                                Logger.GetRoot().Error(string.Format("在中国农业银行中无感支付预查询查询时出现错误：{0}", result.resultDes));
                            }
                        }
                        else
                        {
                            result.resultCode = "0004";
                            result.resultDes = "验证农行返回的数据签名未通过";
                        }
                    }
                    else
                    {
                        result.resultCode = "0005";
                        result.resultDes = "解析农行返回的数据异常";
                    }
                }
            }
            catch (System.Exception ee)
            {
                // Any exception from serializing, signing, posting, reading or parsing maps to
                // 0002 with the exception message; postDataStr is still empty in the log if the
                // failure happened before signing finished.
                Logger.GetRoot().Error(string.Format("在中国农业银行中无感支付预查询查询时出现错误。数据={0}", postDataStr), ee);
                result.resultCode = "0002";
                result.resultDes = ee.Message;
            }

            return result;
        }

        /// <summary>
        /// 农行的扣款操作
        /// </summary>
        /// <returns></returns>
        public AbcPayResponse NoPswPay(AbcPayRequest request, string areaID, string privateKeyFileName,string privateKeyPsw, string publicKeyFileName)
        {
            AbcPayResponse result = new AbcPayResponse();
            result.resultCode = "0001";
            result.resultDes = "支付失败";
            try
            {
                result = DoNoPswPay(request, areaID, privateKeyFileName, privateKeyPsw, publicKeyFileName);
                // Only the empty-reply outcome from DoNoPswPay, code 0003 with the exact no-data
                // description, triggers retries; every other code is returned as is.
                if (result.resultCode == "0003" && result.resultDes == "无返回数据")
                {
                    AbcPayResponse tmpResult = new AbcPayResponse();
                    int tryCount = 0;
                    // Up to three more attempts resend the same request, so one payment makes at
                    // most four posts. The loop stops early on 0000 or 9993, both handled as
                    // success here; if neither appears, tryCount ends at 3.
                    for (tryCount = 0; tryCount < 3; tryCount++)
                    {
                        tmpResult = DoNoPswPay(request, areaID, privateKeyFileName, privateKeyPsw, publicKeyFileName);
                        if (tmpResult.resultCode == "0000" || tmpResult.resultCode == "9993")
                            break;
                    }
                    // On success only the code, abcSeqNo and description are set from the retry. A
                    // missing bank serial becomes an empty string and the message notes it, built
                    // with carNo and entrySeqNo.
                    if (tmpResult.resultCode == "0000" || tmpResult.resultCode == "9993")
                    {
                        string info = string.Format("【{0},{1}】农业银行无感支付成功.{2}", request.carNo, request.entrySeqNo, string.IsNullOrEmpty(tmpResult.abcSeqNo) ? "但是农行没有返回流水号." + tmpResult.resultDes : tmpResult.resultDes);
                        result.resultCode = "0000";
                        result.abcSeqNo = string.IsNullOrEmpty(tmpResult.abcSeqNo) ? "" : tmpResult.abcSeqNo;
                        result.resultDes = info;
                        Logger.GetRoot().Info(info);
                    }
                    else
                    {
                        // This branch is reached only after all three retries failed, so tryCount
                        // is 3 here. The last retry's code is kept, with its description folded
                        // into the message.
                        string info = string.Format("【{0},{1}】农业银行无感支付重试{2}次后失败,{3}", request.carNo, request.entrySeqNo, tryCount, tmpResult.resultDes);
                        result.resultCode = tmpResult.resultCode;
                        result.resultDes = info;
                        Logger.GetRoot().Error(info);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions escaping DoNoPswPay or the message building become code 0002 with a
                // prefixed message.
                string msg = string.Format("在中国农业银行中无感扣款时出现错误,{0}", ex.Message);
                Logger.GetRoot().Error(msg, ex);
                result.resultCode = "0002";
                result.resultDes = msg;
            }

            return result;
        }

        /// <summary>
        /// 农行的扣款操作
        /// </summary>
        /// <returns></returns>
        private AbcPayResponse DoNoPswPay(AbcPayRequest request, string areaID, string privateKeyFileName,string privateKeyPsw, string publicKeyFileName)
        {
            string postUrl = AbcTradeUtil.PayUrl;
            AbcPayResponse result = new AbcPayResponse();
            result.resultCode = "0001";
            result.resultDes = "failure";
            // Pre-filling abcSeqNo with the request's seqNo means every early or failed return
            // still carries it; only a verified, deserialized reply replaces it with the bank's
            // value.
            result.abcSeqNo = request.seqNo;
            string postDataStr = "";
            try
            {
                string log = ObjectFactory.JsonSerialize<AbcPayRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国农业银行中无感支付扣款：{0},签名前数据={1}",postUrl, log));
                string signstr = AbcTradeUtil.SignWhithSha1WithRsa(log, areaID, privateKeyFileName, privateKeyPsw);
                postDataStr = string.Format("{0}{1}", signstr, log);
                Logger.GetRoot().Info(string.Format("在中国农业银行中无感支付扣款：{0},签名后数据={1}",postUrl, postDataStr));
                System.Net.HttpWebResponse rsp = HttpHelper.CreatePostHttpResponse(postUrl, postDataStr, AbcTradeUtil.PayTimeout, null, null, null, "application/json", System.Text.Encoding.UTF8);
                if (rsp == null)
                {
                    result.resultDes = "在中国农业银行中无感支付扣款时无应答";
                    Logger.GetRoot().Error(result.resultDes);
                    return result;
                }
                string responseMsg = HttpHelper.GetResponseString(rsp, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在中国农业银行中无感支付扣款的应答结果：" + (string.IsNullOrEmpty(responseMsg) ? "无返回数据" : responseMsg));
                // A non-empty rejection text is marked 0003 here but has no early return, so it
                // goes on to the split below; it contains no "={", yields one piece and ends as
                // 0005.
                if (responseMsg == "验签未通过" || string.IsNullOrEmpty(responseMsg))
                {
                    Logger.GetRoot().Error("在中国农业银行中无感扣款时出现错误。" + (string.IsNullOrEmpty(responseMsg) ? "无返回数据" : responseMsg));
                    result.resultCode = "0003";
                    result.resultDes = string.IsNullOrEmpty(responseMsg) ? "无返回数据" : responseMsg;
                }

                // The empty reply returns here with 0003 and the exact no-data description that
                // NoPswPay tests when deciding to retry.
                if (string.IsNullOrEmpty(responseMsg))
                {
                    Logger.GetRoot().Error("在中国农业银行中无感扣款时出现错误。无返回数据");
                    result.resultCode = "0003";
                    result.resultDes = "无返回数据";
                    return result;
                }

                //解析返回数据
                string[] dataOnly = responseMsg.Split(new string[] { "={" }, StringSplitOptions.RemoveEmptyEntries);
                // Same signature/JSON split as in NoPswPayQuery; 0004 marks a failed check and
                // 0005 an unexpected piece count.
                if (dataOnly.Length == 2)
                {
                    string sign = dataOnly[0] + "=";//1:获得签名

                    string jsonResponse = "{" + dataOnly[1];//2:获得返回结果

                    bool check = AbcTradeUtil.VerifySign(jsonResponse, sign, areaID, publicKeyFileName);
                    if (check)
                    {
                        //反序列化
                        result = ObjectFactory.JsonDeserialize<AbcPayResponse>(jsonResponse);
                        if (result.resultCode != "0000")
                        {
                            Logger.GetRoot().Error(string.Format("在中国农业银行中无感支付扣款时出现错误：{0}", result.resultDes));
                        }
                    }
                    else
                    {
                        result.resultCode = "0004";
                        result.resultDes = "验证农行返回的数据签名未通过";
                    }
                }
                else
                {
                    result.resultCode = "0005";
                    result.resultDes = "解析农行返回的数据异常";
                }
            }
            catch (System.Exception ee)
            {
                // A 0002 from here carries the raw exception message, so NoPswPay does not retry
                // it.
                Logger.GetRoot().Error(string.Format("在中国农业银行中无感扣款时出现错误。数据={0}", postDataStr), ee);
                result.resultCode = "0002";
                result.resultDes = ee.Message;
            }

            return result;
        }

        /// <summary>
        /// Runs the same sign, post, split and verify sequence as NoPswPayQuery against the refund
        /// URL and timeout, returning the plain AbcResponse with no retry.
        /// </summary>
        public AbcResponse Refund(AbcRefundRequest request, string areaID, string privateKeyFileName,string privateKeyPsw, string publicKeyFileName)
        {
            string postUrl = AbcTradeUtil.RefundUrl;
            AbcResponse result = new AbcResponse();
            result.resultCode = "0001";
            result.resultDes = "failure";
            string postDataStr = "";
            try
            {
                string log = ObjectFactory.JsonSerialize<AbcRefundRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国农业银行中无感支付的退款：{0},签名前数据={1}", postUrl, log));
                string signstr = AbcTradeUtil.SignWhithSha1WithRsa(log, areaID, privateKeyFileName, privateKeyPsw);
                postDataStr = string.Format("{0}{1}", signstr, log);
                Logger.GetRoot().Info(string.Format("在中国农业银行中无感支付的退款：{0},签名后数据={1}", postUrl, postDataStr));
                System.Net.HttpWebResponse rsp = HttpHelper.CreatePostHttpResponse(postUrl, postDataStr, AbcTradeUtil.RefundTimeout, null, null, null, "application/json", System.Text.Encoding.UTF8);
                if (rsp == null)
                {
                    result.resultDes = "在中国农业银行中无感支付的退款无应答";
                    Logger.GetRoot().Error(result.resultDes);
                    return result;
                }
                string responseMsg = HttpHelper.GetResponseString(rsp, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在中国农业银行中无感支付的退款应答结果：" + (string.IsNullOrEmpty(responseMsg) ? "无返回数据" : responseMsg));
                if (responseMsg == "验签未通过" || string.IsNullOrEmpty(responseMsg))
                {
                    Logger.GetRoot().Error("在中国农业银行中无感支付的退款应答结果。" + (string.IsNullOrEmpty(responseMsg) ? "无返回数据" : responseMsg));
                    result.resultCode = "0003";
                    result.resultDes = string.IsNullOrEmpty(responseMsg) ? "无返回数据" : responseMsg;
                }
                else
                {
                    //解析返回数据
                    string[] dataOnly = responseMsg.Split(new string[] { "={" }, StringSplitOptions.RemoveEmptyEntries);
                    if (dataOnly.Length == 2)
                    {
                        string sign = dataOnly[0] + "=";//1:获得签名

                        string jsonResponse = "{" + dataOnly[1];//2:获得返回结果

                        bool check = AbcTradeUtil.VerifySign(jsonResponse, sign, areaID, publicKeyFileName);
                        if (check)
                        {
                            //反序列化
                            result = ObjectFactory.JsonDeserialize<AbcResponse>(jsonResponse);
                            // Deserialization replaces the default result entirely; a bank code
                            // other than 0000 is logged and passed through unchanged.
                            if (result.resultCode != "0000")
                            {
                                Logger.GetRoot().Error(string.Format("在中国农业银行中无感支付的退款时出现错误：{0}", result.resultDes));
                            }
                        }
                        else
                        {
                            result.resultCode = "0004";
                            result.resultDes = "验证农行返回的数据签名未通过";
                        }
                    }
                    else
                    {
                        result.resultCode = "0005";
                        result.resultDes = "解析农行返回的数据异常";
                    }
                }
            }
            catch (System.Exception ee)
            {
                Logger.GetRoot().Error(string.Format("在中国农业银行中无感的退款时出现错误。数据={0}", postDataStr), ee);
                result.resultCode = "0002";
                result.resultDes = ee.Message;
            }

            return result;
        }

        /// <summary>
        /// 获得农行二维码
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="proCode">商户号</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="amount">金额</param>
        /// <returns></returns>
        public AbcC2BResponse GetQrcode(string areaId, string proCode, string orderNo, decimal amount)
        {
            var url = AbcTradeUtil.GetQrcodeUrl;
            // A blank URL setting, areaId, orderNo or proCode returns a response built with
            // "false" and no QrUrl.
            if (string.IsNullOrWhiteSpace(url) || string.IsNullOrWhiteSpace(areaId) || string.IsNullOrWhiteSpace(orderNo) || string.IsNullOrWhiteSpace(proCode))
            {
                return new AbcC2BResponse("false");
            }
            // Makes sure the URL ends with "?" so that "code=" follows it directly.
            if (!url.EndsWith("?")) {
                url = url + "?";
            }
            var code = string.Format("code={0}", proCode);
            // areaId and orderNo are inserted unencoded, joined by a hyphen, into an already
            // percent-encoded userInput value; for areaId "A1" and orderNo "O9" the inserted text
            // is "A1-O9".
            var njoy = string.Format("&userInput=%7B%22input1%22%3A%22{0}-{1}%22%7D", areaId, orderNo);
            var var =  "&showBill=1";
            url = url + code + njoy + var;
            // The assembled URL goes back in QrUrl on a response built with "true"; nothing is
            // sent to the bank here.
            return new AbcC2BResponse("true") {QrUrl = url};
        }
    }
}
