/*
 * Calls the bank's open payment API over HTTP POST to create a QR code, pay with a scanned code,
 * list payment methods, query a payment and refund one. Every call runs the same way. The request
 * entity becomes JSON and is AES-encrypted with openKey. The signature is the lowercase MD5 of the
 * lowercase SHA-1 of data, open_id, open_key and timestamp joined as key=value pairs in that
 * order. Then open_id, timestamp, data and sign are posted, the reply envelope is read, processing
 * stops unless Errcode is "0", and the envelope's Data is decrypted with the same openKey and
 * deserialized. The short overloads of GetQrcode and CmbB2CPay first call GetPaylist to pick the
 * pmt_tag for the requested channel. Failures show up differently: payment calls return Errcode
 * "9", GetPaylist returns "-1", and query and refund return null.
 */
using tordenia.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Net;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace tordenia.UmsService.Cmb
{
    /// <summary>
    /// 招商一卡通业务类
    /// </summary>
    [DataContract]
    public class CmbTradeBusiness : CmbTradeService
    {
        /// <summary>
        /// 生成二维码
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <param name="cmbC2BRequestData">招行业务请求实体</param>
        /// <returns>响应实体</returns>
        public CmbPayResponse GetQrcode(CmbPayRequest request,CmbC2BRequestData cmbC2BRequestData,string openKey)
        {
            // GetQrcode and CmbB2CPay post to the same payorder endpoint; only the encrypted
            // entity differs.
            string url = CmbTradeUti.CmbPayUrl + "payorder";
            // The response starts out as a success (Errcode "0"); each failure path below
            // overwrites it.
            CmbPayResponse cmbPayResponse = new CmbPayResponse();
            cmbPayResponse.Errcode = "0";
            cmbPayResponse.Msg = "招商银行主扫支付成功";
            try
            {
                //把招行二维码请求的data数据进行AES加密
                string c2BRequestData = JsonConvert.SerializeObject(cmbC2BRequestData);
                Logger.GetRoot().Info(string.Format("在招商银行中主扫支付获取二维码：{0},aes加密之前的data={1}", url, c2BRequestData));
                // openKey is both the AES key and a field in the signed string, and the reply's
                // Data is decrypted with it too, so one key must serve the whole exchange.
                string c2BRequestAES = CmbTradeUti.AesEncrypt(c2BRequestData, openKey);
                Logger.GetRoot().Info(string.Format("在招商银行中主扫支付获取二维码aes加密后的data={0}", c2BRequestAES));
                // An empty cipher text counts as an encryption failure and is thrown into the
                // catch, which reports Errcode "9".
                if (string.IsNullOrEmpty(c2BRequestAES))
                    throw new Exception("招商银行aes加密失败");
                request.Data = c2BRequestAES;
                //获取签名需要的字符串
                string requestSign = "data=" + request.Data + "&open_id=" + request.OpenId + "&open_key=" + openKey
                        + "&timestamp=" + request.TimeStamp;
                // The signing string holds openKey in clear, so it is masked before logging. The
                // string itself is never posted, only its digest.
                Logger.GetRoot().Info("招商银行主扫支付组装sign数据：" + MaskOpenKey(requestSign, openKey));
                //获取sign数据
                string sign = CmbTradeUti.Md5(CmbTradeUti.Sha1(requestSign).ToLower()).ToLower();
                Logger.GetRoot().Info("招商银行主扫支付的sign数据：" + sign);
                // The sign is made in two steps: SHA-1 of the key=value text, lowercased, then MD5
                // of that text, lowercased again. Any change to the key order, separators or case
                // changes the sign. An empty result aborts through the catch.
                if (string.IsNullOrEmpty(sign))
                    throw new Exception("招商银行主扫支付的sign数据为空");
                request.Sign = sign;

                // The posted form uses a different field order from the signing string and leaves
                // out open_key. The timestamp is request.TimeStamp as the caller left it.
                string param = string.Format("open_id={0}&timestamp={1}&data={2}&sign={3}", request.OpenId, request.TimeStamp, request.Data, request.Sign);
                Logger.GetRoot().Info(string.Format("在招商银行中主扫支付获取二维码：{0},上传的请求参数为={1}", url, param));
                // A null HttpWebResponse is treated as no answer: Errcode "9" is returned at once,
                // without going through the catch.
                HttpWebResponse wr = CmbTradeUti.CreatePostHttpResponse(url, param, 10000);
                if (wr == null)
                {
                    cmbPayResponse.Msg = "在招商银行主扫支付时无应答";
                    cmbPayResponse.Errcode = "9";
                    Logger.GetRoot().Error(cmbPayResponse.Msg);
                    return cmbPayResponse;
                }
                // The body is read as UTF-8 before any JSON parsing.
                string res = HttpHelper.GetResponseString(wr, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在招商银行中主扫支付获取二维码的应答结果：" + (string.IsNullOrEmpty(res) ? "无返回数据" : res));

                if (string.IsNullOrEmpty(res))
                {
                    Logger.GetRoot().Error("在招商银行中主扫支付获取二维码的应答结果：无返回数据");
                    cmbPayResponse.Errcode = "9";
                    // res is empty in this branch, so Msg always becomes the no-data text.
                    cmbPayResponse.Msg = string.IsNullOrEmpty(res) ? "无返回数据" : res;
                }
                else
                {
                    //反序列化结果
                    cmbPayResponse = ObjectFactory.JsonDeserialize<CmbPayResponse>(res);
                    // The deserialized envelope replaces the local object, so a non-zero Errcode
                    // is returned with the bank's own Msg instead of the success text set at the
                    // top.
                    if (cmbPayResponse.Errcode != "0")
                        return cmbPayResponse;
                    //对data中的msg进行aes解密
                    string data = CmbTradeUti.AesDecrypt(cmbPayResponse.Data, openKey);
                    Logger.GetRoot().Info("招商银行主扫支付中解密得到获取的data：" + data);
                    //反序列化结果
                    CmbResponseData responseData = ObjectFactory.JsonDeserialize<CmbResponseData>(data);
                    // On success the QR content is returned in Msg, not in a field of its own, so
                    // callers read Msg when Errcode is "0". An empty TradeQrcode is turned into an
                    // exception and so into Errcode "9". A null responseData throws on the
                    // property access and ends in the same catch.
                    if (!string.IsNullOrEmpty(responseData.TradeQrcode))
                    {
                        cmbPayResponse.Errcode = "0";
                        cmbPayResponse.Msg = responseData.TradeQrcode;
                    }
                    else
                        throw new Exception("反序列化招商银行主扫支付的DATA数据时出现错误");
                }

            }
            catch (Exception exc)
            {
                Logger.GetRoot().Error("在招商银行主扫支付中获取二维码时出现错误：" + exc);
                // The catch reports every failure in the try as Errcode "9", with the exception
                // text as Msg.
                cmbPayResponse.Errcode = "9";
                cmbPayResponse.Msg = exc.Message;
            }
            return cmbPayResponse;
        }

        /// <summary>
        /// 生成二维码
        /// </summary>
        /// <returns></returns>
        public CmbPayResponse GetQrcode(string pmtTag,string openId, string notifyUrl, string txnOrderId, string txnOrderBody, string txnAmt,string openKey)
        {
            //根据OpenId获取招行列表中的支付方式
            string payList = "";
            // Type "2" asks for the list used for merchant-shown QR codes. If GetPaylist fails it
            // returns "-1", and that value is passed on unchanged as PmtTag.
            payList = GetPaylist(openId, "2", openKey, pmtTag);
            //生成请求实体类
            CmbC2BRequestData cmbC2BRequestData = new CmbC2BRequestData();
            cmbC2BRequestData.PmtTag = payList;
            cmbC2BRequestData.OutNo = txnOrderId;
            cmbC2BRequestData.NotifyRrl = notifyUrl;
            cmbC2BRequestData.OrdName = txnOrderBody;
            // txnAmt is copied as given into both amounts, with no conversion; CmbB2CPay, by
            // contrast, converts a decimal to fen. Callers must pass it already in the form the
            // request entity expects.
            cmbC2BRequestData.OriginalAmoUnt = txnAmt;
            cmbC2BRequestData.TradeAmount = txnAmt;
            // Only OpenId is set. The full overload signs and posts request.TimeStamp as
            // CmbPayRequest initialises it.
            CmbPayRequest request = new CmbPayRequest();
            request.OpenId = openId;
            return GetQrcode(request, cmbC2BRequestData, openKey);
        }

        /// <summary>
        /// 招行扫码支付
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <param name="cmbB2CPayRequestData">招行业务请求实体</param>
        /// <returns>响应实体</returns>
        public CmbPayResponse CmbB2CPay(CmbPayRequest request, CmbB2CPayRequestData cmbB2CPayRequestData, string openKey)
        {
            // Follows GetQrcode step for step, including the signing chain, but encrypts the
            // scanned-code entity.
            string url = CmbTradeUti.CmbPayUrl + "payorder";
            CmbPayResponse cmbPayResponse = new CmbPayResponse();
            cmbPayResponse.Errcode = "0";
            // As in GetQrcode, the response starts as a success and is overwritten on failure.
            cmbPayResponse.Msg = "招商银行被扫支付成功";
            try
            {
                //把招行二维码请求的data数据进行AES加密
                string c2BRequestData = JsonConvert.SerializeObject(cmbB2CPayRequestData);
                Logger.GetRoot().Info(string.Format("在招商银行中被扫支付获取二维码：{0},aes加密之前的data={1}", url, c2BRequestData));
                string c2BRequestAES = CmbTradeUti.AesEncrypt(c2BRequestData, openKey);
                Logger.GetRoot().Info(string.Format("在招商银行中被扫支付获取二维码aes加密后的data={0}", c2BRequestAES));
                if (string.IsNullOrEmpty(c2BRequestAES))
                    throw new Exception("招商银行aes加密失败");
                request.Data = c2BRequestAES;
                //获取签名需要的字符串
                string requestSign = "data=" + request.Data + "&open_id=" + request.OpenId + "&open_key=" + openKey
                        + "&timestamp=" + request.TimeStamp;
                Logger.GetRoot().Info("招商银行被扫支付组装sign数据：" + MaskOpenKey(requestSign, openKey));
                //获取sign数据
                string sign = CmbTradeUti.Md5(CmbTradeUti.Sha1(requestSign).ToLower()).ToLower();
                Logger.GetRoot().Info("招商银行被扫支付的sign数据：" + sign);
                if (string.IsNullOrEmpty(sign))
                    throw new Exception("招商银行被扫支付的sign数据为空");
                request.Sign = sign;

                string param = string.Format("open_id={0}&timestamp={1}&data={2}&sign={3}", request.OpenId, request.TimeStamp, request.Data, request.Sign);
                Logger.GetRoot().Info(string.Format("在招商银行中被扫支付获取二维码：{0},上传的请求参数为={1}", url, param));
                // A null reply returns Errcode "9" directly, as in GetQrcode.
                HttpWebResponse wr = CmbTradeUti.CreatePostHttpResponse(url, param, 10000);
                if (wr == null)
                {
                    cmbPayResponse.Msg = "在招商银行被扫支付时无应答";
                    cmbPayResponse.Errcode = "9";
                    Logger.GetRoot().Error(cmbPayResponse.Msg);
                    return cmbPayResponse;
                }
                string res = HttpHelper.GetResponseString(wr, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在招商银行中被扫支付获取二维码的应答结果：" + (string.IsNullOrEmpty(res) ? "无返回数据" : res));

                if (string.IsNullOrEmpty(res))
                {
                    Logger.GetRoot().Error("在招商银行中被扫支付获取二维码的应答结果：无返回数据");
                    cmbPayResponse.Errcode = "9";
                    cmbPayResponse.Msg = string.IsNullOrEmpty(res) ? "无返回数据" : res;
                }
                else
                {
                    //反序列化结果
                    cmbPayResponse = ObjectFactory.JsonDeserialize<CmbPayResponse>(res);
                    // Success depends only on the envelope's Errcode. On success the returned
                    // object is the bank's envelope, with its own Msg and still-encrypted Data.
                    if (cmbPayResponse.Errcode != "0")
                        return cmbPayResponse;
                    //对data中的msg进行aes解密
                    string data = CmbTradeUti.AesDecrypt(cmbPayResponse.Data, openKey);
                    Logger.GetRoot().Info("招商银行被扫支付中解密得到获取的data：" + data);
                    //反序列化结果
                    CmbResponseData responseData = ObjectFactory.JsonDeserialize<CmbResponseData>(data);
                }

            }
            catch (Exception exc)
            {
                Logger.GetRoot().Error("在招商银行被扫支付中获取二维码时出现错误：" + exc);
                // Any exception in the try, including a failed decryption or deserialization,
                // becomes Errcode "9" with the exception text.
                cmbPayResponse.Errcode = "9";
                cmbPayResponse.Msg = exc.Message;
            }
            return cmbPayResponse;
        }

        /// <summary>
        /// 被扫支付
        /// </summary>
        public CmbPayResponse CmbB2CPay(string pmtTag, string payMerTranNo, decimal amount, string tranContent, string scanCodeText, string notifyUrl, string openKey,string openId)
        {
            //根据OpenId获取招行列表中的支付方式
            string payList = "";
            // Type "3" asks for the list used with a scanning device, matching the payType note on
            // GetPaylist.
            payList = GetPaylist(openId, "3", openKey, pmtTag);
            //生成被扫支付请求实体类
            CmbB2CPayRequestData cmbB2CPayRequestData = new CmbB2CPayRequestData();
            cmbB2CPayRequestData.OutNo = payMerTranNo;
            cmbB2CPayRequestData.PmtTag = payList;
            // Example: amount 12.34 becomes 1234. Convert.ToInt32 on a decimal rounds to the
            // nearest even integer, so 0.125 becomes 12.5 and then 12. A value beyond int range
            // throws OverflowException, and this method has no catch for it.
            cmbB2CPayRequestData.OriginalAmoUnt = Convert.ToInt32(amount*100).ToString();//以分为单位
            cmbB2CPayRequestData.TradeAmount = Convert.ToInt32(amount * 100).ToString();//以分为单位
            // The scanned code text goes into AuthCode; both amount fields carry the same fen
            // value.
            cmbB2CPayRequestData.AuthCode = scanCodeText;
            cmbB2CPayRequestData.NotifyRrl = notifyUrl;
            CmbPayRequest request = new CmbPayRequest();
            request.OpenId = openId;
            return CmbB2CPay(request, cmbB2CPayRequestData, openKey);
        }

        /// <summary>
        /// 招行获取支付方式列表
        /// </summary>
        /// <param name="openId"></param>
        /// <param name="payType">2说明的是主扫列表  3说明的是被扫列表</param>
        /// <returns></returns>
        public string GetPaylist(string openId,string payType,string openKey,string payMagType)
        {
            // Returns the matching pmt_tag, or "-1" on every failure: no reply, an empty body, a
            // non-zero Errcode, no match, or any exception.
            string payList = "";
            string url = CmbTradeUti.CmbPayUrl + "paylist";
            //生成获取支付列表的请求实体类
            CmbPaylistRequestData cmbPaylistRequestData = new CmbPaylistRequestData();
            cmbPaylistRequestData.PmtType = payType;//https://open.cmbchina.com/oqrcode/doc/#134  门店支付方式类型，3扫码枪1扫码枪2收款码
            try
            {
                string cmbPaylistRequestString = JsonConvert.SerializeObject(cmbPaylistRequestData);
                Logger.GetRoot().Info(string.Format("在招商银行中获取门店支付方式：{0},aes加密之前的data={1}", url, cmbPaylistRequestString));
                string cmbPaylistRequestAES = CmbTradeUti.AesEncrypt(cmbPaylistRequestString, openKey);
                Logger.GetRoot().Info(string.Format("在招商银行中获取门店支付方式aes加密后的data={0}", cmbPaylistRequestAES));
                // An encryption failure is thrown into the catch, which turns it into "-1".
                if (string.IsNullOrEmpty(cmbPaylistRequestAES))
                    throw new Exception("招商银行aes加密失败");
                //上传的timeStamp为秒
                string timeStamp = Convert.ToString(DateUtil.GetTimestamp(DateTime.Now));
                //获取签名需要的字符串
                string requestSign = "data=" + cmbPaylistRequestAES + "&open_id=" + openId + "&open_key=" + openKey
                        + "&timestamp=" + timeStamp;
                Logger.GetRoot().Info("招商银行获取门店支付方式组装sign数据：" + MaskOpenKey(requestSign, openKey));
                //获取sign数据
                string sign = CmbTradeUti.Md5(CmbTradeUti.Sha1(requestSign).ToLower()).ToLower();
                Logger.GetRoot().Info("招商银行获取门店支付方式的sign数据：" + sign);
                if (string.IsNullOrEmpty(sign))
                    throw new Exception("招商银行获取门店支付方式的sign数据为空");

                // Here the timestamp comes from the current time, and the one value is used in
                // both the sign and the form, so they always agree.
                string param = string.Format("open_id={0}&timestamp={1}&data={2}&sign={3}", openId, timeStamp, cmbPaylistRequestAES, sign);
                Logger.GetRoot().Info(string.Format("在招商银行中获取门店支付方式：{0},上传的请求参数为={1}", url, param));
                // A null reply returns "-1" at once.
                HttpWebResponse wr = CmbTradeUti.CreatePostHttpResponse(url, param, 10000);
                if (wr == null)
                {
                    payList = "-1";
                    Logger.GetRoot().Error("在招商银行中获取门店支付方式服务器无应答");
                    return payList;
                }
                string res = HttpHelper.GetResponseString(wr, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在招商银行中获取门店支付方式的应答结果：" + (string.IsNullOrEmpty(res) ? "无返回数据" : res));

                if (string.IsNullOrEmpty(res))
                {
                    Logger.GetRoot().Error("在招商银行中获取门店支付方式的应答结果：无返回数据");
                    payList = "-1";
                    return payList;
                }
                //反序列化结果
                CmbPayResponse cmbPayResponse = ObjectFactory.JsonDeserialize<CmbPayResponse>(res);
                // A non-zero Errcode returns "-1" without logging the bank's message.
                if (cmbPayResponse.Errcode != "0")
                {
                    payList = "-1";
                    return payList;
                }
                //对data中的msg进行aes解密
                string data = CmbTradeUti.AesDecrypt(cmbPayResponse.Data, openKey);
                Logger.GetRoot().Info("招商银行获取支付列表得到获取的data：" + data);
                //反序列化结果
                List<CmbPaylistResponseData> cmbPaylistResponseDataList = new List<CmbPaylistResponseData>();
                // The decrypted data is read as a JSON array of payment-method entries.
                cmbPaylistResponseDataList = ObjectFactory.JsonStringToList<CmbPaylistResponseData>(data);
                // Each entry whose pmt_tag contains the requested channel word overwrites payList,
                // so when several match, the last one wins. The test is a case-sensitive substring
                // match. Example: with payMagType "Alipay" and tags "a_Alipay" then "b_Alipay",
                // the result is "b_Alipay". Any payMagType other than Weixin, Alipay or Union
                // matches nothing. A null pmt_tag throws and ends in "-1".
                foreach (var cmbPaylistResponseData in cmbPaylistResponseDataList)
                {
                    if (payMagType != null && payMagType == "Weixin")
                    {
                        if (cmbPaylistResponseData.pmt_tag.Contains("Weixin"))
                        {
                            payList = cmbPaylistResponseData.pmt_tag;
                        }
                    }
                    if (payMagType != null && payMagType == "Alipay")
                    {
                        if (cmbPaylistResponseData.pmt_tag.Contains("Alipay"))
                        {
                            payList = cmbPaylistResponseData.pmt_tag;
                        }
                    }
                    if (payMagType != null && payMagType == "Union")
                    {
                        if (cmbPaylistResponseData.pmt_tag.Contains("Union"))
                        {
                            payList = cmbPaylistResponseData.pmt_tag;
                        }
                    }
                }
                // No match leaves payList empty, which the catch turns into "-1".
                if (string.IsNullOrEmpty(payList))
                    throw new Exception("招商银行支付列表为空");

            }
            catch (Exception exc)
            {
                Logger.GetRoot().Error("在招商银行获取支付列表时出现错误：" + exc);
                // Every exception, including a failed AES decryption or JSON parse, gives "-1"
                // instead of propagating.
                payList = "-1";
            }
            return payList;
        }

        /// <summary>
        /// 支付结果查询
        /// </summary>
        /// <param name="openId"></param>
        /// <param name="orderNo"></param>
        /// <param name="openKey"></param>
        /// <returns></returns>
        public CmbPayQueryResponseData CmbPayQuery(string openId, string orderNo, string openKey)
        {
            string url = CmbTradeUti.CmbPayUrl + "paystatus";
            // The empty object made here is replaced by the decrypted result on success. Every
            // failure returns null instead, so callers must check for null.
            CmbPayQueryResponseData cmbPayQueryResponseData = new CmbPayQueryResponseData();
            try
            {
                //生成支付结果查询实体类
                CmbPayQueryRequesData cmbPayQueryRequesData = new CmbPayQueryRequesData();
                // Only the merchant order number is sent; the bank looks the payment up by OutNo.
                cmbPayQueryRequesData.OutNo = orderNo;
                string cmbPayQueryRequesString = JsonConvert.SerializeObject(cmbPayQueryRequesData);
                Logger.GetRoot().Info(string.Format("在招商银行支付结果查询：{0},aes加密之前的data={1}", url, cmbPayQueryRequesString));
                string cmbPayQueryRequesAES = CmbTradeUti.AesEncrypt(cmbPayQueryRequesString, openKey);
                Logger.GetRoot().Info(string.Format("在招商银行支付结果查询aes加密后的data={0}", cmbPayQueryRequesAES));
                if (string.IsNullOrEmpty(cmbPayQueryRequesAES))
                    throw new Exception("招商银行aes加密失败");
                //上传的timeStamp为秒
                string timeStamp = Convert.ToString(DateUtil.GetTimestamp(DateTime.Now));
                //获取签名需要的字符串
                string requestSign = "data=" + cmbPayQueryRequesAES + "&open_id=" + openId + "&open_key=" + openKey
                        + "&timestamp=" + timeStamp;
                Logger.GetRoot().Info("招商银行支付结果查询组装sign数据：" + MaskOpenKey(requestSign, openKey));
                //获取sign数据
                string sign = CmbTradeUti.Md5(CmbTradeUti.Sha1(requestSign).ToLower()).ToLower();
                Logger.GetRoot().Info("招商银行支付结果查询的sign数据：" + sign);
                if (string.IsNullOrEmpty(sign))
                    throw new Exception("招商银行支付结果查询的sign数据为空");

                string param = string.Format("open_id={0}&timestamp={1}&data={2}&sign={3}", openId, timeStamp, cmbPayQueryRequesAES, sign);
                Logger.GetRoot().Info(string.Format("在招商银行支付结果查询：{0},上传的请求参数为={1}", url, param));
                // A null reply returns null, not an empty result object.
                HttpWebResponse wr = CmbTradeUti.CreatePostHttpResponse(url, param, 10000);
                if (wr == null)
                {
                    Logger.GetRoot().Error("在招商银行查询支付状态中服务器无应答");
                    return null;
                }
                string res = HttpHelper.GetResponseString(wr, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在招商银行支付结果查询的应答结果：" + (string.IsNullOrEmpty(res) ? "无返回数据" : res));

                if (string.IsNullOrEmpty(res))
                {
                    Logger.GetRoot().Error("在招商银行支付结果查询的应答结果：无返回数据");
                    return null;
                }
                //反序列化结果
                CmbPayResponse cmbPayResponse = ObjectFactory.JsonDeserialize<CmbPayResponse>(res);
                // A non-zero Errcode returns null and drops the bank's error text.
                if (cmbPayResponse.Errcode != "0")
                {
                    return null;
                }
                //对data中的msg进行aes解密
                string data = CmbTradeUti.AesDecrypt(cmbPayResponse.Data, openKey);
                Logger.GetRoot().Info("招商银行支付结果查询解密得到获取的data：" + data);
                //反序列化结果
                CmbPayQueryResponseData cmbPayQueryResponseDataIn = ObjectFactory.JsonDeserialize<CmbPayQueryResponseData>(data);
                // A null deserialization result is thrown into the catch, so it also ends as null.
                if (cmbPayQueryResponseDataIn != null)
                {
                    cmbPayQueryResponseData = cmbPayQueryResponseDataIn;
                }
                else
                    throw new Exception("反序列化招商银行支付结果查询的DATA数据时出现错误");

            }
            catch (Exception exc)
            {
                Logger.GetRoot().Error("在招商银行主扫支付查询中出现错误：" + exc);
                // Every exception in the query is logged and returned as null.
                return null;
            }
            return cmbPayQueryResponseData;

        }

        /// <summary>
        /// 支付退款
        /// </summary>
        /// <param name="openId"></param>
        /// <param name="orderNo">原支付单号</param>
        /// <param name="openKey"></param>
        /// <param name="refundOrderNo">退款订单号</param>
        /// <param name="refundAmount">退款金额</param>
        /// <returns></returns>
        public CmbPayReFundResponseData CmbPayReFund(string refundAmount,string openId, string orderNo, string openKey, string refundOrderNo)
        {
            string url = CmbTradeUti.CmbPayUrl + "payrefund";
            // Starts as null, so every early exit and the catch return null unless a decrypted
            // result is assigned.
            CmbPayReFundResponseData cmbPayReFundResponseData = null;
            try
            {
                //生成支付退款实体类
                CmbPayReFundRequestData cmbPayReFundRequestData = new CmbPayReFundRequestData();
                cmbPayReFundRequestData.OutNo = orderNo;
                cmbPayReFundRequestData.RefundOutNo = refundOrderNo;
                // refundAmount is sent as given, with no conversion, unlike the decimal amount in
                // CmbB2CPay.
                cmbPayReFundRequestData.RefundAmount = refundAmount;//以分为单位
                //商户级操作员口令
                cmbPayReFundRequestData.ShopPass = "SHOP_PASS_PLACEHOLDER";
                string cmbPayReFundRequestString = JsonConvert.SerializeObject(cmbPayReFundRequestData);
                // MaskOpenKey is reused to replace the ShopPass value with *** in the logged JSON.
                // The cipher text is built from the unmasked JSON.
                Logger.GetRoot().Info(string.Format("在招商银行支付退款：{0},aes加密之前的data={1}", url, MaskOpenKey(cmbPayReFundRequestString, cmbPayReFundRequestData.ShopPass)));
                string cmbPayReFundRequestAES = CmbTradeUti.AesEncrypt(cmbPayReFundRequestString, openKey);
                Logger.GetRoot().Info(string.Format("在招商银行支付退款aes加密后的data={0}", cmbPayReFundRequestAES));
                if (string.IsNullOrEmpty(cmbPayReFundRequestAES))
                    throw new Exception("招商银行aes加密失败");
                //上传的timeStamp为秒
                string timeStamp = Convert.ToString(DateUtil.GetTimestamp(DateTime.Now));
                //获取签名需要的字符串
                string requestSign = "data=" + cmbPayReFundRequestAES + "&open_id=" + openId + "&open_key=" + openKey
                        + "&timestamp=" + timeStamp;
                Logger.GetRoot().Info("招商银行支付退款组装sign数据：" + MaskOpenKey(requestSign, openKey));
                //获取sign数据
                string sign = CmbTradeUti.Md5(CmbTradeUti.Sha1(requestSign).ToLower()).ToLower();
                Logger.GetRoot().Info("招商银行支付退款的sign数据：" + sign);
                if (string.IsNullOrEmpty(sign))
                    throw new Exception("招商银行支付退款的sign数据为空");

                string param = string.Format("open_id={0}&timestamp={1}&data={2}&sign={3}", openId, timeStamp, cmbPayReFundRequestAES, sign);
                Logger.GetRoot().Info(string.Format("在招商银行支付退款：{0},上传的请求参数为={1}", url, param));
                HttpWebResponse wr = CmbTradeUti.CreatePostHttpResponse(url, param, 10000);
                // A null reply returns null.
                if (wr == null)
                {
                    Logger.GetRoot().Error("在招商银行支付退款中服务器无应答");
                    return null;
                }
                string res = HttpHelper.GetResponseString(wr, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在招商银行支付退款的应答结果：" + (string.IsNullOrEmpty(res) ? "无返回数据" : res));

                if (string.IsNullOrEmpty(res))
                {
                    Logger.GetRoot().Error("在招商银行支付退款的应答结果：无返回数据");
                    return null;
                }
                //反序列化结果
                CmbPayResponse cmbPayResponse = ObjectFactory.JsonDeserialize<CmbPayResponse>(res);
                // A non-zero Errcode returns null; the bank's Msg is only in the log of the raw
                // reply above.
                if (cmbPayResponse.Errcode != "0")
                {
                    return null;
                }
                //对data中的msg进行aes解密
                string data = CmbTradeUti.AesDecrypt(cmbPayResponse.Data, openKey);
                Logger.GetRoot().Info("招商银行支付退款解密得到获取的data：" + data);
                //反序列化结果
                cmbPayReFundResponseData = ObjectFactory.JsonDeserialize<CmbPayReFundResponseData>(data);
                // A null result is turned into an exception so that the catch logs it.
                if (cmbPayReFundResponseData == null)
                    throw new Exception("反序列化招商银行支付退款的DATA数据时出现错误");
            }
            catch (Exception exc)
            {
                Logger.GetRoot().Error("在招商银行支付退款中出现错误：" + exc);
                // Exceptions in the try arise only before cmbPayReFundResponseData holds a
                // non-null value, so this returns null.
                return cmbPayReFundResponseData;
            }
            return cmbPayReFundResponseData;

        }
        //=====================================================private method============================================================

        /// <summary>
        /// 日志中隐藏open_key
        /// </summary>
        private static string MaskOpenKey(string requestSign, string openKey)
        {
            // Null or empty input is returned unchanged. This also avoids String.Replace throwing
            // on an empty oldValue.
            if (string.IsNullOrEmpty(requestSign) || string.IsNullOrEmpty(openKey))
                return requestSign;
            // Every occurrence is replaced. Example: "data=x&open_key=K1&timestamp=5" with key
            // "K1" becomes "data=x&open_key=***&timestamp=5". A short key can also mask matching
            // text inside data.
            return requestSign.Replace(openKey, "***");
        }

        /// <summary>
        /// 错误码
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        private string GetResponseMsg(string errorCode)
        {
            // Maps the bank's error code text to a message. Any code not listed, null included,
            // falls through the switch and yields 未知.
            string result = "未知";
            switch (errorCode)
            {
                case "3002":
                    result = "门店不存在";
                    break;
                case "5":
                    result = "验证签名错误";
                    break;
                case "8":
                    result = "token 不能为空";
                    break;
                case "8001":
                    result = "订单号不能为空";
                    break;
                case "8002":
                    result = "订单不存在";
                    break;
                case "8003":
                    result = "订单名称不能为空";
                    break;
                case "8004":
                    result = "付款方式不能为空";
                    break;
                case "8005":
                    result = "订单号已经存在，请勿重复提交";
                    break;
                case "8006":
                    result = "收款金额有误";
                    break;
                case "8007":
                    result = "付款方式未开通";
                    break;
                case "8008":
                    result = "创建订单失败";
                    break;
                case "8009":
                    result = "交易号不能为空";
                    break;
                case "8010":
                    result = "银行卡号不能为空";
                    break;
                case "8011":
                    // The message for 8011 says the bank's own msg holds the payment channel's
                    // original failure reason.
                    result = "支付失败（msg 返回支付通道原始失败原 因，如条码格式不对）";
                    break;
            }
            return result;
        }
    }
}
