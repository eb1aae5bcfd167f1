/*
 * Sends pay, scan-pay, refund and query requests to the AllinPay gateway and maps each reply onto
 * a typed response object. The four methods that take a request object follow one path.
 * AllinPayTradeUtil.BuildBasicParam starts a parameter map, the method adds its own fields and
 * signtype, and SignParam signs the map with the local private key. The signature is added as
 * sign, GetData turns the map into a form body, and HttpHelper posts it. The reply JSON is read
 * into a string dictionary, its retcode is checked and ValidSign checks the gateway's signature;
 * only then is the whole reply deserialized, and any failure comes back as Retcode FAIL with the
 * message in Retmsg. The overloads taking loose arguments fill a request object and delegate, so
 * all calls share one signing and error path.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization;
using tordenia.Util;
using Newtonsoft.Json;
using System.Text;

namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// None of the methods shown read or write instance state; keys and merchant ids are passed in
    /// on every call, so one instance can serve different merchants.
    /// </summary>
    [DataContract]
    public class AllinPayBusiness : AllinPayService
    {
        /// <summary>
        /// 客户端C2B
        /// 统一下单接口
        /// </summary>
        /// <param name="request">请求体</param>
        /// <param name="privateRsaKey">本系统私钥</param>
        /// <param name="paySysPublicKey">支付系统公钥</param>
        /// <returns></returns>
        public AllinPayUnitorderPayResponse AllinPayC2B(AllinPayUnitorderPayRequest request, string privateRsaKey, string paySysPublicKey)
        {
            // The address is read through the configuration-backed property on each call, so it is
            // the configured base plus /unitorder/pay.
            var postUrl = AllinPayTradeUtil.AllinUnitorderPayUrl;
            // Starts as SUCCESS, but every path below either replaces this object with the
            // deserialized reply or sets Retcode to FAIL, so callers must read Retcode rather than
            // rely on these initial values.
            AllinPayUnitorderPayResponse response = new AllinPayUnitorderPayResponse()
            {
                Retcode = "SUCCESS",
                Retmsg = "通联支付统一支付成功"
            };
            try
            {
                // The basic map already holds cusid, appid, version and randomstr; Dictionary.Add
                // throws ArgumentException on a duplicate key, so none of those may be added again
                // here.
                Dictionary<string, string> map = AllinPayTradeUtil.BuildBasicParam(request.Cusid, request.Appid, request.Version);
                // The amount is an integer count of fen sent as its decimal text, e.g. 12.34 yuan
                // arrives as 1234 and is sent as trxamt=1234.
                map.Add("trxamt", request.Trxamt.ToString());
                map.Add("reqsn", request.Reqsn);
                map.Add("paytype", request.Paytype);
                map.Add("body", request.Body);
                // Optional fields may be null: BuildParamStr leaves a null or empty value out of
                // the signed string, while GetData still writes it as an empty key= pair.
                map.Add("remark", request.Remark);
                map.Add("acct", request.Acct);
                map.Add("notify_url", request.Notifyurl);
                map.Add("limit_pay", request.Limitpay);
                // signtype has to be in the map before SignParam runs because it is one of the
                // signed fields.
                map.Add("signtype", "RSA");
                // The signature covers the key-sorted, non-empty pairs and comes back Base64 and
                // already URL-encoded, since GetData writes values without encoding them.
                string sign = AllinPayTradeUtil.SignParam(map, privateRsaKey);
                // sign is added only after signing, so it is never part of the string it signs.
                map.Add("sign", sign);

                string data = AllinPayTradeUtil.GetData(map);
                if (string.IsNullOrWhiteSpace(data))
                {
                    // Exceptions thrown anywhere in this try block land in the catch below and
                    // become a FAIL response carrying this message.
                    throw new Exception("组装通联支付统一支付请求参数时出现错误");
                }
                Logger.GetRoot().Info(string.Format("在通联支付统一支付中获取二维码 URL：{0}"
                    + ",签名后数据={1},请求参数：{2}", postUrl, sign, data));
                // Posted as application/x-www-form-urlencoded in UTF-8 with the unitorder timeout
                // in milliseconds, 5000 when the setting is missing or not a whole number.
                HttpWebResponse webResponse = HttpHelper.CreatePostHttpResponse(postUrl, data,
                    AllinPayTradeUtil.AllinUnitorderPayTimeOut, null, null, null, 
                    "application/x-www-form-urlencoded", Encoding.UTF8);
                // A missing HTTP response is returned directly instead of thrown, so it is logged
                // once here and never reaches the catch block.
                if (webResponse == null)
                {
                    response.Retmsg = "在通联支付统一支付获取二维码时无应答";
                    response.Retcode = "FAIL";
                    Logger.GetRoot().Error(response.Retmsg);
                    return response;
                }
                string responseValue = HttpHelper.GetResponseString(webResponse, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在在通联支付统一支付获取二维码的应答结果："
                       + (String.IsNullOrEmpty(responseValue) ? "无返回数据" : responseValue));
                // An empty or whitespace body becomes a FAIL through the catch; the log line above
                // has already recorded what was received.
                if (string.IsNullOrWhiteSpace(responseValue))
                {
                    throw new Exception("通联支付统一支付获取二维码的应答结果无返回数据");
                }

                // The reply is read as flat string pairs so the signature can be checked over
                // exactly the fields received; a reply without retcode throws
                // KeyNotFoundException, which the catch turns into FAIL.
                Dictionary<string, string> resMap = (Dictionary<string, string>)JsonConvert.DeserializeObject(responseValue, typeof(Dictionary<string, string>));
                if ("SUCCESS".Equals(resMap["retcode"]))
                {
                    //验证签名
                    bool bFlag = AllinPayTradeUtil.ValidSign(resMap, paySysPublicKey);
                    if (bFlag)
                    {
                        // Only after the signature checks out is the raw JSON deserialized into
                        // the typed response, replacing the default object wholesale, including
                        // the gateway's own Retcode and Retmsg.
                        response = ObjectFactory.JsonDeserialize<AllinPayUnitorderPayResponse>(responseValue);
                    }
                    else
                        throw new Exception("通联支付统一支付获取二维码验签失败");
                }
                else
                {
                    //获取预支付交易会话标识失败 
                    throw new Exception(resMap["retmsg"]);
                }
            }
            catch (Exception excp)
            {
                // Only the exception message is logged and returned to the caller; the stack trace
                // is not kept.
                Logger.GetRoot().Error(string.Format("在通联支付统一支付获取二维码时出现错误。数据={0}", excp.Message));
                response.Retcode = "FAIL";
                response.Retmsg = excp.Message;
            }

            return response;
        }

        /// <summary>
        /// 客户端C2B
        /// 统一下单接口
        /// </summary>
        /// <param name="cusid">客户号</param>
        /// <param name="appid">应用号</param>
        /// <param name="trxamt">交易金额，单位为分</param>
        /// <param name="reqsn">商户订单号（唯一）</param>
        /// <param name="paytype">支付方式,此订单可使用的某种方式，查考建行支付指南PC扫码固定填“W02”; 微信H5支付固定为“T01”; 支付宝可填“Z01”</param>
        /// <param name="body">商品描述</param>
        /// <param name="notifyUrl">通知URL，用户支付结果主动通知商户服务器</param>
        /// <param name="privateRsaKey">本系统私钥</param>
        /// <param name="paySysPublicKey">支付系统公钥</param>
        /// <returns></returns>
        public AllinPayUnitorderPayResponse AllinPayC2B(string cusid, string appid, long trxamt, string reqsn,
            string paytype, string body, string notifyUrl, string privateRsaKey, string paySysPublicKey)
        {
            // Remark, Acct, Limitpay and Version are not set here and keep whatever defaults the
            // request type gives them, which the request method then sends as they are.
            AllinPayUnitorderPayRequest request = new AllinPayUnitorderPayRequest()
            {
                Cusid = cusid,
                Appid = appid,
                Trxamt = trxamt,
                Reqsn = reqsn,
                Paytype = paytype,
                Body = body,
                Notifyurl = notifyUrl
            };
            return AllinPayC2B(request, privateRsaKey, paySysPublicKey);
        }

        /// <summary>
        /// 扫码支付接口
        /// </summary>
        /// <param name="request">请求体</param>
        /// <param name="privateRsaKey">本系统私钥</param>
        /// <param name="paySysPublicKey">支付系统公钥</param>
        /// <returns></returns>
        public AllinPayScanqrpayResponse AllinPayB2C(AllinPayScanqrpayRequest request, string privateRsaKey, string paySysPublicKey)
        {
            // Same flow as AllinPayC2B, posted to the configured base plus /unitorder/scanqrpay,
            // with authcode and terminfo sent in place of paytype, acct and notify_url.
            var postUrl = AllinPayTradeUtil.AllinScanqrpayPayUrl;
            AllinPayScanqrpayResponse response = new AllinPayScanqrpayResponse()
            {
                Retcode = "SUCCESS",
                Retmsg = "通联支付统一扫码成功"
            };
            try
            {
                Dictionary<string, string> map = AllinPayTradeUtil.BuildBasicParam(request.Cusid, request.Appid, request.Version);
                map.Add("trxamt", request.Trxamt.ToString());
                map.Add("reqsn", request.Reqsn);
                map.Add("body", request.Body);
                map.Add("remark", request.Remark);
                map.Add("authcode", request.Authcode);
                map.Add("limit_pay", request.Limitpay);
                map.Add("signtype", "RSA");
                // terminfo is added after signtype, but BuildParamStr sorts by key, so insertion
                // order changes only the order of fields in the form body, not the signature.
                map.Add("terminfo", request.Terminfo);
                string sign = AllinPayTradeUtil.SignParam(map, privateRsaKey);
                map.Add("sign", sign);

                string data = AllinPayTradeUtil.GetData(map);
                if (string.IsNullOrWhiteSpace(data))
                {
                    throw new Exception("组装通联支付统一扫码请求参数时出现错误");
                }
                Logger.GetRoot().Info(string.Format("在通联支付统一扫码 URL：{0}" 
                    +",签名后数据={1},请求参数：{2}", postUrl,sign, data));
                // Uses the scanqrpay timeout, read from allinpay.unitorder.scanqrpay.timeout and
                // given in milliseconds.
                HttpWebResponse webResponse = HttpHelper.CreatePostHttpResponse(postUrl, data,
                    AllinPayTradeUtil.AllinScanqrpayPayTimeOut, null,null,null,
                    "application/x-www-form-urlencoded", Encoding.UTF8);
                // As in AllinPayC2B, a missing HTTP response is returned as FAIL without passing
                // through the catch.
                if (webResponse == null)
                {
                    response.Retmsg = "在通联支付扫码支付时无应答";
                    response.Retcode = "FAIL";
                    Logger.GetRoot().Error(response.Retmsg);
                    return response;
                }
                string responseValue = HttpHelper.GetResponseString(webResponse, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在在通联支付统一扫码的应答结果："
                        + (String.IsNullOrEmpty(responseValue) ? "无返回数据" : responseValue));
                if (string.IsNullOrWhiteSpace(responseValue))
                {
                    throw new Exception("通联支付统一扫码的应答结果无返回数据");
                }

                Dictionary<string, string> resMap = (Dictionary<string, string>)JsonConvert.DeserializeObject(responseValue, typeof(Dictionary<string, string>));
                // Any retcode other than SUCCESS is thrown with the gateway's retmsg as the
                // message, and the catch then returns it as a FAIL.
                if ("SUCCESS".Equals(resMap["retcode"]))
                {
                    //验证签名
                    bool bFlag = AllinPayTradeUtil.ValidSign(resMap, paySysPublicKey);
                    if (bFlag)
                    {
                        // The typed scan-pay response replaces the default object only after
                        // ValidSign returns true.
                        response = ObjectFactory.JsonDeserialize<AllinPayScanqrpayResponse>(responseValue);
                    }
                    else
                        throw new Exception("通联支付统一扫码验签失败");


                }
                else
                {
                    //获取预支付交易会话标识失败 
                    throw new Exception(resMap["retmsg"]);
                }
            }
            catch (Exception excp)
            {
                Logger.GetRoot().Error(string.Format( "在通联支付统一扫码时出现错误。数据={0}",excp.Message));
                response.Retcode = "FAIL";
                response.Retmsg = excp.Message;
            }

            return response;
        }

        /// <summary>
        /// Builds an AllinPayScanqrpayRequest from loose arguments; terminfo is serialized to a
        /// JSON string with Json.NET and sent as a single form field.
        /// </summary>
        public AllinPayScanqrpayResponse AllinPayB2C(string cusid, string appid, long trxamt, string reqsn,
            string body, string notifyUrl, string authcode, Terminfo terminfo, string privateRsaKey, string paySysPublicKey)
        {
            AllinPayScanqrpayRequest request = new AllinPayScanqrpayRequest()
            {
                Cusid = cusid,
                Appid = appid,
                Trxamt = trxamt,
                Reqsn = reqsn,
                Body = body,
                Notifyurl = notifyUrl,
                Authcode = authcode,
                Terminfo = JsonConvert.SerializeObject(terminfo)
            };

            return AllinPayB2C( request, privateRsaKey, paySysPublicKey);
        }

        /// <summary>
        /// 退款接口
        /// </summary>
        /// <param name="cusid">客户号，必填项</param>
        /// <param name="appid">应用id，用作权限控制，必填项</param>
        /// <param name="trxamt">退款金额，不能大于原交易金额。注意：单位为分</param>
        /// <param name="reqsn">商户退款订单号，退款订单忽略同一交易的多次请求。</param>
        /// <param name="oldtrxid">原交易通联系统平台单号，必须填写原平台流水号和原商户订单号中的一个</param>
        /// <param name="privateRsaKey">本系统私钥</param>
        /// <param name="paySysPublicKey">支付系统公钥</param>
        /// <returns></returns>
        public AllinPayRefundResponse Refund(string cusid, string appid, long trxamt, string reqsn, 
            string oldtrxid, string privateRsaKey, string paySysPublicKey)
        {
            // Only Oldtrxid is filled here, so the original trade is named by the platform's
            // transaction number, and Oldreqsn keeps the request type's default.
            AllinPayRefundRequest request = new AllinPayRefundRequest()
            {
                Cusid = cusid,
                Appid = appid,
                Trxamt = trxamt,
                Reqsn = reqsn,
                Oldtrxid = oldtrxid
            };

            return Refund(request, privateRsaKey, paySysPublicKey);
        }

        /// <summary>
        /// 退款接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="privateRsaKey">本系统私钥</param>
        /// <param name="paySysPublicKey">支付系统公钥</param>
        /// <returns></returns>
        public AllinPayRefundResponse Refund(AllinPayRefundRequest request,
            string privateRsaKey, string paySysPublicKey)
        {
            // Same flow as AllinPayC2B against the configured base plus /tranx/refund; trxamt here
            // is the refund amount in fen.
            var postUrl = AllinPayTradeUtil.AllinRefundPayUrl;
            AllinPayRefundResponse response = new AllinPayRefundResponse()
            {
                Retcode = "SUCCESS",
                Retmsg = "通联支付统一退款成功"
            };
            try
            {
                Dictionary<string, string> map = AllinPayTradeUtil.BuildBasicParam(request.Cusid, request.Appid, request.Version);
                map.Add("trxamt", request.Trxamt.ToString());
                map.Add("reqsn", request.Reqsn);
                map.Add("oldtrxid", request.Oldtrxid);
                // oldtrxid and oldreqsn are both always added; whichever one is null or empty
                // drops out of the signature and goes out as an empty field.
                map.Add("oldreqsn", request.Oldreqsn);
                map.Add("signtype", "RSA");
                string sign = AllinPayTradeUtil.SignParam(map, privateRsaKey);
                map.Add("sign", sign);

                string data = AllinPayTradeUtil.GetData(map);
                if (string.IsNullOrWhiteSpace(data))
                {
                    throw new Exception("组装通联支付统一退款请求参数时出现错误");
                }
                Logger.GetRoot().Info(string.Format("在通联支付统一退款 URL：{0}"
                    + ",签名后数据={1},请求参数：{2}", postUrl, sign, data));
                // The refund call is posted with AllinScanqrpayPayTimeOut, the scanqrpay timeout
                // setting.
                HttpWebResponse webResponse = HttpHelper.CreatePostHttpResponse(postUrl, data
                    , AllinPayTradeUtil.AllinScanqrpayPayTimeOut, null, null, null, 
                    "application/x-www-form-urlencoded", Encoding.UTF8);
                if (webResponse == null)
                {
                    response.Retmsg = "在通联支付统一退款支付时无应答";
                    response.Retcode = "FAIL";
                    Logger.GetRoot().Error(response.Retmsg);
                    return response;
                }
                string responseValue = HttpHelper.GetResponseString(webResponse, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在在通联支付统一退款的应答结果："
                        + (String.IsNullOrEmpty(responseValue) ? "无返回数据" : responseValue));
                if (string.IsNullOrWhiteSpace(responseValue))
                {
                    throw new Exception("通联支付统一退款的应答结果无返回数据");
                }
                
                Dictionary<string, string> resMap = (Dictionary<string, string>)JsonConvert.DeserializeObject(responseValue, typeof(Dictionary<string, string>));
                // A non-SUCCESS retcode is thrown with the gateway's retmsg and returned as FAIL;
                // a reply without retmsg throws KeyNotFoundException instead, with the same
                // result.
                if ("SUCCESS".Equals(resMap["retcode"]))
                {
                    //验证签名
                    bool bFlag = AllinPayTradeUtil.ValidSign(resMap, paySysPublicKey);
                    if (bFlag)
                    {
                        // The typed refund response replaces the default object only after the
                        // gateway's signature is verified.
                        response = ObjectFactory.JsonDeserialize<AllinPayRefundResponse>(responseValue);
                    }
                    else
                        throw new Exception("通联支付统一退款验签失败");


                }
                else
                {
                    //获取预支付交易会话标识失败 
                    throw new Exception(resMap["retmsg"]);
                }
            }
            catch (Exception excp)
            {
                Logger.GetRoot().Error(string.Format("在通联支付统一退款时出现错误。数据={0}", excp.Message));
                response.Retcode = "FAIL";
                response.Retmsg = excp.Message;
            }

            return response;
        }

        /// <summary>
        /// 统一查询
        /// </summary>
        /// <param name="cusid">客户号，必填项</param>
        /// <param name="appid">应用id，用作权限控制，必填项</param>
        /// <param name="reqsn">通联唯一的交易请求号，可以使用流水号、订单号、支付请求号中的一个</param>
        /// <param name="trxid">支付交易单号</param>
        /// <param name="privateRsaKey">本系统私钥</param>
        /// <param name="paySysPublicKey">支付系统公钥</param>
        /// <returns></returns>
        public AllinPayQueryResponse Query(string cusid, string appid, string reqsn, string trxid,
           string privateRsaKey, string paySysPublicKey)
        {
            // Either reqsn or trxid may be null; a null one is left out of the signature and sent
            // as an empty field.
            AllinPayQueryRequest request = new AllinPayQueryRequest()
            {
                Cusid = cusid,
                Appid = appid,
                Reqsn = reqsn,
                Trxid = trxid
            };

            return Query(request, privateRsaKey, paySysPublicKey);
        }

        /// <summary>
        /// 通联支付统一查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="privateRsaKey">本系统私钥</param>
        /// <param name="paySysPublicKey">支付系统公钥</param>
        /// <returns></returns>
        public AllinPayQueryResponse Query(AllinPayQueryRequest request,
            string privateRsaKey, string paySysPublicKey)
        {
            // Same flow against the configured base plus /tranx/query, sending only reqsn and
            // trxid besides the basic fields and signtype.
            var postUrl = AllinPayTradeUtil.AllinQueryUrl;
            AllinPayQueryResponse response = new AllinPayQueryResponse()
            {
                Retcode = "SUCCESS",
                Retmsg = "通联支付统一查询成功"
            };
            try
            {
                Dictionary<string, string> map = AllinPayTradeUtil.BuildBasicParam(request.Cusid, request.Appid, request.Version);
                map.Add("reqsn", request.Reqsn);
                map.Add("trxid", request.Trxid);
                map.Add("signtype", "RSA");
                string sign = AllinPayTradeUtil.SignParam(map, privateRsaKey);
                map.Add("sign", sign);
                string data = AllinPayTradeUtil.GetData(map);
                if (string.IsNullOrWhiteSpace(data))
                {
                    throw new Exception("组装通联支付统一查询请求参数时出现错误");
                }
                Logger.GetRoot().Info(string.Format("在通联支付统一查询 URL：{0}"
                    + ",签名后数据={1},请求参数：{2}", postUrl, sign, data));
                // Posted with the scanqrpay timeout, as the refund call is.
                HttpWebResponse webResponse = HttpHelper.CreatePostHttpResponse(postUrl, data,
                    AllinPayTradeUtil.AllinScanqrpayPayTimeOut, null, null, null, 
                    "application/x-www-form-urlencoded", Encoding.UTF8);
                if (webResponse == null)
                {
                    response.Retmsg = "在通联支付统一查询支付时无应答";
                    response.Retcode = "FAIL";
                    Logger.GetRoot().Error(response.Retmsg);
                    return response;
                }
                string responseValue = HttpHelper.GetResponseString(webResponse, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在在通联支付统一查询的应答结果："
                        + (String.IsNullOrEmpty(responseValue) ? "无返回数据" : responseValue));
                if (string.IsNullOrWhiteSpace(responseValue))
                {
                    throw new Exception("通联支付统一查询的应答结果无返回数据");
                }
                
                Dictionary<string, string> resMap = (Dictionary<string, string>)JsonConvert.DeserializeObject(responseValue, typeof(Dictionary<string, string>));
                // Any retcode other than SUCCESS ends in the catch with the gateway's retmsg as
                // the FAIL message.
                if ("SUCCESS".Equals(resMap["retcode"]))
                {
                    //验证签名
                    bool bFlag = AllinPayTradeUtil.ValidSign(resMap, paySysPublicKey);
                    if (bFlag)
                    {
                        response = ObjectFactory.JsonDeserialize<AllinPayQueryResponse>(responseValue);
                    }
                    else
                        throw new Exception("通联支付统一查询验签失败");


                }
                else
                {
                    //获取预支付交易会话标识失败 
                    throw new Exception(resMap["retmsg"]);
                }
            }
            catch (Exception excp)
            {
                // The caller gets the pre-built query response with Retcode FAIL, not a
                // deserialized reply, on every failure path.
                Logger.GetRoot().Error(string.Format("在通联支付统一查询时出现错误。数据={0}", excp.Message));
                response.Retcode = "FAIL";
                response.Retmsg = excp.Message;
            }

            return response;
        }
    }
}
