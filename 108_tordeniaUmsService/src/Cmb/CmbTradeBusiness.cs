/*
 * Talks to the bank's open payment API over HTTP. It supports merchant-presented QR orders,
 * customer-presented (auth code) payments, the store's payment-method list, payment status queries
 * and refunds. Every call follows the same pipeline: serialize a request object to JSON,
 * AES-encrypt it with openKey, sign it with SHA1 then MD5, and POST four form fields. The reply is
 * parsed as a CmbPayResponse envelope, its Errcode is checked against "0", and its Data is
 * decrypted and parsed. The string-parameter overloads first call GetPaylist to resolve the
 * payment tag, then delegate to the object overloads. Failures are reported as Errcode "9", as
 * "-1" from GetPaylist, or as null from query and refund.
 */
using tordenia.Util;
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization;
using System.Text;

namespace tordenia.UmsService.Cmb
{
    /// <summary>
    /// Declares no fields of its own. Each method builds its request, makes its HTTP round trips
    /// and returns, so nothing carries over between calls in this class.
    /// </summary>
    [DataContract]
    public class CmbTradeBusiness : CmbTradeService
    {

        /// <summary>
        /// 获取招商银行支付二维码url,512定额码
        /// </summary>
        /// <returns></returns>
        public CmbPayResponse GetQrcode(CmbPayRequest request, CmbC2BRequestData cmbC2BRequestData, string openKey)
        {
            // The endpoint name is appended directly to CmbPayUrl. CmbPayUrl must therefore
            // already end where the path segment belongs.
            String url = CmbTradeUti.CmbPayUrl + "payorder";
            CmbPayResponse CmbPayResponse = new CmbPayResponse();
            // Starts as a success value. Each exit path below overwrites Errcode and Msg or
            // replaces the object.
            CmbPayResponse.Errcode = "0";
            CmbPayResponse.Msg = "招商银行主扫支付成功";
            try
            {
                //step1.将请求参数data转Json加密
                String json = Newtonsoft.Json.JsonConvert.SerializeObject(cmbC2BRequestData);
                Logger.GetRoot().Info(String.Format("在招商银行中主扫支付获取二维码：{0},aes加密之前的data={1}", url, json));
                // openKey serves as the AES key for encrypting requests and decrypting replies. An
                // empty result is thrown into the catch and becomes Errcode "9".
                String jsonEncrypt = CmbTradeUti.AesEncrypt(json, openKey);
                Logger.GetRoot().Info(String.Format("在招商银行中主扫支付获取二维码aes加密后的data={0}", jsonEncrypt));
                if (string.IsNullOrEmpty(jsonEncrypt))
                {
                    throw new Exception("招商银行aes加密失败");
                }
                request.Data = jsonEncrypt;

                //step2:计算sign
                String beforeSign = "data=" + request.Data + "&open_id=" + request.OpenId + "&open_key=" + openKey + "&timestamp=" + request.TimeStamp;
                Logger.GetRoot().Info("招商银行主扫支付组装sign数据：" + beforeSign.Replace("&open_key=" + openKey, "&open_key=***"));
                // The signing string goes through SHA1, is lowercased, goes through MD5 and is
                // lowercased again. The result is posted as sign.
                String afterSign = CmbTradeUti.Md5(CmbTradeUti.Sha1(beforeSign).ToLower()).ToLower();
                Logger.GetRoot().Info("招商银行主扫支付的sign数据：" + afterSign);
                if (string.IsNullOrEmpty(afterSign))
                {
                    throw new Exception("招商银行主扫支付的sign数据为空");
                }
                request.Sign = afterSign;
                //step3:HTTP连接
                String requestString = string.Format("open_id={0}&timestamp={1}&data={2}&sign={3}", request.OpenId, request.TimeStamp, request.Data, request.Sign);
                Logger.GetRoot().Info(String.Format("在招商银行中主扫支付获取二维码：{0},上传的请求参数为={1}", url, requestString));
                // 10000 is passed to the helper as its timeout. A null return is treated as no
                // reply and reported as Errcode "9".
                HttpWebResponse response = CmbTradeUti.CreatePostHttpResponse(url, requestString, 10000);
                //获取响应内容
                if (response == null)
                {
                    CmbPayResponse.Msg = "在招商银行主扫支付时无应答";
                    CmbPayResponse.Errcode = "9";
                    Logger.GetRoot().Error(CmbPayResponse.Msg);
                    return CmbPayResponse;
                }
                String str = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在招商银行中主扫支付获取二维码的应答结果：" + (string.IsNullOrEmpty(str) ? "无返回数据" : str));
                // An empty body gives Errcode "9" with Msg "无返回数据".
                if (string.IsNullOrEmpty(str))
                {
                    Logger.GetRoot().Error("在招商银行中主扫支付获取二维码的应答结果：无返回数据");
                    CmbPayResponse.Errcode = "9";
                    //返回无应答
                    CmbPayResponse.Msg = string.IsNullOrEmpty(str) ? "无返回数据" : str;
                }
                else
                {
                    // From here on the response is the bank's envelope, so Errcode and Msg are the
                    // bank's own values.
                    CmbPayResponse = ObjectFactory.JsonDeserialize<CmbPayResponse>(str);
                    if (CmbPayResponse.Errcode != "0")
                    {
                        // A non-"0" envelope is returned as received, and its Data is not
                        // decrypted.
                        return CmbPayResponse;
                    }
                    //解密DATA并打印
                    String resString = CmbTradeUti.AesDecrypt(CmbPayResponse.Data, openKey);
                    Logger.GetRoot().Info("招商银行主扫支付中解密得到获取的data：" + resString);
                    CmbResponseData CmbResponseData = ObjectFactory.JsonDeserialize<CmbResponseData>(resString);

                    // On success the QR code content is placed in Msg, so callers read the code
                    // from Msg when Errcode is "0". A missing code is thrown into the catch.
                    if (!string.IsNullOrEmpty(CmbResponseData.TradeQrcode))
                    {
                        CmbPayResponse.Errcode = "0";
                        CmbPayResponse.Msg = CmbResponseData.TradeQrcode;
                    }
                    else
                    {
                        throw new Exception("反序列化招商银行主扫支付的DATA数据时出现错误");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed encrypt, decrypt or parse, sets Errcode "9"
                // and puts the exception text in Msg. This happens on whichever object is current,
                // which may already be the bank's envelope.
                Logger.GetRoot().Error("在招商银行主扫支付中获取二维码时出现错误：" + ex);
                CmbPayResponse.Errcode = "9";
                CmbPayResponse.Msg = ex.Message;
            }
            return CmbPayResponse;
        }


        /// <summary>
        /// 获取招商银行支付二维码url,512定额码
        /// </summary>
        /// <returns></returns>
        public CmbPayResponse GetQrcode(string pmtTag, string openId, string notifyUrl, string txnOrderId, string txnOrderBody, string txnAmt, string openKey)
        {
            var payMerTranNo = "";
            // Payment type "2" is used for merchant-presented orders. If the lookup fails,
            // GetPaylist returns "-1", and that value goes into PmtTag unchanged.
            payMerTranNo = GetPaylist(openId, "2", openKey, pmtTag);

            // txnAmt is copied into both amount fields as given. Unlike the B2C overload, no unit
            // conversion happens here.
            CmbC2BRequestData cmbC2BRequestData = new CmbC2BRequestData
            {
                PmtTag = payMerTranNo,
                OutNo = txnOrderId,
                NotifyRrl = notifyUrl,
                OrdName = txnOrderBody,
                OriginalAmoUnt = txnAmt,
                TradeAmount = txnAmt
            };
            // Only OpenId is set. TimeStamp is whatever a new CmbPayRequest holds, and it is
            // signed and posted as is.
            CmbPayRequest cmbPayrequest = new CmbPayRequest();
            cmbPayrequest.OpenId = openId;
            return GetQrcode(cmbPayrequest, cmbC2BRequestData, openKey);
        }

        /// <summary>
        /// 获取招商银行被扫二维码url,512定额码
        /// </summary>
        /// <returns></returns>
        public CmbPayResponse CmbB2CPay(CmbPayRequest request, CmbB2CPayRequestData cmbB2CPayRequestData, string openKey)
        {
            // Same pipeline and failure codes as the object overload of GetQrcode. The difference
            // is the request data type, and there is no check for a QR code in the reply.
            String url = CmbTradeUti.CmbPayUrl + "payorder";
            CmbPayResponse CmbPayResponse = new CmbPayResponse();
            CmbPayResponse.Errcode = "0";
            CmbPayResponse.Msg = "招商银行被扫支付成功";
            try
            {
                //step1.将请求参数data转Json加密
                String json = Newtonsoft.Json.JsonConvert.SerializeObject(cmbB2CPayRequestData);
                Logger.GetRoot().Info(String.Format("在招商银行中被扫支付获取二维码：{0},aes加密之前的data={1}", url, json));
                String jsonEncrypt = CmbTradeUti.AesEncrypt(json, openKey);
                Logger.GetRoot().Info(String.Format("在招商银行中被扫支付获取二维码aes加密后的data={0}", jsonEncrypt));
                if (string.IsNullOrEmpty(jsonEncrypt))
                {
                    throw new Exception("招商银行aes加密失败");
                }
                request.Data = jsonEncrypt;

                //step2:计算sign
                String beforeSign = "data=" + request.Data + "&open_id=" + request.OpenId + "&open_key=" + openKey + "&timestamp=" + request.TimeStamp;
                Logger.GetRoot().Info("招商银行被扫支付组装sign数据：" + beforeSign.Replace("&open_key=" + openKey, "&open_key=***"));
                String afterSign = CmbTradeUti.Md5(CmbTradeUti.Sha1(beforeSign).ToLower()).ToLower();
                Logger.GetRoot().Info("招商银行被扫支付的sign数据：" + afterSign);
                if (string.IsNullOrEmpty(afterSign))
                {
                    throw new Exception("招商银行被扫支付的sign数据为空");
                }
                request.Sign = afterSign;
                //step3:HTTP连接
                String requestString = string.Format("open_id={0}&timestamp={1}&data={2}&sign={3}", request.OpenId, request.TimeStamp, request.Data, request.Sign);
                Logger.GetRoot().Info(String.Format("在招商银行中被扫支付获取二维码：{0},上传的请求参数为={1}", url, requestString));
                HttpWebResponse response = CmbTradeUti.CreatePostHttpResponse(url, requestString, 10000);
                //获取响应内容
                if (response == null)
                {
                    CmbPayResponse.Msg = "在招商银行被扫支付时无应答";
                    CmbPayResponse.Errcode = "9";
                    Logger.GetRoot().Error(CmbPayResponse.Msg);
                    return CmbPayResponse;
                }
                String str = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在招商银行中被扫支付获取二维码的应答结果：" + (string.IsNullOrEmpty(str) ? "无返回数据" : str));
                if (string.IsNullOrEmpty(str))
                {
                    Logger.GetRoot().Error("在招商银行中被扫支付获取二维码的应答结果：无返回数据");
                    CmbPayResponse.Errcode = "9";
                    //返回无应答
                    CmbPayResponse.Msg = string.IsNullOrEmpty(str) ? "无返回数据" : str;
                }
                else
                {
                    // On success the bank's envelope is returned as parsed, with Msg from the
                    // bank. The decrypted inner data is only logged and parsed, not copied into
                    // the response.
                    CmbPayResponse = ObjectFactory.JsonDeserialize<CmbPayResponse>(str);
                    if (CmbPayResponse.Errcode != "0")
                    {
                        return CmbPayResponse;
                    }
                    //解密DATA并打印
                    String resString = CmbTradeUti.AesDecrypt(CmbPayResponse.Data, openKey);
                    Logger.GetRoot().Info("招商银行被扫支付中解密得到获取的data：" + resString);
                    CmbResponseData CmbResponseData = ObjectFactory.JsonDeserialize<CmbResponseData>(resString);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在招商银行被扫支付中获取二维码时出现错误：" + ex);
                CmbPayResponse.Errcode = "9";
                CmbPayResponse.Msg = ex.Message;
            }
            return CmbPayResponse;
        }

        /// <summary>
        /// 获取招商银行被扫二维码url,512定额码
        /// </summary>
        /// <returns></returns>
        public CmbPayResponse CmbB2CPay(string pmtTag, string payMerTranNo, decimal amount, string tranContent, string scanCodeText, String notifyUrl, string openKey, string openId)
        {
            var payMerTranNo1 = "";
            // Payment type "3" is used for customer-presented payments. A failed lookup yields
            // "-1" as PmtTag.
            payMerTranNo1 = GetPaylist(openId, "3", openKey, pmtTag);

            // The amount is converted to an integer count of hundredths: 12.34 becomes 1234.
            // Convert.ToInt32 rounds a half to even, so 0.005 × 100 = 0.5 becomes 0. An amount
            // beyond the Int32 range throws OverflowException here, outside the inner try, so the
            // caller sees the exception. payMerTranNo becomes the order number OutNo, while pmtTag
            // only selects the tag type.
            CmbB2CPayRequestData cmbB2CPayRequestData = new CmbB2CPayRequestData { OutNo = payMerTranNo, PmtTag = payMerTranNo1, OriginalAmoUnt = Convert.ToInt32(amount * 100).ToString(), TradeAmount = Convert.ToInt32(amount * 100).ToString(), AuthCode = scanCodeText, NotifyRrl = notifyUrl };

            CmbPayRequest cmbPayrequest = new CmbPayRequest { OpenId = openId };
            return CmbB2CPay(cmbPayrequest, cmbB2CPayRequestData, openKey);
        }

        /// <summary>
        /// 获取门店支付列表
        /// </summary>
        /// <returns></returns>
        public string GetPaylist(string openId, string payType, string openKey, string payMagType)
        {
            string paymerTranNo = "";
            string url = CmbTradeUti.CmbPayUrl + "paylist";

            //根据支付类型选择参数
            CmbPaylistRequestData paylistRequestData = new CmbPaylistRequestData();
            paylistRequestData.PmtType = payType;
            try
            {
                //step1.将请求参数data转Json加密
                String json = Newtonsoft.Json.JsonConvert.SerializeObject(paylistRequestData);
                Logger.GetRoot().Info(String.Format("在招商银行中获取门店支付方式：{0},aes加密之前的data={1}", url, json));
                String jsonEncrypt = CmbTradeUti.AesEncrypt(json, openKey);
                Logger.GetRoot().Info(String.Format("在招商银行中获取门店支付方式aes加密后的data={0}", jsonEncrypt));
                if (string.IsNullOrEmpty(jsonEncrypt))
                {
                    throw new Exception("招商银行aes加密失败");
                }
                //设置请求时间戳timestamp
                String timestamp = Convert.ToString(DateUtil.GetTimestamp(System.DateTime.Now));
                //step2:计算sign
                String beforeSign = "data=" + jsonEncrypt + "&open_id=" + openId + "&open_key=" + openKey + "&timestamp=" + timestamp;
                Logger.GetRoot().Info("招商银行获取门店支付方式组装sign数据：" + beforeSign.Replace("&open_key=" + openKey, "&open_key=***"));
                String afterSign = CmbTradeUti.Md5(CmbTradeUti.Sha1(beforeSign).ToLower()).ToLower();
                Logger.GetRoot().Info("招商银行获取门店支付方式的sign数据：" + afterSign);
                if (string.IsNullOrEmpty(afterSign))
                {
                    throw new Exception("招商银行获取门店支付方式的sign数据为空");
                }
                //step3:HTTP连接
                String requestString = string.Format("open_id={0}&timestamp={1}&data={2}&sign={3}", openId, timestamp, jsonEncrypt, afterSign);
                Logger.GetRoot().Info(String.Format("在招商银行中获取门店支付方式：{0},上传的请求参数为={1}", url, requestString));
                HttpWebResponse response = CmbTradeUti.CreatePostHttpResponse(url, requestString, 10000);
                //获取响应内容
                if (response == null)
                {
                    paymerTranNo = "-1";
                    Logger.GetRoot().Error("在招商银行中获取门店支付方式服务器无应答");
                    return paymerTranNo;
                }

                String str = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info("在招商银行中获取门店支付方式的应答结果：" + (string.IsNullOrEmpty(str) ? "无返回数据" : str));
                if (string.IsNullOrEmpty(str))
                {
                    Logger.GetRoot().Error("在招商银行中获取门店支付方式的应答结果：无返回数据");
                    paymerTranNo = "-1";
                    return paymerTranNo;
                }

                // A non-"0" envelope means the list is unavailable, so the method returns "-1"
                // without decrypting.
                CmbPayResponse CmbPayResponse = ObjectFactory.JsonDeserialize<CmbPayResponse>(str);
                if (CmbPayResponse.Errcode != "0")
                {
                    paymerTranNo = "-1";
                    return paymerTranNo;
                }
                //解密DATA并打印
                String resString = CmbTradeUti.AesDecrypt(CmbPayResponse.Data, openKey);
                Logger.GetRoot().Info("招商银行获取支付列表得到获取的data：" + resString);
                List<CmbPaylistResponseData> paylist1 = new List<CmbPaylistResponseData>();
                paylist1 = ObjectFactory.JsonStringToList<CmbPaylistResponseData>(resString);
                // The loop never breaks, so the last matching entry wins. For example, with tags
                // "Weixin_A", "Alipay_B" and "Weixin_C" and payMagType "Weixin", the result is
                // "Weixin_C".
                foreach (var paylist in paylist1)
                {
                    // payMagType must equal "Weixin", "Alipay" or "Union" exactly, including case.
                    // Any other value, including null, matches nothing. Matching on the tag side
                    // is a substring test.
                    if (payMagType != null && payMagType == "Weixin")
                    {
                        if (paylist.pmt_tag.Contains("Weixin"))
                        {
                            paymerTranNo = paylist.pmt_tag;
                        }
                    }
                    if (payMagType != null && payMagType == "Alipay")
                    {
                        if (paylist.pmt_tag.Contains("Alipay"))
                        {
                            paymerTranNo = paylist.pmt_tag;
                        }
                    }
                    if (payMagType != null && payMagType == "Union")
                    {
                        if (paylist.pmt_tag.Contains("Union"))
                        {
                            paymerTranNo = paylist.pmt_tag;
                        }
                    }
                }
                // No match throws into the catch, which turns it into "-1".
                if (String.IsNullOrEmpty(paymerTranNo))
                {
                    throw new Exception("招商银行支付列表为空");
                }
            }
            catch (Exception ex)
            {
                // Catches every failure, including a null list or an entry with a null pmt_tag,
                // and reports it as "-1" instead of throwing.
                Logger.GetRoot().Error("在招商银行获取支付列表时出现错误：" + ex);
                paymerTranNo = "-1";
            }
            return paymerTranNo;
        }

        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="openId"></param>
        /// <param name="orderNo"></param>
        /// <param name="openKey"></param>
        /// <returns></returns>
        public CmbPayQueryResponseData CmbPayQuery(string openId, string orderNo, string openKey)
        {
            String url = CmbTradeUti.CmbPayUrl + "paystatus";
            CmbPayQueryResponseData cmbPayResponseData = new CmbPayQueryResponseData();
            try
            {
                CmbPayQueryRequesData payqueryRequestData = new CmbPayQueryRequesData();
                payqueryRequestData.OutNo = orderNo;

                //step1.将请求参数data转Json加密
                String json = Newtonsoft.Json.JsonConvert.SerializeObject(payqueryRequestData);
                Logger.GetRoot().Info(String.Format("在招商银行支付结果查询：{0},aes加密之前的data={1}", url, json));
                String jsonEncrypt = CmbTradeUti.AesEncrypt(json, openKey);
                Logger.GetRoot().Info(String.Format("在招商银行支付结果查询aes加密后的data={0}", jsonEncrypt));
                if (string.IsNullOrEmpty(jsonEncrypt))
                {
                    throw new Exception("招商银行aes加密失败");
                }
                //设置请求时间戳timestamp
                String timestamp = Convert.ToString(DateUtil.GetTimestamp(System.DateTime.Now));
                //step2:计算sign
                String beforeSign = "data=" + jsonEncrypt + "&open_id=" + openId + "&open_key=" + openKey + "&timestamp=" + timestamp;
                Logger.GetRoot().Info("招商银行支付结果查询组装sign数据：" + beforeSign.Replace("&open_key=" + openKey, "&open_key=***"));
                String afterSign = CmbTradeUti.Md5(CmbTradeUti.Sha1(beforeSign).ToLower()).ToLower();
                Logger.GetRoot().Info("招商银行支付结果查询的sign数据：" + afterSign);
                if (string.IsNullOrEmpty(afterSign))
                {
                    throw new Exception("招商银行支付结果查询的sign数据为空");
                }
                //step3:HTTP连接
                String requestString = string.Format("open_id={0}&timestamp={1}&data={2}&sign={3}", openId, timestamp, jsonEncrypt, afterSign);
                Logger.GetRoot().Info(String.Format("在招商银行支付结果查询：{0},上传的请求参数为={1}", url, requestString));
                HttpWebResponse response = CmbTradeUti.CreatePostHttpResponse(url, requestString, 10000);
                //获取响应内容
                if (response == null)
                {
                    Logger.GetRoot().Error("在招商银行查询支付状态中服务器无应答");
                    return null;
                }
                String str = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在招商银行支付结果查询的应答结果：" + (string.IsNullOrEmpty(str) ? "无返回数据" : str));
                if (string.IsNullOrEmpty(str))
                {
                    Logger.GetRoot().Error("在招商银行支付结果查询的应答结果：无返回数据");
                    return null;
                }
                CmbPayResponse CmbPayResponse = ObjectFactory.JsonDeserialize<CmbPayResponse>(str);
                if (CmbPayResponse.Errcode != "0")
                {
                    return null;
                }
                //解密DATA并打印
                String resString = CmbTradeUti.AesDecrypt(CmbPayResponse.Data, openKey);
                Logger.GetRoot().Info("招商银行支付结果查询解密得到获取的data：" + resString);
                CmbPayQueryResponseData CmbResponseData = ObjectFactory.JsonDeserialize<CmbPayQueryResponseData>(resString);
                // A null parse result is thrown into the catch, which returns null.
                if (CmbResponseData != null)
                {
                    cmbPayResponseData = CmbResponseData;
                }
                else
                {
                    throw new Exception("反序列化招商银行支付结果查询的DATA数据时出现错误");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在招商银行主扫支付查询中出现错误：" + ex);
                // Any exception, including an encrypt failure, ends as a null return, so callers
                // cannot tell the failure causes apart.
                return null;
            }
            return cmbPayResponseData;
        }

        /// <summary>
        /// 招商银行退款
        /// </summary>
        /// <param name="refundAmount"></param>
        /// <param name="openId"></param>
        /// <param name="orderNo"></param>
        /// <param name="openKey"></param>
        /// <param name="refundOrderNo"></param>
        /// <returns></returns>
        public CmbPayReFundResponseData CmbPayReFund(string refundAmount, string openId, string orderNo, string openKey, string refundOrderNo)
        {
            String url = CmbTradeUti.CmbPayUrl + "payrefund";
            CmbPayReFundResponseData cmbPayResponseData = null;
            try
            {
                CmbPayReFundRequestData payqueryRequestData = new CmbPayReFundRequestData();
                payqueryRequestData.OutNo = orderNo;
                payqueryRequestData.RefundOutNo = refundOrderNo;
                // refundAmount is sent as the caller's string with no conversion, so the caller
                // must supply the format the bank expects.
                payqueryRequestData.RefundAmount = refundAmount;
                payqueryRequestData.ShopPass = "SHOP_PASS_PLACEHOLDER";

                //step1.将请求参数data转Json加密
                String json = Newtonsoft.Json.JsonConvert.SerializeObject(payqueryRequestData);
                // The shop password is replaced with "***" in the logged JSON. The encrypted form
                // that is actually sent still contains it.
                Logger.GetRoot().Info(String.Format("在招商银行支付退款：{0},aes加密之前的data={1}", url, json.Replace(payqueryRequestData.ShopPass, "***")));
                String jsonEncrypt = CmbTradeUti.AesEncrypt(json, openKey);
                Logger.GetRoot().Info(String.Format("在招商银行支付退款aes加密后的data={0}", jsonEncrypt));
                if (string.IsNullOrEmpty(jsonEncrypt))
                {
                    throw new Exception("招商银行aes加密失败");
                }
                //设置请求时间戳timestamp
                String timestamp = Convert.ToString(DateUtil.GetTimestamp(System.DateTime.Now));
                //step2:计算sign
                String beforeSign = "data=" + jsonEncrypt + "&open_id=" + openId + "&open_key=" + openKey + "&timestamp=" + timestamp;
                Logger.GetRoot().Info("招商银行支付退款组装sign数据：" + beforeSign.Replace("&open_key=" + openKey, "&open_key=***"));
                String afterSign = CmbTradeUti.Md5(CmbTradeUti.Sha1(beforeSign).ToLower()).ToLower();
                Logger.GetRoot().Info("招商银行支付退款的sign数据：" + afterSign);
                if (string.IsNullOrEmpty(afterSign))
                {
                    throw new Exception("招商银行支付退款的sign数据为空");
                }
                //step3:HTTP连接
                String requestString = string.Format("open_id={0}&timestamp={1}&data={2}&sign={3}", openId, timestamp, jsonEncrypt, afterSign);
                Logger.GetRoot().Info(String.Format("在招商银行支付退款：{0},上传的请求参数为={1}", url, requestString));
                HttpWebResponse response = CmbTradeUti.CreatePostHttpResponse(url, requestString, 10000);
                //获取响应内容
                if (response == null)
                {
                    Logger.GetRoot().Error("在招商银行支付退款中服务器无应答");
                    return null;
                }
                String str = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在招商银行支付退款的应答结果：" + (string.IsNullOrEmpty(str) ? "无返回数据" : str));
                if (string.IsNullOrEmpty(str))
                {
                    Logger.GetRoot().Error("在招商银行支付退款的应答结果：无返回数据");
                    return null;
                }
                CmbPayResponse CmbPayResponse = ObjectFactory.JsonDeserialize<CmbPayResponse>(str);
                if (CmbPayResponse.Errcode != "0")
                {
                    return null;
                }
                //解密DATA并打印
                String resString = CmbTradeUti.AesDecrypt(CmbPayResponse.Data, openKey);
                Logger.GetRoot().Info("招商银行支付退款解密得到获取的data：" + resString);
                // A null parse result is thrown into the catch. Because the field is still null at
                // that point, the catch returns null.
                cmbPayResponseData = ObjectFactory.JsonDeserialize<CmbPayReFundResponseData>(resString);
                if (cmbPayResponseData == null)
                {
                    throw new Exception("反序列化招商银行支付退款的DATA数据时出现错误");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在招商银行支付退款中出现错误：" + ex);
                return cmbPayResponseData;
            }
            return cmbPayResponseData;
        }

        /// <summary>
        /// Maps a bank error code to a Chinese message. Any code not listed, including null, gives
        /// "未知", since a switch on a null string matches no case.
        /// </summary>
        private String GetResponseMsg(string errorCode)
        {
            String msg = "未知";
            switch (errorCode)
            {
                case "3002":
                    msg = "门店不存在";
                    break;
                case "5":
                    msg = "验证签名错误";
                    break;
                case "8":
                    msg = "token 不能为空";
                    break;
                case "8001":
                    msg = "订单号不能为空";
                    break;
                case "8002":
                    msg = "订单不存在";
                    break;
                case "8003":
                    msg = "订单名称不能为空";
                    break;
                case "8004":
                    msg = "付款方式不能为空";
                    break;
                case "8005":
                    msg = "订单号已经存在，请勿重复提交";
                    break;
                case "8006":
                    msg = "收款金额有误";
                    break;
                case "8007":
                    msg = "付款方式未开通";
                    break;
                case "8008":
                    msg = "创建订单失败";
                    break;
                case "8009":
                    msg = "交易号不能为空";
                    break;
                case "8010":
                    msg = "银行卡号不能为空";
                    break;
                case "8011":
                    msg = "支付失败（msg 返回支付通道原始失败原 因，如条码格式不对）";
                    break;
            }
            return msg;
        }
    }
}
