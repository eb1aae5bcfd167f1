/*
 * Builds, signs and posts payment and query messages to the bank gateway whose addresses come from
 * BcmBankConfig, and maps the replies onto response objects. Each outgoing message is
 * XML-serialized and normalized, then signed by SignWhithSha1WithRsa with the area id and merchant
 * certificate id, URL-encoded, and posted as the single RSASignData form field. BcmC2BPay fills a
 * request and hands it to BcmC2BPayAfter, which posts once and passes the raw reply back.
 * BcmB2CPay goes through BcmB2CPayAfter, which verifies the reply and calls Query when there is no
 * answer or the payment is unfinished. Query(string, ...) wraps its arguments into a request for
 * Query(request, ...).
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using tordenia.Util;

namespace tordenia.UmsService.BCM
{


    /// <summary>
    /// The methods read URLs and the timeout from BcmBankConfig on each call and keep nothing in
    /// fields between calls.
    /// </summary>
    public class BcmTradeBusiness : BcmTradeService
    {

        /// <summary>
        /// 中国交通银行凭据支付前调用 版本2.1,新
        /// </summary>
        /// <param name="bcmC2BPayRequest"></param>
        /// <param name="areaId">地区编码</param>
        /// <returns></returns>
        public BcmC2BPayResponse BcmC2BPayAfter(BcmC2BPayRequest bcmC2BPayRequest, string areaId, string merCertId)
        {
            var url = BcmBankConfig.BcmTradeUrl;
            var postData = "";

            BcmC2BPayResponse bcmRemotePayResponse;
            var xml = ObjectFactory.XmlSerialize(bcmC2BPayRequest, Encoding.UTF8, true);
            // The log records the serialized XML before normalization, so it is not the exact
            // string that gets signed.
            Logger.GetRoot().Info(string.Format("在交通银行中主扫支付：{0}，\r\n{1}", url, xml));
            //如果在调用 BCMSHA1WITHRSA.Sign(paystr, areaId)进行数据前 有对报文有格式化的操作，xml字符串前要去掉版本并将换行符、空格给去掉再进行签名，否者交通验签的时候不会通过。
            xml = xml.Replace(" standalone=\"yes\"", string.Empty).Replace("\r\n", "");
            // Substring(1) drops the first character of the serialized text, so signing and
            // posting use a string one character shorter than the serializer output.
            var paystr = xml.Substring(1, xml.Length - 1).ToString();

            // UrlEncode returns null for a null signature, so a signing step that yields null or
            // empty text fails the check below.
            var result = HttpUtility.UrlEncode(BcmTradeUtil.SignWhithSha1WithRsa(paystr, areaId, merCertId));
            if (string.IsNullOrEmpty(result))
            {
                // On a signing failure nothing is sent, and the caller gets code -1 with the
                // failure text.
                return new BcmC2BPayResponse("-1", "数据签名失败");
            }
            // The posted body carries only the URL-encoded signature field.
            postData = "RSASignData=" + result;

            //调用交通银行接口，获取返回结果
            var responseValue = BcmTradeUtil.BuildRequest(url, postData);

            //处理返回结果
            Logger.GetRoot().Info("交通银行主扫支付后调用接口返回的参数：" + responseValue);
            // A null or empty reply becomes code -1, and no follow-up query is made here, unlike
            // the scanned-payment path.
            if (string.IsNullOrEmpty(responseValue))
            {
                Logger.GetRoot().Error("交通银行主扫支付无返回");
                bcmRemotePayResponse = new BcmC2BPayResponse("-1", "交通银行主扫支付无返回");
            }
            else
            {
                // Any non-empty reply becomes code 0 with the reply text itself as the second
                // argument. It is not verified or deserialized here, so callers interpret it.
                bcmRemotePayResponse = new BcmC2BPayResponse("0", responseValue);

            }
            return bcmRemotePayResponse;
        }


        /// <summary>
        /// 中国交通银行主扫支付
        /// </summary>
        /// <param name="payMerTranNo"></param>
        /// <param name="amount"></param>
        /// <param name="tranContent"></param>
        /// <param name="merMemo"></param>
        /// <param name="notifyUrl"></param>
        /// <param name="areaId"></param>
        /// <param name="scanTool">消费工具：1-微信;2-支付宝</param>
        /// <returns></returns>
        public BcmC2BPayResponse BcmC2BPay(string payMerTranNo, decimal amount, string tranContent, string merMemo, string notifyUrl, string areaId,string merCertId, ClientSystem scanTool)
        {
            //创建请求参数（参照标准报文）
            var request = new BcmC2BPayRequest();

            request.Body.PayMerTranNo = payMerTranNo;//商户订单号
            // The "#0.00" format always shows two decimals and at least one integer digit: 5m
            // gives "5.00", 0.5m gives "0.50", and 12.345m gives "12.35".
            request.Body.Amount = amount.ToString("#0.00");//总金额
            request.Body.TranContent = tranContent;
            request.Body.MerMemo = merMemo;
            request.Body.NotifyUrL = notifyUrl;
            // The notify URL also serves as the redirect URL.
            request.Body.RedirectUrl = notifyUrl;
            // Only Wechat and Alipay set a scene; any other ClientSystem value leaves TranScene as
            // the request was constructed.
            if (scanTool == ClientSystem.Wechat)
            {
                request.Body.TranScene = "B2C-JSAPI-WECHAT";
            }
            else if (scanTool == ClientSystem.Alipay)
            {
                request.Body.TranScene = "B2C-JSAPI-ALIPAY";
            }
            return BcmC2BPayAfter(request, areaId, merCertId);
        }

        /// <summary>
        /// 中国交通银行支付(B扫C)-被扫 版本2.1，新
        /// </summary>
        /// <param name="bcmB2CPayRequest"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public BcmB2CPayResponse BcmB2CPayAfter(BcmB2CPayRequest bcmB2CPayRequest, string areaId, string merctId)
        {
            var url = BcmBankConfig.BcmTradeUrl;
            var postData = "";
            string responseStr = "";
            // qryRes starts as a fresh object and is replaced each time Query runs below.
            BcmPayQueryResponse qryRes = new BcmPayQueryResponse();
            //构造请求对象
            BcmB2CPayResponse response = new BcmB2CPayResponse();
            BcmB2CPayResponHead head = new BcmB2CPayResponHead();
            // The head starts as a success. Failure branches overwrite RspType and RspMsg but
            // leave RspCode at MAPIPY0000, so callers must check RspType.
            head.RspType = "NORMAL";
            head.RspCode = "MAPIPY0000";
            head.RspMsg = "交易成功";
            // response.Head is this same head object, so later changes to head show in the
            // returned response until response is reassigned from the deserialized reply.
            response.Head = head;

            try
            {
                //请求参数格式转化
                var paystrBase4 = ObjectFactory.XmlSerialize(bcmB2CPayRequest, Encoding.UTF8);
                //如果在调用 BCMSHA1WITHRSA.Sign(paystr, areaId)进行数据前 有对报文有格式化的操作，xml字符串前要去掉版本并将换行符、空格给去掉再进行签名，否者交通验签的时候不会通过。
                paystrBase4 = paystrBase4.Replace(" standalone=\"yes\"", string.Empty).Replace("\r\n", "");
                // This is the same first-character drop as in BcmC2BPayAfter; here the log line
                // below shows the normalized string rather than the raw XML.
                paystrBase4 = paystrBase4.Substring(1, paystrBase4.Length - 1).ToString();
                Logger.GetRoot().Info(string.Format("在交通银行被扫支付中url = {0}, \r\n{1}", url, paystrBase4));
                // The signature is URL-encoded before the empty check, so a null signature also
                // produces SignError, and no request is posted.
                var paystr = HttpUtility.UrlEncode(BcmTradeUtil.SignWhithSha1WithRsa(paystrBase4, areaId, merctId));
                if (string.IsNullOrEmpty(paystr))
                {
                    head.RspType = "SignError";
                    head.RspMsg = "数据签名失败";
                    return response;
                }
                postData = "RSASignData=" + paystr;
                //发送http请求
                HttpWebResponse httpwebresponse = HttpHelper.CreatePostHttpResponse(url, postData, BcmBankConfig.BcmB2CPayTimeOut, null, null, null, "application/x-www-form-urlencoded");

                // A null HttpWebResponse is treated as a timeout after BcmB2CPayTimeOut. Because
                // the payment may still have gone through, the method waits five seconds, queries
                // the PAY state once, and copies the query's head and state fields into the answer
                // instead of reporting an error.
                if (httpwebresponse == null) //超时，发起交易查询
                {
                    Logger.GetRoot().Info(string.Format("在中国交通银行中B扫C（被扫）扣款时无应答，正在等待查询订单【{0}】...", bcmB2CPayRequest.Body.PayMerTranNo));
                    //先休息5秒钟
                    Thread.Sleep(5 * 1000);
                    //补发查询
                    qryRes = Query("PAY", bcmB2CPayRequest.Body.PayMerTranNo, areaId, merctId);
                    head.RspCode = qryRes.Head.RspCode;
                    head.RspType = qryRes.Head.RspType;
                    head.RspMsg = qryRes.Head.RspMsg;
                    head.RspTime = qryRes.Head.RspTime;
                    response.Body.TranState = qryRes.Body.TranState;
                    // The query reports the order number as MerTranNo, and it is copied into
                    // PayMerTranNo.
                    response.Body.PayMerTranNo = qryRes.Body.MerTranNo;
                    response.Body.TranStateMsg = qryRes.Body.TranStateMsg;
                    response.Body.TranStateCode = qryRes.Body.TranStateCode;
                    return response;
                }

                responseStr = HttpHelper.GetResponseString(httpwebresponse, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在交通银行被扫的应答结果：" + (string.IsNullOrEmpty(responseStr) ? "无返回数据" : responseStr));
                // An empty reply body ends the call with RspType ERROR and a fixed message.
                if (string.IsNullOrEmpty(responseStr))
                {
                    head.RspType = "ERROR";
                    head.RspMsg = string.IsNullOrEmpty(responseStr) ? "交通银行被扫无返回数据" : responseStr;
                    Logger.GetRoot().Error(string.IsNullOrEmpty(responseStr) ? "交通银行被扫无返回数据" : responseStr);
                    return response;
                }

                //验证返回的响应报文数据
                var base64Html = BcmTradeUtil.Verify(responseStr, areaId);

                // Verify checks the reply with the area id and returns the text that is then
                // deserialized. An empty result means verification did not pass and leads to
                // SignError below.
                if (!string.IsNullOrEmpty(base64Html))
                {
                    //将返回的报文html进行xml反序列化
                    response = ObjectFactory.XmlDataDeserialize<BcmB2CPayResponse>(base64Html);
                    // A verified reply whose RspType is ERROR is returned as the bank sent it,
                    // without polling.
                    if (response.Head.RspType == "ERROR")//如果是ERROR则返回
                    {
                        return response;
                    }

                    // Any state other than SUCCESS or FAILURE means the payment is not settled.
                    // Each pass blocks the calling thread for five seconds, queries once, and
                    // copies the query's head and body fields over the response. There is no
                    // attempt counter, so the loop ends only when a queried state is SUCCESS or
                    // FAILURE.
                    while (response.Body.TranState != "SUCCESS" && response.Body.TranState != "FAILURE")
                    {
                        Logger.GetRoot().Info(string.Format("在交通银行中B扫C（被扫）扣款时需要等待客户付款，正在等待轮询支付结果【{0}】...", bcmB2CPayRequest.Body.PayMerTranNo));
                        //先休息5秒钟
                        Thread.Sleep(5 * 1000);

                        ////进行一次查询
                        qryRes = Query("PAY", bcmB2CPayRequest.Body.PayMerTranNo, areaId, merctId);
                        response.Head.RspCode = qryRes.Head.RspCode;
                        response.Head.RspType = qryRes.Head.RspType;
                        response.Head.RspMsg = qryRes.Head.RspMsg;
                        response.Head.RspTime = qryRes.Head.RspTime;
                        response.Body.TranState = qryRes.Body.TranState;
                        response.Body.PayMerTranNo = qryRes.Body.MerTranNo;
                        response.Body.TranStateMsg = qryRes.Body.TranStateMsg;
                        response.Body.TranStateCode = qryRes.Body.TranStateCode;
                    }
                    return response;
                }
                else
                {
                    // On a failed verification the preset response is returned with RspType
                    // SignError and the body left as constructed.
                    head.RspType = "SignError";
                    head.RspMsg = "验证交通银行被扫时返回的数据签名验证未通过";
                }
            }
            catch (Exception err)
            {
                // Exceptions from anywhere in the try, including serialization and
                // deserialization, are logged with the form data (still empty if the failure came
                // before signing). RspType ERROR and the exception message are then set on the
                // head created at the start.
                Logger.GetRoot().Error(string.Format("在交通银行被扫支付时出现错误。数据={0}", postData), err);
                head.RspType = "ERROR";
                head.RspMsg = err.Message;
            }
            return response;
        }

        /// <summary>
        /// 中国交通银行支付(B扫C)-被扫
        /// </summary>
        /// <param name="payMerTranNo"></param>
        /// <param name="amount"></param>
        /// <param name="tranContent"></param>
        /// <param name="merMemo"></param>
        /// <param name="scanCodeText"></param>
        /// <param name="notifyUrl"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public BcmB2CPayResponse BcmB2CPay(string payMerTranNo, decimal amount, string tranContent, string merMemo, string scanCodeText, string ip, string notifyUrl, string areaId, string merctId)
        {
            //创建请求参数（参照标准报文）
            var request = new BcmB2CPayRequest();

            request.Body.PayMerTranNo = payMerTranNo;//商户订单号
            // Unlike BcmC2BPay, the amount is assigned as a decimal, so its text form is left to
            // serialization of the request.
            request.Body.Amount = amount;//总金额
            request.Body.TranContent = tranContent;
            request.Body.MerMemo = merMemo;
            request.Body.ScanCodeText = scanCodeText;
            var opitons = new B2CTranOptionsData();
            opitons.Ip = "127.0.0.1";
            request.Body.TranOptions = opitons;
            request.Body.NotifyUrL = notifyUrl;
            return BcmB2CPayAfter(request, areaId, merctId);
        }

        /// <summary>
        /// 交易查询方法
        /// </summary>
        /// <param name="tranType"></param>
        /// <param name="merTranNo"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public BcmPayQueryResponse Query(string tranType, string merTranNo, string areaId, string merctId)
        {
            //组装查询请求报文
            BcmPayQueryRequest queryRequest = new BcmPayQueryRequest();
            // Only the transaction type and merchant order number are set, and other body fields
            // stay at their defaults.
            BcmPayQueryRequestBody queryBody = new BcmPayQueryRequestBody();
            queryBody.TranType = tranType;
            queryBody.MerTranNo = merTranNo;
            queryRequest.Body = queryBody;
            // BcmB2CPayAfter calls this overload with type PAY, both after a timeout and while
            // polling.
            return Query(queryRequest, areaId, merctId);

        }

        public void Test(string data)
        {
            string returnData = BcmTradeUtil.Verify(data, "0");
        }

        /// <summary>
        /// 中国交通银行支付(B扫C)-主动查询 版本2.1 新
        /// </summary>
        /// <param name="request"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public BcmPayQueryResponse Query(BcmPayQueryRequest request, string areaId, string merctId)
        {
            // Queries go to BcmQueryUrl but reuse the scanned-payment timeout BcmB2CPayTimeOut.
            var url = BcmBankConfig.BcmQueryUrl;
            var postData = "";
            string responseStr = "";
            //构造请求对象
            var response = new BcmPayQueryResponse();
            BcmPayQueryResponHead head = new BcmPayQueryResponHead();
            // The head starts as NORMAL with code MAPIPY0000 and no message, and failure branches
            // set RspType and RspMsg on it.
            head.RspType = "NORMAL";
            head.RspCode = "MAPIPY0000";
            response.Head = head;

            // A null or empty transaction type defaults to PAY, so a request with only an order
            // number set still queries a payment.
            if (string.IsNullOrEmpty(request.Body.TranType)) request.Body.TranType = "PAY";
            try
            {
                //请求参数格式转化
                var paystr = ObjectFactory.XmlSerialize(request, Encoding.UTF8, true);
                //如果在调用 BCMSHA1WITHRSA.Sign(paystr, areaId)进行数据前 有对报文有格式化的操作，xml字符串前要去掉版本并将换行符、空格给去掉再进行签名，否者交通验签的时候不会通过。
                paystr = paystr.Replace(" standalone=\"yes\"", string.Empty).Replace("\r\n", "");
                // This is the same normalization and first-character drop as in the payment
                // methods, applied before signing.
                paystr = paystr.Substring(1, paystr.Length - 1).ToString();
                Logger.GetRoot().Info(string.Format("在交通银行单笔交易查询中url = {0}, 加密前数据= {1}", url, paystr));
                paystr = HttpUtility.UrlEncode(BcmTradeUtil.SignWhithSha1WithRsa(paystr, areaId, merctId));
                if (string.IsNullOrEmpty(paystr))
                {
                    head.RspType = "SignError";
                    head.RspMsg = "数据签名失败";
                    return response;
                }
                postData = "RSASignData=" + paystr;
                //发送http请求
                HttpWebResponse httpWebResponse = HttpHelper.CreatePostHttpResponse(url, postData, BcmBankConfig.BcmB2CPayTimeOut, null, null, null, "application/x-www-form-urlencoded");
                // Unlike the payment path, a missing answer here is not retried. The result is
                // ERROR with a no-response message, which a polling caller copies into its own
                // response.
                if (httpWebResponse == null)
                {
                    head.RspType = "ERROR";
                    head.RspMsg = "服务器无响应";
                    Logger.GetRoot().Error(head.RspMsg);
                    return response;

                }
                responseStr = HttpHelper.GetResponseString(httpWebResponse, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在交通银行单笔交易查询的应答结果：" + (string.IsNullOrEmpty(responseStr) ? "无返回数据" : responseStr));
                if (string.IsNullOrEmpty(responseStr))
                {
                    head.RspType = "ERROR";
                    head.RspMsg = string.IsNullOrEmpty(responseStr) ? "交通银行单笔交易查询无返回数据" : responseStr;
                    Logger.GetRoot().Error(string.IsNullOrEmpty(responseStr) ? "交通银行单笔交易查询无返回数据" : responseStr);
                    return response;
                }

                //验证返回的响应报文数据
                var base64Html = BcmTradeUtil.Verify(responseStr, areaId);

                // A verified reply replaces the whole response. An ERROR reply returns at once,
                // and any other reply reaches the final return as the same object.
                if (!string.IsNullOrEmpty(base64Html))
                {
                    //将返回的报文html进行xml反序列化
                    response = ObjectFactory.XmlDataDeserialize<BcmPayQueryResponse>(base64Html);
                    if (response.Head.RspType == "ERROR")//如果是ERROR则返回
                    {
                        return response;
                    }
                }
                else
                {
                    // A failed verification keeps the preset head, marked SignError, with code
                    // MAPIPY0000.
                    head.RspType = "SignError";
                    head.RspMsg = "验证交通银行单笔交易查询时返回的数据签名验证未通过";
                }
            }
            catch (Exception err)
            {
                // Errors are logged with the form data and turned into an ERROR head. Nothing is
                // rethrown, so callers such as BcmB2CPayAfter receive the response object rather
                // than an exception.
                Logger.GetRoot().Error(string.Format("在交通银行单笔交易查询支付时出现错误。数据={0}", postData), err);
                head.RspType = "ERROR";
                head.RspMsg = err.Message;
            }
            return response;
        }
    }

}
