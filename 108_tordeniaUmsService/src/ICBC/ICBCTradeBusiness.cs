/*
 * Sends WeChat QR-code transactions to ICBC's open API: generating a code for the customer to
 * scan, charging a scanned customer code, querying payment status, refunding, and querying a
 * refund. Every core method takes the same path. It places the serialized request as biz_content
 * in a dictionary of common parameters, builds the ordered sign string from the endpoint path and
 * that dictionary, signs it with RSA-SHA256 using the private key, and adds the signature. It then
 * POSTs the form and deserializes the JSON reply. No state is kept between calls. Each core method
 * has a string-argument overload that only fills a request object and delegates to it. Every
 * method returns null when there is no response, the body is empty, or any exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.Util;
using Newtonsoft.Json;

namespace tordenia.UmsService.ICBC
{
    /// <summary>
    /// 实现工行的微信扫码交易业务
    /// </summary>
    [DataContract]
    public class ICBCTradeBusiness : ICBCTradeService
    {
        /// <summary>
        /// 工行二维码生成接口，仅支持微信交易
        /// </summary>
        public ICBCC2BPayResponse C2B(ICBCC2BPayRequest request, string privateKey, string icbcAppid)
        {
            // Is only a placeholder. Every exit either replaces it with the deserialized reply or
            // returns null, so callers never receive this empty object.
            ICBCC2BPayResponse rtnObject = new ICBCC2BPayResponse();

            // Appends the endpoint to the configured base URL. The whole local path of the
            // resulting URL, not just this suffix, enters the sign string below.
            string url = ICBCTradeUti.IcbcPayUrl + "/api/cardbusiness/qrcode/qrgenerate/V1";
            try
            {
                Dictionary<string, string> para = new Dictionary<string, string>();
                para.Add("app_id", icbcAppid);
                // Creates a fresh message ID for each call: the GUID's 32 hex digits without
                // hyphens. For example, 1b4e28ba-2fa1-11d2-883f-0016d3cca427 becomes
                // 1b4e28ba2fa111d2883f0016d3cca427.
                para.Add("msg_id", Guid.NewGuid().ToString().Replace("-", ""));
                para.Add("format", "json");
                para.Add("charset", "UTF-8");
                para.Add("sign_type", "RSA2");
                // Uses local server time in yyyy-MM-dd HH:mm:ss form, a 19-character value with a
                // space between the date and the time.
                para.Add("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // The whole business request travels as one JSON string inside the form. Its field
                // names therefore come from how JsonConvert serializes the request class.
                para.Add("biz_content", JsonConvert.SerializeObject(request));
                string UnSignStr = ICBCTradeUti.BuildOrderedSignStr(new System.Uri(url).LocalPath, para);
                string sign = ICBCTradeUti.signWithRSASHA256(UnSignStr, privateKey, "UTF-8");
                Logger.GetRoot().Info(string.Format("在工商银行二维码生成接口,加密前数据：{0}，加密后的数据：{1}", UnSignStr, sign));
                // Added only after signing, so the signature is never part of the text it signs.
                // Moving this line above the sign step would change the signed string.
                para.Add("sign", sign);
                // Turns the dictionary, which now includes sign, into the body string sent with
                // the form-urlencoded content type.
                string RequestParams = ICBCTradeUti.GetData(para);
                Logger.GetRoot().Info(string.Format("在工商银行二维码生成接口Url：{0},上传的请求参数为:{1}", url, RequestParams));
                // Passes 10000 as the timeout argument, a UTF-8 body encoding, and null for three
                // optional helper arguments.
                System.Net.HttpWebResponse retHttp = HttpHelper.CreatePostHttpResponse(url, RequestParams, 10000, null, null, null, "application/x-www-form-urlencoded", System.Text.Encoding.UTF8);
                // Reports a missing HTTP reply as null, the same value used for every other
                // failure. Callers therefore cannot tell the causes apart from the return value;
                // only the log distinguishes them.
                if (retHttp == null)
                {
                    Logger.GetRoot().Error("在工商银行二维码生成接口无应答");
                    return null;
                }
                string responseContent = HttpHelper.GetResponseString(retHttp, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在工商银行二维码生成接口的应答结果：" + (string.IsNullOrEmpty(responseContent) ? "无返回数据" : responseContent));
                if (string.IsNullOrEmpty(responseContent))
                {
                    Logger.GetRoot().Error("在工商银行二维码生成接口的应答结果：无返回数据");
                    return null;
                }
                // A business-level failure reported inside valid JSON still yields a non-null
                // object, so callers must inspect its fields to learn the outcome.
                rtnObject = ObjectFactory.JsonDeserialize<ICBCC2BPayResponse>(responseContent);

            }
            catch (Exception ex)
            {
                // Catches any exception, whether from signing with an unusable key, from the
                // network, or from malformed JSON. Each one is logged and turned into null.
                Logger.GetRoot().Error("在工商银行二维码生成接口时出现错误：" + ex);
                return null;
            }
            return rtnObject;
        }

        /// <summary>
        /// 工行二维码生成接口，仅支持微信交易
        /// </summary>
        public ICBCC2BPayResponse C2B(string icbcAppid, string merId, string outTradeNo, string orderAmt, string tradeDate, string tradeTime, string attach, string notifyUrl, string privateKey, string publicKey)
        {
            // Copies only the order fields into the request. The remaining request members keep
            // their defaults.
            ICBCC2BPayRequest request = new ICBCC2BPayRequest()
            {
                Attach = attach,
                MerId = merId,
                NotifyUrl = notifyUrl,
                OrderAmt = orderAmt,
                OutTradeNo = outTradeNo,
                TradeDate = tradeDate,
                TradeTime = tradeTime
            };
            // The core overload takes the private key before the app ID, which is the reverse of
            // this method's parameter order.
            return C2B(request, privateKey, icbcAppid);
        }

        /// <summary>
        /// 二维码被扫支付时的请求
        /// </summary>
        public ICBCB2CPayResponse B2C(ICBCB2CPayRequest request, string privateKey, string appid)
        {
            // Follows the same signing and posting steps as C2B, against the scanned-pay endpoint.
            // The customer's code travels as QrCode inside biz_content.
            string url = ICBCTradeUti.IcbcPayUrl + "/api/mybank/pay/qrcode/scanned/pay/V2";

            // Is never read before assignment, because every path either assigns it from the reply
            // or returns null.
            ICBCB2CPayResponse rtnObject;

            try
            {
                Dictionary<string, string> para = new Dictionary<string, string>();
                para.Add("app_id", appid);
                para.Add("msg_id", Guid.NewGuid().ToString().Replace("-", ""));
                para.Add("format", "json");
                para.Add("charset", "UTF-8");
                para.Add("sign_type", "RSA2");
                para.Add("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                para.Add("biz_content", JsonConvert.SerializeObject(request));

                string UnSignStr = ICBCTradeUti.BuildOrderedSignStr(new System.Uri(url).LocalPath, para);
                string sign = ICBCTradeUti.signWithRSASHA256(UnSignStr, privateKey, "UTF-8");
                Logger.GetRoot().Info(string.Format("在工商银行二维码被扫支付接口,加密前数据：{0}，加密后的数据：{1}", UnSignStr, sign));
                para.Add("sign", sign);
                string RequestParams = ICBCTradeUti.GetData(para);
                Logger.GetRoot().Info(string.Format("在工商银行二维码被扫支付接口Url：{0},上传的请求参数为={1}", url, RequestParams));

                System.Net.HttpWebResponse retHttp = HttpHelper.CreatePostHttpResponse(url, RequestParams, 10000, null, null, null, "application/x-www-form-urlencoded", System.Text.Encoding.UTF8);
                if (retHttp == null)
                {
                    Logger.GetRoot().Error("在工商银行二维码被扫支付接口无应答");
                    return null;
                }
                string responseContent = HttpHelper.GetResponseString(retHttp, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在工商银行二维码被扫支付接口的应答结果：" + (string.IsNullOrEmpty(responseContent) ? "无返回数据" : responseContent));
                if (string.IsNullOrEmpty(responseContent))
                {
                    Logger.GetRoot().Error("在工商银行二维码被扫支付接口的应答结果：无返回数据");
                    return null;
                }
                rtnObject = ObjectFactory.JsonDeserialize<ICBCB2CPayResponse>(responseContent);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在工商银行二维码被扫支付接口时出现错误：" + ex);
                return null;
            }
            return rtnObject;
        }

        /// <summary>
        /// 二维码被扫支付时的请求
        /// </summary>
        public ICBCB2CPayResponse B2C(string merId, string qrCode, string outTradeNo, string tradeDate, string tradeTime, string orderAmt, string appid,  string privateKey)
        {
            // Sets only the six order fields. Attach and NotifyUrl are not filled on this path.
            ICBCB2CPayRequest request = new ICBCB2CPayRequest()
            {
                MerId = merId,
                QrCode = qrCode,
                OutTradeNo = outTradeNo,
                TradeDate = tradeDate,
                TradeTime = tradeTime,
                OrderAmt = orderAmt
            };
            return B2C(request, privateKey, appid);
        }

        /// <summary>
        /// 二维码支付状态查询接口
        /// </summary>
        public ICBCPaystatusQueryResponse Query(string merid, string outTradeNo, string tradeDate, string icbcAppid, string privateKey)
        {
            // Identifies the order by merchant ID, merchant order number and trade date only.
            ICBCPaystatusQueryRequest request = new ICBCPaystatusQueryRequest()
            {
                MerId = merid,
                OutTradeNo = outTradeNo,
                TradeDate = tradeDate
            };
            return Query(request, privateKey, icbcAppid);
        }

        /// <summary>
        /// 二维码支付状态查询接口
        /// </summary>
        public ICBCPaystatusQueryResponse Query(ICBCPaystatusQueryRequest request, string privateKey, string appid)
        {
            // Uses the paystatus endpoint. Otherwise it runs the same cycle as the other core
            // methods and returns null on every failure.
            string url = ICBCTradeUti.IcbcPayUrl + "/api/mybank/pay/qrcode/scanned/paystatus/V4";

            ICBCPaystatusQueryResponse rtnObject = new ICBCPaystatusQueryResponse();

            try
            {
                Dictionary<string, string> para = new Dictionary<string, string>();
                para.Add("app_id", appid);
                para.Add("msg_id", Guid.NewGuid().ToString().Replace("-", ""));
                para.Add("format", "json");
                para.Add("charset", "UTF-8");
                para.Add("sign_type", "RSA2");
                para.Add("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                para.Add("biz_content", JsonConvert.SerializeObject(request));

                string UnSignStr = ICBCTradeUti.BuildOrderedSignStr(new System.Uri(url).LocalPath, para);
                string sign = ICBCTradeUti.signWithRSASHA256(UnSignStr, privateKey, "UTF-8");

                Logger.GetRoot().Info(string.Format("在工商银行二维码支付状态查询接口,加密前数据：{0}，加密后的数据：{1}", UnSignStr, sign));
                para.Add("sign", sign);
                string RequestParams = ICBCTradeUti.GetData(para);
                Logger.GetRoot().Info(string.Format("在工商银行二维码支付状态查询接口Url：{0},上传的请求参数为={1}", url, RequestParams));


                System.Net.HttpWebResponse retHttp = HttpHelper.CreatePostHttpResponse(url, RequestParams, 10000, null, null, null, "application/x-www-form-urlencoded", System.Text.Encoding.UTF8);
                if (retHttp == null)
                {
                    Logger.GetRoot().Error("在工商银行二维码支付状态查询接口无应答");
                    return null;
                }

                string responseContent = HttpHelper.GetResponseString(retHttp, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在工商银行二维码支付状态查询接口的应答结果：" + (string.IsNullOrEmpty(responseContent) ? "无返回数据" : responseContent));
                if (string.IsNullOrEmpty(responseContent))
                {
                    Logger.GetRoot().Error("在工商银行二维码支付状态查询接口的应答结果：无返回数据");
                    return null;
                }
                rtnObject = ObjectFactory.JsonDeserialize<ICBCPaystatusQueryResponse>(responseContent);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在工商银行二维码支付状态查询接口时出现错误：" + ex);
                return null;
            }
            return rtnObject;
        }

        /// <summary>
        /// 二维码支付退货接口
        /// </summary>
        public ICBCRefundResponse Refund(ICBCRefundRequest request, string privateKey, string appid)
        {
            string url = ICBCTradeUti.IcbcPayUrl + "/api/mybank/pay/qrcode/scanned/return/V2";
            // Is replaced by the deserialized reply on success; every failure returns null
            // instead.
            ICBCRefundResponse rtnObject = new ICBCRefundResponse();

            try
            {
                Dictionary<string, string> para = new Dictionary<string, string>();
                para.Add("app_id", appid);
                para.Add("msg_id", Guid.NewGuid().ToString().Replace("-", ""));
                para.Add("format", "json");
                para.Add("charset", "UTF-8");
                para.Add("sign_type", "RSA2");
                para.Add("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                para.Add("biz_content", JsonConvert.SerializeObject(request));
                string UnSignStr = ICBCTradeUti.BuildOrderedSignStr(new System.Uri(url).LocalPath, para);
                string sign = ICBCTradeUti.signWithRSASHA256(UnSignStr, privateKey, "UTF-8");
                Logger.GetRoot().Info(string.Format("在工商银行二维码支付退货接口,加密前数据：{0}，加密后的数据：{1}", UnSignStr, sign));

                para.Add("sign", sign);
                string RequestParams = ICBCTradeUti.GetData(para);
                Logger.GetRoot().Info(string.Format("在工商银行二维码支付退货接口Url：{0},上传的请求参数为={1}", url, RequestParams));

                System.Net.HttpWebResponse retHttp = HttpHelper.CreatePostHttpResponse(url, RequestParams, 10000, null, null, null, "application/x-www-form-urlencoded", System.Text.Encoding.UTF8);
                if (retHttp == null)
                {
                    Logger.GetRoot().Error("在工商银行二维码支付退货接口无应答");
                    return null;
                }

                string responseContent = HttpHelper.GetResponseString(retHttp, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在工商银行二维码支付退货接口的应答结果：" + (string.IsNullOrEmpty(responseContent) ? "无返回数据" : responseContent));
                if (string.IsNullOrEmpty(responseContent))
                {
                    Logger.GetRoot().Error("在工商银行二维码支付退货接口的应答结果：无返回数据");
                    return null;
                }
                rtnObject = ObjectFactory.JsonDeserialize<ICBCRefundResponse>(responseContent);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在工商银行二维码支付退货接口时出现错误：" + ex);
                return null;
            }
            return rtnObject;
        }

        /// <summary>
        /// 二维码支付退货接口
        /// </summary>
        public ICBCRefundResponse Refund(string merId, string outTradeNo, string rejectNo, string rejectAmt, string operId, string icbcAppid, string privateKey)
        {
            // Passes RejectAmt through as a string. Nothing here compares it with the original
            // order amount, and the same RejectNo is what RefundQuery later sends.
            ICBCRefundRequest request = new ICBCRefundRequest()
            {
                MerId = merId,
                OutTradeNo = outTradeNo,
                RejectNo = rejectNo,
                RejectAmt = rejectAmt,
                OperId = operId,
            };
            return Refund(request, privateKey, icbcAppid);
        }

        /// <summary>
        /// 二维码支付退货查询接口
        /// </summary>
        public ICBCRefundQueryResponse RefundQuery(ICBCRefundQueryRequest request, string privateKey, string appid)
        {
            // Uses the returnstatus endpoint with the same common parameters and signing steps as
            // Refund.
            string url = ICBCTradeUti.IcbcPayUrl + "/api/mybank/pay/qrcode/scanned/returnstatus/V2";

            ICBCRefundQueryResponse rtnObject = new ICBCRefundQueryResponse();

            try
            {
                Dictionary<string, string> para = new Dictionary<string, string>();
                para.Add("app_id", appid);
                para.Add("msg_id", Guid.NewGuid().ToString().Replace("-", ""));
                para.Add("format", "json");
                para.Add("charset", "UTF-8");
                para.Add("sign_type", "RSA2");
                para.Add("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                para.Add("biz_content", JsonConvert.SerializeObject(request));
                string UnSignStr = ICBCTradeUti.BuildOrderedSignStr(new System.Uri(url).LocalPath, para);
                string sign = ICBCTradeUti.signWithRSASHA256(UnSignStr, privateKey, "UTF-8");
                Logger.GetRoot().Info(string.Format("在工商银行二维码退货查询接口,加密前数据：{0}，加密后的数据：{1}", UnSignStr, sign));

                para.Add("sign", sign);
                string RequestParams = ICBCTradeUti.GetData(para);
                Logger.GetRoot().Info(string.Format("在工商银行二维码退货查询接口Url：{0},上传的请求参数为={1}", url, RequestParams));

                System.Net.HttpWebResponse retHttp = HttpHelper.CreatePostHttpResponse(url, RequestParams, 10000, null, null, null, "application/x-www-form-urlencoded", System.Text.Encoding.UTF8);
                if (retHttp == null)
                {
                    Logger.GetRoot().Error("在工商银行二维码退货查询接口无应答");
                    return null;
                }

                string responseContent = HttpHelper.GetResponseString(retHttp, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在工商银行二维码退货查询接口的应答结果：" + (string.IsNullOrEmpty(responseContent) ? "无返回数据" : responseContent));
                if (string.IsNullOrEmpty(responseContent))
                {
                    Logger.GetRoot().Error("在工商银行二维码退货查询接口的应答结果：无返回数据");
                    return null;
                }
                rtnObject = ObjectFactory.JsonDeserialize<ICBCRefundQueryResponse>(responseContent);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在工商银行二维码退货查询接口时出现错误：" + ex);
                return null;
            }
            return rtnObject;
        }

        /// <summary>
        /// 二维码支付退货查询接口
        /// </summary>
        public ICBCRefundQueryResponse RefundQuery(string merId, string outTradeNo, string rejectNo, string privateKey, string icbcAppid)
        {
            // Finds the refund by merchant ID, order number and RejectNo, the same three values
            // Refund sent. Unlike Refund's overload, this method's own parameters already list the
            // private key before the app ID.
            ICBCRefundQueryRequest request = new ICBCRefundQueryRequest()
            {
                MerId = merId,
                OutTradeNo = outTradeNo,
                RejectNo = rejectNo,
            };
            return RefundQuery(request, privateKey, icbcAppid);
        }

    }
}
