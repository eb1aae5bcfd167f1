/*
 * Sends payment requests to the bank and turns its replies into response objects, using two
 * signing schemes. The XML flow used by BcmC2BPayAfter, BcmB2CPayAfter and Query serializes a
 * request and trims it to one line. It signs the text with BcmTradeUtil.SignWhithSha1WithRsa,
 * using the certificate picked by area and merchant id, and posts the result URL-encoded as
 * RSASignData. The Mpng flow in BcmMpngPay and BcmMpngPayQuery sends gateway form parameters with
 * a JSON biz_content signed by RSA-SHA256 under a caller-supplied private key. BcmB2CPayAfter
 * relies on Query to settle missing or pending replies.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.Util;
using System.Net;
using System.Web;
using Newtonsoft.Json;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 中国交通银行业务逻辑
    /// </summary>
    public class BcmTradeBusiness : BcmTradeService
    {
        #region 发起收单下单交易接口（主扫）
        /// <summary>
        /// 发起收单下单交易接口
        /// </summary>
        /// <param name="bcmC2BPayRequest"></param>
        /// <returns></returns>
        public BcmC2BPayResponse BcmC2BPayAfter(BcmC2BPayRequest bcmC2BPayRequest, string areaId, string merCertId)
        {
            string url = tordenia.UmsService.BCM.BcmBankConfig.BcmTradeUrl;
            string data = "";
            BcmC2BPayResponse bcmC2BPayResponse = null;
            // Serializes to UTF-8 XML with the extra true flag, which BcmB2CPayAfter does not
            // pass.
            string strPayData = tordenia.Util.ObjectFactory.XmlSerialize<BcmC2BPayRequest>(bcmC2BPayRequest, Encoding.UTF8, true);
            Logger.GetRoot().Info(string.Format("在交通银行中主扫支付：{0}，\r\n{1}", url, strPayData));
            // Removing the standalone attribute and CRLFs makes the signed text a single line.
            // Then the first character is dropped, and only the shortened string is signed, while
            // the logged text above is the full one.
            strPayData = strPayData.Replace(" standalone=\"yes\"", string.Empty).Replace("\r\n", "");
            string para = strPayData.Substring(1, strPayData.Length - 1);
            //使用指定证书签名生成字符串	
            string sign = HttpUtility.UrlEncode(BcmTradeUtil.SignWhithSha1WithRsa(para,areaId, merCertId));

            // HttpUtility.UrlEncode returns null for null input, so a failed signature shows up
            // here and ends the call with code "-1" before any HTTP request.
            if (string.IsNullOrEmpty(sign))
            {
                return new BcmC2BPayResponse("-1","数据签名失败");
            }

            data = "RSASignData=" + sign;
            // The posted form body holds nothing but the URL-encoded signature field.
            string result = BcmTradeUtil.BuildRequest(url, data);
            Logger.GetRoot().Info("交通银行主扫支付后调用接口返回的参数：" + result);
            if (string.IsNullOrEmpty(result))
            {
                Logger.GetRoot().Error("交通银行主扫支付无返回");
                bcmC2BPayResponse= new  BcmC2BPayResponse("-1", "交通银行主扫支付无返回");
            } else
            {
                // Any non-empty reply is handed back raw as the message with code "0"; this path
                // neither verifies nor parses it.
                bcmC2BPayResponse = new BcmC2BPayResponse("0", result);
            }

            return bcmC2BPayResponse;
        }

        /// <summary>
        /// 发起主扫下单支付交易
        /// </summary>
        /// <param name="payMerTranNo"></param>
        /// <param name="amount"></param>
        /// <param name="tranContent"></param>
        /// <param name="merMemo"></param>
        /// <param name="notifyUrl"></param>
        /// <param name="areaId"></param>
        /// <param name="merCertId"></param>
        /// <returns></returns>
        public BcmC2BPayResponse BcmC2BPay(string payMerTranNo, decimal amount, string tranContent, string merMemo, string notifyUrl, string areaId, string merCertId,ClientSystem scanTool)
        {
            BcmC2BPayRequest b2CRequest = new BcmC2BPayRequest();
            b2CRequest.Body.PayMerTranNo = payMerTranNo;
            // Amount is sent as text with two decimals: 12.5 becomes "12.50", and 0.5 becomes
            // "0.50".
            b2CRequest.Body.Amount = amount.ToString("#0.00");
            b2CRequest.Body.TranContent = tranContent;
            b2CRequest.Body.MerMemo = merMemo;
            b2CRequest.Body.NotifyUrL = notifyUrl;
            // The redirect URL reuses the notify URL.
            b2CRequest.Body.RedirectUrl = notifyUrl;
            // Only WX and Ali choose a scene; any other ClientSystem value leaves TranScene as the
            // new request object has it.
            if (scanTool == ClientSystem.WX)
            {
                b2CRequest.Body.TranScene = "B2C-JSAPI-WECHAT";

            } else if (scanTool == ClientSystem.Ali)
            {
                b2CRequest.Body.TranScene = "B2C-JSAPI-ALIPAY";
            }
            
            return BcmC2BPayAfter(b2CRequest, areaId,merCertId);
        }

        #endregion

        #region 发起聚合主扫收款交易接口（主扫）
        /// <summary>
        /// 发起聚合主扫收款交易交易
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="merPtcId"></param>
        /// <param name="notifyUrl"></param>
        /// <param name="payMerTranNo"></param>
        /// <param name="amount"></param>
        /// <param name="tranContent"></param>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public BcmPayResponse BcmMpngPay(string appId, string merPtcId, string notifyUrl, string payMerTranNo, decimal amount, string tranContent, string privateKey)
        {
            string url = tordenia.UmsService.BCM.BcmBankConfig.BcmTradeUrl + "/api/pmssMpng/MPNG210001/v1";
            // Starts as an empty response, but every failure path below returns null instead.
            BcmPayResponse bcmPayQueryResponse = new BcmPayResponse();
            try
            {

                // Gateway-level fields travel as form parameters next to biz_content. msg_id is a
                // new GUID with its dashes removed, so each call sends a distinct 32-character id.
                Dictionary<string, string> para = new Dictionary<string, string>();
                string strUid = Guid.NewGuid().ToString();
                para.Add("app_id", appId);
                para.Add("msg_id", strUid.Replace("-", ""));
                para.Add("fmt_type", "json");
                para.Add("charset", "UTF-8");
                para.Add("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                BcmMpngPayRequest payRequest = new BcmMpngPayRequest();
                MpngReqHeadData reqHead = new MpngReqHeadData();
                MpngReqBodyData reqBody = new MpngReqBodyData();
                reqBody.MerPtcId = merPtcId;
                reqBody.MerTradeDate = DateTime.Now.ToString("yyyyMMdd");
                reqBody.MerTradeTime = DateTime.Now.ToString("HHmmss");
                reqBody.NotifyUrl = notifyUrl;
                reqBody.TotalAmount = amount.ToString("#0.00");
                reqBody.PayMerTranNo = payMerTranNo;
                reqBody.TranContent = tranContent;
                reqBody.Ip = "203.0.113.10";
                payRequest.ReqHead = reqHead;
                payRequest.ReqBody = reqBody;
                // Null properties are left out of biz_content, so the signed JSON holds only the
                // fields that were set.
                var setting = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
                para.Add("biz_content", JsonConvert.SerializeObject(payRequest, Formatting.None, setting));

                // The string to sign is built from the path part of the URL plus the parameters.
                // "sign" is added only after signing, so it is never part of its own input.
                var paraSignStr = BcmTradeUtil.BuildOrderedSignStr(new Uri(url).LocalPath, para);
                // The RSA-SHA256 signature is URL-encoded as UTF-8 before it goes into the form.
                var sign = HttpUtility.UrlEncode(BcmTradeUtil.SignWithRSASHA256(paraSignStr, privateKey, "UTF-8"), Encoding.GetEncoding("UTF-8"));
                Logger.GetRoot().Info(string.Format("【交通银行主扫聚合支付】待签名数据：{0}，签名后数据：{1}", paraSignStr, sign));
                para.Add("sign", sign);
                string strPayData = BcmTradeUtil.GetData(para);
                Logger.GetRoot().Info(string.Format("【交通银行主扫聚合支付】请求数据：{0}", strPayData));

                // Posts with a fixed 10-second timeout rather than a value from BcmBankConfig.
                HttpWebResponse response = HttpHelper.CreatePostHttpResponse(url, strPayData, 10000, null, null, null, "application/x-www-form-urlencoded", Encoding.UTF8);
                // A missing reply, an empty body or any exception all give null, so callers must
                // test for null before reading fields.
                if (response == null)
                {
                    Logger.GetRoot().Error("在【交通银行主扫聚合支付】无应答");
                    return null;
                }

                string sResult = HttpHelper.GetResponseString(response, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在【交通银行主扫聚合支付】的应答结果：" + (string.IsNullOrEmpty(sResult) ? "无返回数据" : sResult));
                if (string.IsNullOrEmpty(sResult))
                {
                    Logger.GetRoot().Error("在【交通银行主扫聚合支付】的应答结果：无返回数据");
                    return null;
                }
                // A non-empty body is parsed as JSON; this path runs no signature check on the
                // reply.
                bcmPayQueryResponse = ObjectFactory.JsonDeserialize<BcmPayResponse>(sResult);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在【交通银行主扫聚合支付】时出现错误：" + ex);
                return null;
            }
            return bcmPayQueryResponse;
        }
        #endregion

        #region  发起收单条码（声波）交易接口（被扫）
        /// <summary>
        /// 发起收单条码（声波）交易接口
        /// </summary>
        /// <param name="bcmC2BPayRequest"></param>
        /// <returns></returns>
        public BcmB2CPayResponse BcmB2CPayAfter(BcmB2CPayRequest bcmB2CPayRequest, string areaId, string merctId)
        {
            string url = tordenia.UmsService.BCM.BcmBankConfig.BcmTradeUrl;
            string data = "";
            string strRet = "";
            // The head starts with success values. The error paths below overwrite RspType and
            // RspMsg only, so RspCode keeps "MAPIPY0000" and RspType is the field that tells them
            // apart.
            BcmPayQueryResponse queryResult = new BcmPayQueryResponse();
            BcmB2CPayResponse bcmB2CPayResponse = new BcmB2CPayResponse();
            BcmB2CPayResponHead head = new BcmB2CPayResponHead();
            head.RspType = "NORMAL";
            head.RspCode = "MAPIPY0000";
            head.RspMsg = "交易成功";
            bcmB2CPayResponse.Head = head;
            try
            {
                string strPayData = tordenia.Util.ObjectFactory.XmlSerialize<BcmB2CPayRequest>(bcmB2CPayRequest, Encoding.UTF8);
                strPayData = strPayData.Replace(" standalone=\"yes\"", string.Empty).Replace("\r\n", "");
                // Same trimming as in BcmC2BPayAfter. Here the shortened string is both logged and
                // signed.
                strPayData = strPayData.Substring(1, strPayData.Length - 1);
                Logger.GetRoot().Info(string.Format("在交通银行被扫支付中url = {0}, \r\n{1}", url, strPayData));
                //使用指定证书签名生成字符串	
                strPayData = HttpUtility.UrlEncode(BcmTradeUtil.SignWhithSha1WithRsa(strPayData,areaId,merctId));

                data = "RSASignData=" + strPayData;

                if (string.IsNullOrEmpty(strPayData))
                {
                    head.RspType = "SignError";
                    head.RspMsg = "数据签名失败";
                    return bcmB2CPayResponse;
                }
                // The timeout is the configured B2C value in milliseconds, 5000 by default.
                HttpWebResponse response = HttpHelper.CreatePostHttpResponse(url, data, BcmBankConfig.BcmB2CPayTimeOut, null, null, null, "application/x-www-form-urlencoded", null);
                // With no reply the outcome is unknown. After a 5-second pause, one query by
                // merchant transaction number decides the result, and its head and body fields are
                // copied into the response. A failing query therefore shows up through the copied
                // RspType.
                if (response == null)
                {
                    Logger.GetRoot().Info(string.Format("在中国交通银行中B扫C（被扫）扣款时无应答，正在等待查询订单【{0}】...", bcmB2CPayRequest.Body.PayMerTranNo));
                    
                    System.Threading.Thread.Sleep(5000);
                    queryResult = this.Query("PAY", bcmB2CPayRequest.Body.PayMerTranNo, areaId,merctId);
                    head.RspCode = queryResult.Head.RspCode;
                    head.RspType = queryResult.Head.RspType;
                    head.RspMsg = queryResult.Head.RspMsg;
                    head.RspTime = queryResult.Head.RspTime;
                    bcmB2CPayResponse.Body.TranState = queryResult.Body.TranState;
                    bcmB2CPayResponse.Body.PayMerTranNo = queryResult.Body.MerTranNo;
                    bcmB2CPayResponse.Body.TranStateMsg = queryResult.Body.TranStateMsg;
                    bcmB2CPayResponse.Body.TranStateCode = queryResult.Body.TranStateCode;
                    return bcmB2CPayResponse;
                }
                strRet = HttpHelper.GetResponseString(response, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在交通银行被扫的应答结果：" + (string.IsNullOrEmpty(strRet) ? "无返回数据" : strRet));
                // An empty body is reported as ERROR without any follow-up query.
                if (string.IsNullOrEmpty(strRet))
                {
                    head.RspType = "ERROR";
                    head.RspMsg = string.IsNullOrEmpty(strRet) ? "交通银行被扫无返回数据" : strRet;
                    Logger.GetRoot().Error(string.IsNullOrEmpty(strRet) ? "交通银行被扫无返回数据" : strRet);
                    return bcmB2CPayResponse;
                }

                //验证后从response中拿到数据

                strRet = BcmTradeUtil.Verify(strRet, areaId);
                // Verify checks the reply against the area's certificate and yields the payload.
                // An empty result means verification failed and leads to the SignError branch.
                if (!string.IsNullOrEmpty(strRet))
                {
                    // The deserialized reply replaces the prepared response, so from here on its
                    // fields are set through bcmB2CPayResponse.Head rather than the local head.
                    bcmB2CPayResponse = tordenia.Util.ObjectFactory.XmlDataDeserialize<BcmB2CPayResponse>(strRet);
                    if (bcmB2CPayResponse.Head.RspType == "ERROR")
                        return bcmB2CPayResponse;

                    // Any state other than SUCCESS or FAILURE starts polling. Every 5 seconds the
                    // transaction is queried, and the result overwrites head and body. The loop
                    // ends only when a queried state is SUCCESS or FAILURE, and the call blocks
                    // the thread until then.
                    while (bcmB2CPayResponse.Body.TranState != "SUCCESS" && bcmB2CPayResponse.Body.TranState != "FAILURE")
                    {
                        Logger.GetRoot().Info(string.Format("在交通银行中B扫C（被扫）扣款时需要等待客户付款，正在等待轮询支付结果【{0}】...", bcmB2CPayRequest.Body.PayMerTranNo));
                        System.Threading.Thread.Sleep(5000);
                        queryResult = this.Query("PAY", bcmB2CPayRequest.Body.PayMerTranNo, areaId,merctId);
                        bcmB2CPayResponse.Head.RspCode = queryResult.Head.RspCode;
                        bcmB2CPayResponse.Head.RspType = queryResult.Head.RspType;
                        bcmB2CPayResponse.Head.RspMsg = queryResult.Head.RspMsg;
                        bcmB2CPayResponse.Head.RspTime = queryResult.Head.RspTime;
                        bcmB2CPayResponse.Body.TranState = queryResult.Body.TranState;
                        bcmB2CPayResponse.Body.PayMerTranNo = queryResult.Body.MerTranNo;
                        bcmB2CPayResponse.Body.TranStateMsg = queryResult.Body.TranStateMsg;
                        bcmB2CPayResponse.Body.TranStateCode = queryResult.Body.TranStateCode;
                    }
                    return bcmB2CPayResponse;
                }
                else
                {
                    head.RspType = "SignError";
                    head.RspMsg = "验证交通银行被扫时返回的数据签名验证未通过";
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including those raised by Query during polling, are logged with the
                // posted form data. The locally prepared head is marked ERROR with the exception
                // message.
                Logger.GetRoot().Error(string.Format("在交通银行被扫支付时出现错误。数据={0}", data), ex);
                head.RspType = "ERROR";
                head.RspMsg = ex.Message;
            }

            return bcmB2CPayResponse;
        }

        /// <summary>
        /// 发起条码（声波）收款交易
        /// </summary>
        /// <param name="payMerTranNo"></param>
        /// <param name="amount"></param>
        /// <param name="tranContent"></param>
        /// <param name="merMemo"></param>
        /// <param name="scanCodeText"></param>
        /// <param name="ip"></param>
        /// <param name="notifyUrl"></param>
        /// <param name="areaId"></param>
        /// <param name="merctId"></param>
        /// <returns></returns>
        public BcmB2CPayResponse BcmB2CPay(string payMerTranNo, decimal amount, string tranContent, string merMemo, string scanCodeText, string ip, string notifyUrl, string areaId,string merctId)
        {
            BcmB2CPayRequest b2CRequest = new BcmB2CPayRequest();
            b2CRequest.Body.PayMerTranNo = payMerTranNo;
            // Amount is passed on as a decimal here, whereas BcmC2BPay formats it as text.
            b2CRequest.Body.Amount= amount;
            b2CRequest.Body.TranContent = tranContent;
            b2CRequest.Body.MerMemo = merMemo;
            b2CRequest.Body.ScanCodeText = scanCodeText;
            B2CTranOptionsData bcmB2cTranOption = new B2CTranOptionsData();
            bcmB2cTranOption.Ip = "127.0.0.1";
            b2CRequest.Body.TranOptions = bcmB2cTranOption;
            b2CRequest.Body.NotifyUrL = notifyUrl;
            return BcmB2CPayAfter(b2CRequest, areaId, merctId);
        }

        #endregion

        #region 发起聚合主扫收款交易接口（主扫）
        /// <summary>
        /// 发起聚合主扫收款交易主动查询接口
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="merPtcId"></param>
        /// <param name="sysOrderNo"></param>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public BcmMpngPayQueryResponse BcmMpngPayQuery(string appId, string merPtcId, string sysOrderNo, string privateKey)
        {
            // Follows the same form-and-sign sequence as BcmMpngPay, but with the query endpoint
            // and a body that names the order by merchant participant id and system order number.
            string url = tordenia.UmsService.BCM.BcmBankConfig.BcmTradeUrl + "/api/pmssMpng/MPNG020702/v1";
            BcmMpngPayQueryResponse bcmMpngPayQueryResponse = new BcmMpngPayQueryResponse();
            try
            {

                Dictionary<string, string> para = new Dictionary<string, string>();
                string strUid = Guid.NewGuid().ToString();
                para.Add("app_id", appId);
                para.Add("msg_id", strUid.Replace("-", ""));
                para.Add("fmt_type", "json");
                para.Add("charset", "UTF-8");
                para.Add("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                BcmMpngPayQueryRequest payQueryRequest = new BcmMpngPayQueryRequest();
                MpngReqHeadData reqHead = new MpngReqHeadData();
                MpngPayQuery reqBody = new MpngPayQuery();
                reqBody.MerPtcId = merPtcId;
                reqBody.SysOrderNo = sysOrderNo;
                // The scene is fixed to "B2C-API-DISPLAYCODE" for every query.
                reqBody.TranScene = "B2C-API-DISPLAYCODE";
                payQueryRequest.ReqHead = reqHead;
                payQueryRequest.ReqBody = reqBody;
                var setting = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
                para.Add("biz_content", JsonConvert.SerializeObject(payQueryRequest, Formatting.None, setting));

                var paraSignStr = BcmTradeUtil.BuildOrderedSignStr(new Uri(url).LocalPath, para);
                var sign = HttpUtility.UrlEncode(BcmTradeUtil.SignWithRSASHA256(paraSignStr, privateKey, "UTF-8"), Encoding.GetEncoding("UTF-8"));
                Logger.GetRoot().Info(string.Format("【交通银行支付查询】待签名数据：{0}，签名后数据：{1}", paraSignStr, sign));
                para.Add("sign", sign);
                string strPayData = BcmTradeUtil.GetData(para);
                Logger.GetRoot().Info(string.Format("【交通银行支付查询】请求数据：{0}", strPayData));

                HttpWebResponse response = HttpHelper.CreatePostHttpResponse(url, strPayData, 10000, null, null, null, "application/x-www-form-urlencoded", Encoding.UTF8);
                // Same null convention as BcmMpngPay: no reply, an empty body or any exception
                // returns null.
                if (response == null)
                {
                    Logger.GetRoot().Error("在【交通银行支付查询】无应答");
                    return null;
                }

                string sResult = HttpHelper.GetResponseString(response, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在【交通银行支付查询】的应答结果：" + (string.IsNullOrEmpty(sResult) ? "无返回数据" : sResult));
                if (string.IsNullOrEmpty(sResult))
                {
                    Logger.GetRoot().Error("在【交通银行支付查询】的应答结果：无返回数据");
                    return null;
                }
                bcmMpngPayQueryResponse = ObjectFactory.JsonDeserialize<BcmMpngPayQueryResponse>(sResult);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在【交通银行支付查询】时出现错误：" + ex);
                return null;
            }
            return bcmMpngPayQueryResponse;
        }
        #endregion

        #region 单笔交易查询
        /// <summary>
        /// 单笔交易查询
        /// </summary>
        /// <param name="tranType"></param>
        /// <param name="merTranNo"></param>
        /// <param name="areaId"></param>
        /// <param name="merctId"></param>
        /// <returns></returns>
        public BcmPayQueryResponse Query(string tranType, string merTranNo,string areaId,  string merctId)
        {
            // Wraps the two identifiers in a request; if tranType is empty, the overload below
            // replaces it with "PAY".
            BcmPayQueryRequest request = new BcmPayQueryRequest();
            BcmPayQueryRequestBody requestBody = new BcmPayQueryRequestBody();
            requestBody.TranType = tranType;
            requestBody.MerTranNo = merTranNo;
            request.Body = requestBody;
            return Query(request,areaId,merctId);
        }

        public void Test(string data)
        {
            // Runs signature verification on the given text with area id "0" and discards the
            // result.
            string strRet = BcmTradeUtil.Verify(data, "0");
        }

        /// <summary>
        /// 单笔交易查询
        /// </summary>
        /// <returns></returns>
        public BcmPayQueryResponse Query(BcmPayQueryRequest request,string areaId,string merctId)
        {
            // Queries go to the separate query URL but reuse the B2C pay timeout.
            string url = tordenia.UmsService.BCM.BcmBankConfig.BcmQueryUrl;
            string data = "";
            string strRet = "";
            BcmPayQueryResponse bcmQueryResponse = new BcmPayQueryResponse();
            BcmPayQueryResponHead head = new BcmPayQueryResponHead();
            head.RspType = "NORMAL";
            head.RspCode = "MAPIPY0000";
            bcmQueryResponse.Head = head;
            // Setting the default writes into the caller's request object, so the caller sees
            // "PAY" afterwards.
            if (string.IsNullOrEmpty(request.Body.TranType))
            {
                request.Body.TranType = "PAY";
            }
            try
            {
                // The request is serialized, trimmed and signed in the same steps as the B2C pay
                // request, including dropping the first character.
                string strPayData = tordenia.Util.ObjectFactory.XmlSerialize<BcmPayQueryRequest>(request, Encoding.UTF8, true);
                strPayData = strPayData.Replace(" standalone=\"yes\"", string.Empty).Replace("\r\n", "");
                strPayData = strPayData.Substring(1, strPayData.Length - 1);
                Logger.GetRoot().Info(string.Format("在交通银行单笔交易查询中url = {0}, 加密前数据= {1}", url, strPayData));
                //使用指定证书签名生成字符串
                strPayData = HttpUtility.UrlEncode(BcmTradeUtil.SignWhithSha1WithRsa(strPayData, areaId,merctId));
                // A null signature from UrlEncode ends here with SignError and no HTTP call.
                if (string.IsNullOrEmpty(strPayData))
                {
                    head.RspType = "SignError";
                    head.RspMsg = "数据签名失败";
                    return bcmQueryResponse;
                }
                data = "RSASignData=" + strPayData;
                HttpWebResponse response = HttpHelper.CreatePostHttpResponse(url, data, BcmBankConfig.BcmB2CPayTimeOut, null, null, null, "application/x-www-form-urlencoded", null);
                // A missing reply is reported as ERROR and not retried. That answer then flows
                // into BcmB2CPayAfter, either as its result or as its next poll.
                if (response == null)
                {
                    head.RspType = "ERROR";
                    head.RspMsg = "服务器无响应";
                    Logger.GetRoot().Error(head.RspMsg);
                    return bcmQueryResponse;
                }
                strRet = HttpHelper.GetResponseString(response, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在交通银行单笔交易查询的应答结果：" + (string.IsNullOrEmpty(strRet) ? "无返回数据" : strRet));
                if (string.IsNullOrEmpty(strRet))
                {
                    head.RspType = "ERROR";
                    head.RspMsg = string.IsNullOrEmpty(strRet) ? "交通银行单笔交易查询无返回数据" : strRet;
                    Logger.GetRoot().Error(string.IsNullOrEmpty(strRet) ? "交通银行单笔交易查询无返回数据" : strRet);
                    return bcmQueryResponse;
                }

                //验证后从response中拿到数据

                strRet = BcmTradeUtil.Verify(strRet, areaId);
                if (!string.IsNullOrEmpty(strRet))
                {
                    // A verified reply replaces the prepared response entirely, including its
                    // head.
                    bcmQueryResponse = tordenia.Util.ObjectFactory.XmlDataDeserialize<BcmPayQueryResponse>(strRet);
                    if (bcmQueryResponse.Head.RspType == "ERROR")
                        return bcmQueryResponse;
                }
                else
                {
                    // Failed verification keeps the prepared response and marks it SignError.
                    head.RspType = "SignError";
                    head.RspMsg = "验证交通银行单笔交易查询时返回的数据签名验证未通过";
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("在交通银行单笔交易查询支付时出现错误。数据={0}", data), ex);
                head.RspType = "ERROR";
                head.RspMsg = ex.Message;
            }

            return bcmQueryResponse;
        }
        #endregion
    }
}
