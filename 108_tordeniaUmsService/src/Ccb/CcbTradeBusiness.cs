/*
 * Talks to the bank over two channels. Gateway methods sign a request with the MD5 key through
 * CcbTradeUtil.GenerateSign, put the codes and signature in the URL, post the request as JSON and
 * deserialize a typed reply; GetQrcode builds its own MD5 MAC and chains two HTTP calls to obtain
 * a QR code URL. Connect, refund and status query send XML-answered requests to the outreach
 * platform through CcbTradeUtil.SendOutreachRequest. When a no-password or B2C debit gets no
 * response or an undetermined result, the code pauses and then falls back to that status query.
 * B2C debits may also poll and void the order.
 */
using System;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Net;
using Microsoft.JScript;
using tordenia.Util;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 交易类。
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class CcbTradeBusiness : CcbTradeService
    {
        //人民币代码
        private const string TRANSACTION_CURRENCY_CODE_156 = "156";
        private const string PAY_MODE_SCAN = "CODE_SCAN";

        /// <summary>
        /// 使用无感支付时，必须先进行预查询验证，同还可以进行免密扣款账户查询
        /// </summary>
        /// <param name="key">MD5密钥</param>
        /// <param name="request">请求参数</param>
        /// <returns>应答结果</returns>
        public CcbNoPswResponse NoPswPreQuery(string key, CcbNoPswRequest request)
        {
            string url = CcbTradeUtil.B2CPayGateway;
            CcbNoPswResponse result = null;
            var queryRequest = request as CcbNoPswPreQueryRequest;
            // GenerateSign produces ccbParam from the MD5 key and the pre-query request. It goes
            // into the query string beside the merchant, counter and branch codes, while the JSON
            // body below carries the request itself.
            string ccbParam = CcbTradeUtil.GenerateSign(key, queryRequest);
            url = url + string.Format("?MERCHANTID={0}&POSID={1}&BRANCHID={2}&ccbParam={3}",
                request.MerChantId, request.PosId, request.BranchId, ccbParam);
            try
            {
                string data = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国建设银行中无感支付预查询：{0}\r\n {1}", url, data));
                // If this returns null, the method reports code "11" and does not retry. The debit
                // methods, by contrast, fall back to an order status query.
                HttpWebResponse response = CcbTradeUtil.CreatePostHttpResponse(url, data, CcbTradeUtil.NoPswPreQueryTimeOut);
                if (response == null)
                {
                    Logger.GetRoot().Error("在中国建设银行中无感支付预查询时无应答。");
                    return new CcbNoPswResponse("11", "在中国建设银行中无感支付预查询时无应答");
                }

                string json = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在中国建设银行中无感支付预查询的应答结果：" + json);
                result = ObjectFactory.JsonDeserialize<CcbNoPswPreQueryResponse>(json);

                // A non-empty ErrCode marks a bank-side error. It is only logged, and the
                // deserialized response is returned as it is.
                if (!string.IsNullOrEmpty(result.ErrCode))
                {
                    Logger.GetRoot().Error(string.Format("在中国建设银行中无感支付预查询时出现错误：{0}", result.ErrMsg));
                }

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中无感支付预查询时出现错误。", ex);
                result = new CcbNoPswResponse("11", "在中国建设银行中无感支付预查询时出现错误。");
            }

            return result;
        }

        /// <summary>
        /// 使用无感支付时，必须先进行预查询验证，同还可以进行免密扣款账户查询
        /// </summary>
        /// <param name="key">MD5密钥</param>
        /// <param name="merChantId">商户代码</param>
        /// <param name="posId">柜台代码</param>
        /// <param name="branchId">分行代码</param>
        /// <param name="authNo">付款方客户的授权码，一般指付款方客户的卡号或专用账户</param>
        /// <returns>应答结果</returns>
        public CcbNoPswResponse NoPswPreQuery(string key, string merChantId, string posId, string branchId, string authNo)
        {
            // Builds the pre-query request from plain values and delegates, so signing and posting
            // happen only in the request-object overload.
            CcbNoPswPreQueryRequest queryRequest = new CcbNoPswPreQueryRequest(merChantId, posId, branchId, authNo);
            return NoPswPreQuery(key, queryRequest);
        }

        /// <summary>
        /// Settles an undetermined no-password debit by asking the outreach platform for the
        /// order's status. It passes a fresh serial from GenerateRequestSn and the merchant code as
        /// the customer id.
        /// </summary>
        private CcbNoPswResponse Query4NoPswPay(string outreachServerIP, int outreachServerPort, CcbNoPswPayRequest payRequest,
            string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword)
        {
            CcbOutreachResponse response = this.Query(outreachServerIP, outreachServerPort, CcbTradeUtil.GenerateRequestSn(),
                payRequest.MerChantId, userId, password, enableApiMode, userCertFile, userCertFilePassword, payRequest.OrderId) as CcbOutreachQueryResponse;

            // Only ErrCode "000000" counts as a usable query reply. From then maps it into a
            // CcbNoPswPayResponse whose Result carries the payment outcome. Any other code gives a
            // "11" response saying the payment state could not be confirmed.
            if (response.ErrCode == "000000")
            {
                var result = CcbNoPswPayResponse.From(response as CcbOutreachQueryResponse);
                Logger.GetRoot().Info(string.Format("经查询订单【{0}】支付结果为：{1},{2}。", payRequest.OrderId, result.Result, result.ErrMsg));
                return result;
            }
            else
            {
                Logger.GetRoot().Error(string.Format("无感支付扣款出错，经查询无法确认订单【{0}】是否已支付：{1}", payRequest.OrderId, response.ErrMsg));
                return new CcbNoPswResponse("11", string.Format("无感支付扣款出错，经查询无法确认订单【{0}】是否已支付：{1}", payRequest.OrderId, response.ErrMsg));
            }
        }

        /// <summary>
        /// 使用无感支付时，先进行预查询验证，如果成功允许进行支付，把bankCheckSucFlag设置为“ Y ”，则收到银行系统返回的■NOPSW_CHECK_SUC^Y■回送【无感支付确认标识】，商户系统配置【无感支付确认标识）
        /// 如果银行一切正常，商户系统将需要把从银行查询的状态设置到对应的参数。如果失败，则必须要求客户输入密码
        /// </summary>
        /// <param name="key">MD5密钥</param>
        /// <param name="request">请求参数</param>
        /// <param name="userId">操作员用户名</param>
        /// <param name="password">操作员登录密码</param>
        /// <param name="enableApiMode">如果为true，则使用MQ服务器进行交易，如果为false，则要求外联平台与MQ服务器属于相同服务商，外联平台可以绕过MQ直接与服务商MQ服务器进行交易。</param>
        /// <param name="userCertFile">通讯域中的用户私钥证书文件，用于应答时，证书将返回加密的报文</param>
        /// <param name="userCertFilePassword">通讯域中的用户私钥证书文件密码</param>
        /// <param name="outreachServerIP">建行外联平台服务器IP地址</param>
        /// <param name="outreachServerPort">建行外联平台服务器端口，通常为8081</param>
        /// <returns>应答结果</returns>
        public CcbNoPswResponse NoPswPay(string key, CcbNoPswRequest request
            , string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword, string outreachServerIP, int outreachServerPort)
        {
            string url = CcbTradeUtil.B2CPayGateway;
            CcbNoPswResponse result = null;
            var payRequest = request as CcbNoPswPayRequest;
            // A missing payment reason is replaced with a default before the request goes to
            // GenerateSign and is serialized, so the posted request carries a reason.
            if (string.IsNullOrEmpty(payRequest.ProInfo))
            {
                payRequest.ProInfo = "缴停车费";
            }
            string ccbParam = CcbTradeUtil.GenerateSign(key, payRequest);
            url = url + string.Format("?MERCHANTID={0}&POSID={1}&BRANCHID={2}&ccbParam={3}",
                request.MerChantId, request.PosId, request.BranchId, ccbParam);
            try
            {
                string data = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国建设银行中无感支付扣款：{0}\r\n {1}", url, data));
                // NoPswPayTimeOut governs this call. A null response is not reported as a failure;
                // the order is looked up on the outreach platform instead.
                HttpWebResponse response = CcbTradeUtil.CreatePostHttpResponse(url, data, CcbTradeUtil.NoPswPayTimeOut);
                if (response == null)
                {
                    Logger.GetRoot().Info(string.Format("在中国建设银行中无感支付扣款时无应答，正在等待查询订单【{0}】...", payRequest.OrderId));
                    // After this pause, the outreach status query decides what the caller
                    // receives, not the missing gateway answer.
                    System.Threading.Thread.Sleep(2000);
                    return this.Query4NoPswPay(outreachServerIP, outreachServerPort, payRequest, userId, password, enableApiMode, userCertFile, userCertFilePassword);
                }
                string json = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info(string.Format("在中国建设银行中无感支付扣款【{0}】的应答结果：{1}", payRequest.OrderId, json));
                result = ObjectFactory.JsonDeserialize<CcbNoPswPayResponse>(json);

                // Error codes take priority: a response with a non-empty ErrCode is returned
                // without looking at Result.
                if (!string.IsNullOrEmpty(result.ErrCode))
                {
                    Logger.GetRoot().Error(string.Format("在中国建设银行中无感支付扣款【{0}】时出现错误：{1}", payRequest.OrderId, result.ErrMsg));
                }
                else if ((result as CcbNoPswPayResponse).Result == "U")
                {
                    // Result "U" is the undetermined case. The direct answer is discarded, and
                    // after the same two-second wait the outreach status query supplies the
                    // returned response. Any other Result falls through and is returned unchanged.
                    Logger.GetRoot().Info(string.Format("在中国建设银行中无感支付扣款时不确定支付成功，正在等待查询订单【{0}】...", payRequest.OrderId));
                    //查询聚合支付的订单
                    System.Threading.Thread.Sleep(2000);
                    return this.Query4NoPswPay(outreachServerIP, outreachServerPort, payRequest, userId, password, enableApiMode, userCertFile, userCertFilePassword);
                }

            }
            catch (Exception ex)
            {
                // Exceptions, including failed deserialization, produce a code "11" response. On
                // this path the order is not queried.
                Logger.GetRoot().Error("在中国建设银行中无感支付扣款时出现错误。", ex);
                result = new CcbNoPswResponse("11", "在中国建设银行中无感支付扣款时出现错误。");
            }

            return result;
        }

        /// <summary>
        /// 使用无感支付时，先进行预查询验证，如果成功允许进行支付，把bankCheckSucFlag设置为“ Y ”，则收到银行系统返回的■NOPSW_CHECK_SUC^Y■回送【无感支付确认标识】，商户系统配置【无感支付确认标识）
        /// 如果银行一切正常，商户系统将需要把从银行查询的状态设置到对应的参数。如果失败，则必须要求客户输入密码
        /// </summary>
        /// <param name="key">MD5密钥</param>
        /// <param name="merChantId">商户代码</param>
        /// <param name="posId">柜台代码</param>
        /// <param name="branchId">分行代码</param>
        /// <param name="authNo">付款方客户的授权码，一般指付款方客户的卡号或专用账户</param>
        /// <param name="orderId">商户系统的订单号，商户按照自身规定，在每日18：30到次日18：30的24小时范围内保证其的唯一性。</param>
        /// <param name="amount">订单金额</param>
        /// <param name="proInfo">付款理由，长度小于60</param>
        /// <param name="userId">操作员用户名</param>
        /// <param name="password">操作员</param>
        /// <param name="enableApiMode">如果为true，则使用MQ服务器进行交易，如果为false，则要求外联平台与MQ服务器属于相同服务商，外联平台可以绕过MQ直接与服务商MQ服务器进行交易。</param>
        /// <param name="userCertFile">通讯域中的用户私钥证书文件</param>
        /// <param name="userCertFilePassword">通讯域中的用户私钥证书密码</param>
        /// <param name="outreachServerIP">建行外联平台服务器IP地址</param>
        /// <param name="outreachServerPort">建行外联平台服务器端口，通常为8081</param>
        /// <returns>应答结果</returns>
        public CcbNoPswResponse NoPswPay(string key, string merChantId, string posId, string branchId, string authNo, string orderId, decimal amount, string proInfo
            , string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword, string outreachServerIP, int outreachServerPort)
        {
            // Builds a CcbNoPswPayRequest from the plain values and delegates to the
            // request-object overload, which does the signing, posting and fallback query.
            CcbNoPswPayRequest request = new CcbNoPswPayRequest(merChantId, posId, branchId, authNo, orderId, amount, proInfo);
            return NoPswPay(key, request, userId, password, enableApiMode, userCertFile, userCertFilePassword, outreachServerIP, outreachServerPort);
        }

        /// <summary>
        /// Works like the no-password lookup, but it maps an ErrCode "000000" reply into a
        /// CcbB2CPayResponse. Its "11" failure message names the B2C flow.
        /// </summary>
        private CcbB2CResponse Query4B2CPay(string outreachServerIP, int outreachServerPort, CcbB2CPayRequest payRequest,
            string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword)
        {
            CcbOutreachResponse response = this.Query(outreachServerIP, outreachServerPort, CcbTradeUtil.GenerateRequestSn(),
                payRequest.MerChantId, userId, password, enableApiMode, userCertFile, userCertFilePassword, payRequest.OrderId) as CcbOutreachQueryResponse;

            if (response.ErrCode == "000000")
            {
                var result = CcbB2CPayResponse.From(response as CcbOutreachQueryResponse);
                Logger.GetRoot().Info(string.Format("经查询订单【{0}】支付结果为：{1},{2}。", payRequest.OrderId, result.Result, result.ErrMsg));
                return result;
            }
            else
            {
                Logger.GetRoot().Error(string.Format("B扫C（被扫）扣款出错，经查询无法确认订单【{0}】是否已支付：{1}", payRequest.OrderId, response.ErrMsg));
                return new CcbB2CResponse("11", string.Format("B扫C（被扫）扣款出错，经查询无法确认订单【{0}】是否已支付：{1}", payRequest.OrderId, response.ErrMsg));
            }
        }

        /// <summary>
        /// B扫C（被扫）扣款
        /// </summary>
        /// <param name="key">MD5密钥</param>
        /// <param name="request">请求参数，注意此时交易代码必须为B扫C专用的450202</param>
        /// <param name="userId">操作员用户名</param>
        /// <param name="password">操作员登录密码</param>
        /// <param name="enableApiMode">如果为true，则使用MQ服务器进行交易，如果为false，则要求外联平台与MQ服务器属于相同服务商，外联平台可以绕过MQ直接与服务商MQ服务器进行交易。</param>
        /// <param name="userCertFile">通讯域中的用户私钥证书文件，用于应答时，证书将返回加密的报文</param>
        /// <param name="userCertFilePassword">通讯域中的用户私钥证书文件密码</param>
        /// <param name="outreachServerIP">建行外联平台服务器IP地址</param>
        /// <param name="outreachServerPort">建行外联平台服务器端口，通常为8081</param>
        /// <returns>B扫C响应，若Result为Y表示支付成功。</returns>
        public CcbB2CResponse B2CPay(string key, CcbB2CRequest request
            , string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword, string outreachServerIP, int outreachServerPort)
        {
            string url = CcbTradeUtil.B2CPayGateway;
            CcbB2CResponse result = null;
            var payRequest = request as CcbB2CPayRequest;
            // As in NoPswPay, the default reason is set before signing and serialization.
            if (string.IsNullOrEmpty(payRequest.ProInfo))
            {
                payRequest.ProInfo = "缴停车费";
            }
            string ccbParam = CcbTradeUtil.GenerateSign(key, payRequest);
            url = url + string.Format("?MERCHANTID={0}&POSID={1}&BRANCHID={2}&ccbParam={3}",
                request.MerChantId, request.PosId, request.BranchId, ccbParam);
            try
            {
                string data = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款：{0}\r\n {1}", url, data));
                // B2CPayTimeOut governs the debit call. A null response leads, after a five-second
                // pause, to an outreach status query rather than an error.
                HttpWebResponse response = CcbTradeUtil.CreatePostHttpResponse(url, data, CcbTradeUtil.B2CPayTimeOut);
                if (response == null)
                {
                    Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款时无应答，正在等待查询订单【{0}】...", payRequest.OrderId));
                    System.Threading.Thread.Sleep(5000);
                    return this.Query4B2CPay(outreachServerIP, outreachServerPort, payRequest, userId, password, enableApiMode, userCertFile, userCertFilePassword);
                }
                string json = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款【{0}】的应答结果：{1}", payRequest.OrderId, json));
                // The reply is deserialized as CcbB2CPayResponse, and b2cPayResult points to that
                // same object. Later assignments through either name therefore change the returned
                // response.
                result = ObjectFactory.JsonDeserialize<CcbB2CPayResponse>(json);
                var b2cPayResult = result as CcbB2CPayResponse;
                // ErrCode is checked first, and Result is consulted only when ErrCode is empty.
                // Results other than U and Q fall through and are returned unchanged.
                if (!string.IsNullOrEmpty(result.ErrCode))
                {
                    Logger.GetRoot().Error(string.Format("在中国建设银行中B扫C（被扫）扣款【{0}】时出现错误：{1}", payRequest.OrderId, result.ErrMsg));
                }
                else if (b2cPayResult.Result == "U")
                {
                    Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款时不确定支付成功，正在等待查询订单【{0}】...", payRequest.OrderId));
                    //查询订单
                    System.Threading.Thread.Sleep(5000);
                    // Unlike in NoPswPay, the query answer is assigned rather than returned
                    // immediately, so it leaves through the final return.
                    result = this.Query4B2CPay(outreachServerIP, outreachServerPort, payRequest, userId, password, enableApiMode, userCertFile, userCertFilePassword);
                }
                else if (b2cPayResult.Result == "Q")
                {
                    // Q means the bank is waiting for the customer to pay. The method sleeps
                    // WaitTime seconds, then polls with B2CQuery starting at QueryTime 1 and using
                    // this reply's QrcodeType. For example, a WaitTime of "5" gives a 5000 ms
                    // sleep. A WaitTime or QrcodeType that does not parse as int throws, and the
                    // catch below turns that into code "11".
                    Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款时需要等待客户付款，正在等待轮询支付结果【{0}】...", payRequest.OrderId));
                    //轮询支付结果
                    System.Threading.Thread.Sleep(int.Parse(b2cPayResult.WaitTime) * 1000);
                    // B2CQuery keeps polling while it sees Q, up to B2CQueryTimes rounds.
                    // queryResult therefore ends as U, a Q left after the limit, Y, some other
                    // result, or a failure response.
                    CcbB2CResponse queryResult = this.B2CQuery(key, payRequest.MerChantId, payRequest.PosId, payRequest.BranchId, payRequest.OrderId,1, int.Parse(b2cPayResult.QrcodeType));
                    if (queryResult.Result == "U")
                    {
                        Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款轮询后不确定支付成功，正在等待查询订单【{0}】...", payRequest.OrderId))
                        ;
                        // An undetermined poll result is settled the same way as an undetermined
                        // debit: a five-second wait, then an outreach status query.
                        System.Threading.Thread.Sleep(5000);
                        result = this.Query4B2CPay(outreachServerIP, outreachServerPort, payRequest, userId, password, enableApiMode, userCertFile, userCertFilePassword);
                    }
                    else if (queryResult.Result == "Q")
                    {
                        //撤销订单
                        CcbB2CVoidPaymentResponse voidResult = this.B2CVoidPayment(key, payRequest.MerChantId, payRequest.PosId, payRequest.BranchId, payRequest.OrderId, int.Parse(b2cPayResult.QrcodeType)) as CcbB2CVoidPaymentResponse;
                        // If the order is still waiting after the polling limit, it is voided
                        // using the same QrcodeType. The void reply, converted by
                        // CcbB2CPayResponse.From, becomes the returned result.
                        result = CcbB2CPayResponse.From(voidResult);
                    }
                    else if (queryResult.Result == "Y")
                    {
                        // On a confirmed payment, the original pay response is patched in place:
                        // Result becomes Y and WaitTime is cleared. This also changes result,
                        // because both names hold the same object.
                        b2cPayResult.Result = "Y";
                        b2cPayResult.WaitTime = "";
                    }
                    else
                    {
                        // For any other poll outcome, such as a failure response, the Result,
                        // ErrCode and ErrMsg are copied onto the pay response. Its other
                        // pay-specific fields stay as the bank sent them.
                        result.Result = queryResult.Result;
                        result.ErrCode = queryResult.ErrCode;
                        result.ErrMsg = queryResult.ErrMsg;
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中B扫C（被扫）扣款时出现错误。", ex);
                // The catch covers the whole debit, polling and void sequence. An exception in any
                // step replaces the result with a code "11" response.
                result = new CcbB2CResponse("11", "在中国建设银行中B扫C（被扫）扣款时出现错误。");
            }

            return result;
        }

        /// <summary>
        /// B扫C（被扫）扣款
        /// </summary>
        /// <param name="key">MD5密钥</param>
        /// <param name="merChantId">商户代码</param>
        /// <param name="posId">柜台代码</param>
        /// <param name="branchId">分行代码</param>
        /// <param name="qrcode">扫码得到的付款条码</param>
        /// <param name="orderId">商户系统的订单号，商户按照自身规定，在每日18：30到次日18：30的24小时范围内保证其的唯一性。</param>
        /// <param name="amount">订单金额</param>
        /// <param name="proInfo">付款理由，长度小于60</param>
        /// <param name="userId">操作员用户名</param>
        /// <param name="password">操作员登录密码</param>
        /// <param name="enableApiMode">如果为true，则使用MQ服务器进行交易，如果为false，则要求外联平台与MQ服务器属于相同服务商，外联平台可以绕过MQ直接与服务商MQ服务器进行交易。</param>
        /// <param name="userCertFile">通讯域中的用户私钥证书文件，用于应答时，证书将返回加密的报文</param>
        /// <param name="userCertFilePassword">通讯域中的用户私钥证书文件密码</param>
        /// <param name="outreachServerIP">建行外联平台服务器IP地址</param>
        /// <param name="outreachServerPort">建行外联平台服务器端口，通常为8081</param>
        /// <returns>B扫C响应，若Result为Y表示支付成功。</returns>
        public CcbB2CResponse B2CPay(string key, string merChantId, string posId, string branchId, string qrcode, string orderId, decimal amount, string proInfo
            , string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword, string outreachServerIP, int outreachServerPort)
        {
            // Builds a CcbB2CPayRequest from the scanned code and order values, then delegates to
            // the overload that handles polling and fallback.
            CcbB2CPayRequest request = new CcbB2CPayRequest(merChantId, posId, branchId, qrcode, orderId, amount, proInfo);
            return B2CPay(key, request, userId, password, enableApiMode, userCertFile, userCertFilePassword, outreachServerIP, outreachServerPort);
        }

        /// <summary>
        /// B扫C（被扫）支付宝/微信轮询支付结果
        /// </summary>
        /// <param name="key">MD5密钥</param>
        /// <param name="request">请求参数，注意此时交易代码必须为B扫C轮询支付结果专用的450203</param>
        /// <returns>B扫C轮询支付结果响应</returns>
        public CcbB2CResponse B2CQuery(string key, CcbB2CRequest request)
        {
            string url = CcbTradeUtil.B2CPayGateway;
            CcbB2CResponse result = null;
            var queryRequest = request as CcbB2CQueryRequest;
            // The signature is regenerated on every call. That includes each recursive poll below,
            // which reuses the same request object.
            string ccbParam = CcbTradeUtil.GenerateSign(key, queryRequest);
            url = url + string.Format("?MERCHANTID={0}&POSID={1}&BRANCHID={2}&ccbParam={3}",
                request.MerChantId, request.PosId, request.BranchId, ccbParam);
            try
            {
                string data = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）轮询支付结果：{0}\r\n {1}", url, data));
                // The timeout argument is NoPswPreQueryTimeOut, the same constant the pre-query
                // and void calls pass.
                HttpWebResponse response = CcbTradeUtil.CreatePostHttpResponse(url, data, CcbTradeUtil.NoPswPreQueryTimeOut);
                if (response == null)
                {
                    Logger.GetRoot().Error("在中国建设银行中B扫C（被扫）轮询支付结果时无应答。");
                    return new CcbB2CResponse("11", "在中国建设银行中B扫C（被扫）轮询支付结果时无应答");
                }
                string json = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在中国建设银行中B扫C（被扫）轮询支付结果的应答结果：" + json);
                result = ObjectFactory.JsonDeserialize<CcbB2CQueryResponse>(json);
                var b2cResult = result as CcbB2CQueryResponse;
                // An error reply is logged and returned at the end, and its Result is ignored.
                if (!string.IsNullOrEmpty(b2cResult.ErrCode))
                {
                    Logger.GetRoot().Error(string.Format("在中国建设银行中B扫C（被扫）轮询支付结果时出现错误：{0}", b2cResult.ErrMsg));
                }
                else
                {
                    if (b2cResult.Result == "U")
                    { //不确定，需要继续轮询
                        // U goes straight back to the caller. In B2CPay, a U leads to an outreach
                        // status query.
                        return b2cResult;
                    }
                    else if (b2cResult.Result == "Q")
                    { //等待支付，需要继续轮询
                        // QueryTime counts the polls already made in this chain, and a Q at or
                        // past B2CQueryTimes is returned as it is. For example, with a limit of 3
                        // and a start at 1, polls run with QueryTime 1, 2 and 3, and the Q from
                        // the third is returned.
                        if (queryRequest.QueryTime >= CcbTradeUtil.B2CQueryTimes)
                        { //轮询次数超限
                            return b2cResult;
                        }
                        Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款时需要等待客户付款，正在等待轮询支付结果【{0}】...", queryRequest.OrderId));
                        //轮询支付结果
                        System.Threading.Thread.Sleep(int.Parse(b2cResult.WaitTime) * 1000);
                        // The counter is raised on the shared request before recursing, and that
                        // raise is what limits the recursion depth. Each round sleeps for the
                        // WaitTime of the latest reply.
                        queryRequest.QueryTime += 1;
                        return this.B2CQuery(key, queryRequest);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中B扫C（被扫）轮询支付结果时出现错误。", ex);
                result = new CcbB2CResponse("11", "在中国建设银行中B扫C（被扫）轮询支付结果时出现错误。");
            }

            // Y, any result other than U or Q, and error replies all leave here with the
            // deserialized response. A missing response or an exception leaves with a code "11"
            // response instead.
            return result;
        }

        /// <summary>
        /// B扫C（被扫）支付宝/微信轮询支付结果
        /// </summary>
        /// <param name="key">MD5密钥</param>
        /// <param name="merChantId">商户代码</param>
        /// <param name="posId">柜台代码</param>
        /// <param name="branchId">分行代码</param>
        /// <param name="orderId">商户系统的订单号，商户按照自身规定，在每日18：30到次日18：30的24小时范围内保证其的唯一性。</param>
        /// <param name="queryTime">轮询次数，取值范围【0-3】</param>
        /// <param name="qrcodeType">二维码类型，取值范围【0：未知, 1:微信支付, 2:支付宝】</param>
        /// <returns>B扫C轮询支付结果响应</returns>
        public CcbB2CResponse B2CQuery(string key, string merChantId, string posId, string branchId, string orderId, int queryTime, int qrcodeType)
        {
            // Builds a CcbB2CQueryRequest with the starting poll count and QR code type, then
            // delegates to the polling overload.
            CcbB2CQueryRequest request = new CcbB2CQueryRequest(merChantId, posId, branchId, orderId, queryTime, qrcodeType);
            return B2CQuery(key, request);
        }

        /// <summary>
        /// B扫C（被扫）支付宝/微信订单撤销
        /// </summary>
        /// <param name="key">MD5密钥</param>
        /// <param name="request">请求参数，注意此时交易代码必须为B扫C撤销订单专用的450204</param>
        /// <returns>B扫C撤销响应</returns>
        public CcbB2CResponse B2CVoidPayment(string key, CcbB2CRequest request)
        {
            string url = CcbTradeUtil.B2CPayGateway;
            CcbB2CResponse result = null;
            var queryRequest = request as CcbB2CVoidPaymentRequest;
            // Like the other gateway calls, the void request is signed with the MD5 key, and the
            // signature goes into the URL as ccbParam.
            string ccbParam = CcbTradeUtil.GenerateSign(key, queryRequest);
            url = url + string.Format("?MERCHANTID={0}&POSID={1}&BRANCHID={2}&ccbParam={3}",
                request.MerChantId, request.PosId, request.BranchId, ccbParam);
            try
            {
                string data = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）支付宝/微信订单撤销：{0}\r\n {1}", url, data));
                // The call uses the NoPswPreQueryTimeOut constant. A null response is reported as
                // code "11" without retry.
                HttpWebResponse response = CcbTradeUtil.CreatePostHttpResponse(url, data, CcbTradeUtil.NoPswPreQueryTimeOut);
                if (response == null)
                {
                    Logger.GetRoot().Error("在中国建设银行中B扫C（被扫）支付宝/微信订单撤销时无应答。");
                    return new CcbB2CResponse("11", "在中国建设银行中B扫C（被扫）支付宝/微信订单撤销时无应答");
                }
                string json = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在中国建设银行中B扫C（被扫）支付宝/微信订单撤销的应答结果：" + json);
                result = ObjectFactory.JsonDeserialize<CcbB2CVoidPaymentResponse>(json);
                // A void error is logged only. B2CPay still converts this response through From
                // and returns it.
                if (!string.IsNullOrEmpty(result.ErrCode))
                {
                    Logger.GetRoot().Error(string.Format("在中国建设银行中B扫C（被扫）支付宝/微信订单撤销时出现错误：{0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中B扫C（被扫）支付宝/微信订单撤销时出现错误。", ex);
                result = new CcbB2CResponse("11", "在中国建设银行中B扫C（被扫）支付宝/微信订单撤销时出现错误。");
            }

            return result;
        }

        /// <summary>
        /// B扫C（被扫）支付宝/微信订单撤销
        /// </summary>
        /// <param name="key">MD5密钥</param>
        /// <param name="merChantId">商户代码</param>
        /// <param name="posId">柜台代码</param>
        /// <param name="branchId">分行代码</param>
        /// <param name="orderId">商户系统的订单号，商户按照自身规定，在每日18：30到次日18：30的24小时范围内保证其的唯一性。</param>
        /// <param name="qrcodeType">二维码类型，取值范围【0：未知, 1:微信支付, 2:支付宝】</param>
        /// <returns>B扫C撤销响应</returns>
        public CcbB2CResponse B2CVoidPayment(string key, string merChantId, string posId, string branchId, string orderId, int qrcodeType)
        {
            // Builds a CcbB2CVoidPaymentRequest from the order identifiers and QR code type, then
            // delegates.
            CcbB2CVoidPaymentRequest request = new CcbB2CVoidPaymentRequest(merChantId, posId, branchId, orderId, qrcodeType);
            return B2CVoidPayment(key, request);
        }

        /// <summary>
        /// 生成响应的PAYURI地址，返回设备号，具体返回类型根据RETURNTYPE的取值确定。demo为让PAYURL返回的JSON格式数据
        /// </summary>
        /// <param name="key">MD5密钥</param>
        /// <param name="merChantId">商户代码</param>
        /// <param name="posId">柜台代码</param>
        /// <param name="branchId">分行代码</param>
        /// <param name="orderId">商户系统的订单号，商户按照自身规定，在每日18：30到次日18：30的24小时范围内保证其的唯一性</param>
        /// <param name="totalAmount">订单总金额，精确到小数点后两位</param>
        /// <param name="returnType">返回类型，可以为3：只直接返回字符串，7:JSONP形式MODE=CODE_SCAN</param>
        /// <param name="timeout">支付的生命周期，为间隔分钟，取值范围【2-720】</param>
        /// <param name="remark1">备注一</param>
        /// <param name="remark2">备注二</param>
        /// <param name="proInfo">付款理由，中文以Microsoft.JScript.GlobalObject.escape编码。</param>
        /// <returns></returns>
        public CcbC2BResponse GetQrcode(string key, string merChantId, string posId, string branchId, string orderId, decimal totalAmount, int returnType = 3, int timeout = 5, string remark1 = null, string remark2 = null, string proInfo = "缴停车费")
        {
            string url = CcbTradeUtil.PayGateway;
            CcbC2BResponse result = null;
            // Only return type 3 is accepted. Anything else is rejected before any request, with a
            // response whose success value is "false".
            if (returnType != 3)
            {
                Logger.GetRoot().Error(string.Format("在中国建设银行中获取二维码时出现错误：返回类型({0}）不支持。", returnType));
                return new CcbC2BResponse(false.ToString().ToLower());
            }
            // A zero timeout falls back to five minutes, and any other value passes through
            // unchanged.
            if (timeout == 0)
            {
                timeout = 5;
            }
            // A longer key is cut to its last 30 characters before hashing. For example, a
            // 40-character key keeps characters 11 through 40.
            if (key.Length > 30)
            {
                key = key.Substring(key.Length - 30);
            }
            if (string.IsNullOrEmpty(proInfo))
            {
                proInfo = "缴停车费";
            }

            // The TIMEOUT field holds the expiry moment, which is now plus timeout minutes
            // formatted by DateUtil.ToLongText. It does not hold the minute count itself.
            string openendtime = DateUtil.ToLongText(DateTime.Now.AddMinutes(timeout));

            // step1 is both the text the MAC covers and the text appended to the URL, so the
            // signed and sent fields stay identical. PAYMENT uses F2, so 12.5 becomes 12.50, and
            // null remarks become empty values.
            string step1 = string.Format("MERCHANTID={0}&POSID={1}&BRANCHID={2}&ORDERID={3}&PAYMENT={4}&CURCODE=01&TXCODE=530550&REMARK1={5}&REMARK2={6}&RETURNTYPE={7}&TIMEOUT={8}",
                merChantId, posId, branchId, orderId, totalAmount.ToString("F2"), remark1, remark2, returnType, openendtime);

            // The key is appended as PUB only to the hashed text. It is not placed in the URL.
            string push = string.Format("{0}&PUB={1}", step1, key);

            string mac = SecurityUtil.Md5Hash(push);

            // PROINFO is added after the MAC is computed, escaped with the JScript escape
            // function, so the MAC does not cover it.
            url = string.Format("{0}&{1}&MAC={2}&PROINFO={3}", url, step1, mac, GlobalObject.escape(proInfo));

            try
            {
                Logger.GetRoot().Info(string.Format("在中国建设银行中获取二维码PAYURL：{0}", url));
                // All parameters travel in the URL, so the POST body is empty.
                HttpWebResponse response = CcbTradeUtil.CreatePostHttpResponse(url, "", 5000);
                if (response == null)
                {
                    Logger.GetRoot().Error("在中国建设银行中获取二维码PAYURL时无应答。");
                    return new CcbC2BResponse("false");
                }
                string json = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在中国建设银行中获取二维码PAYURL的应答结果：" + json);
                result = ObjectFactory.JsonDeserialize<CcbC2BGetPayUrlResponse>(json);
                // Only the exact string "true" counts as success. A failed PAYURL reply is
                // returned as the deserialized CcbC2BGetPayUrlResponse.
                if (!"true".Equals(result.Success))
                {
                    Logger.GetRoot().Error("在中国建设银行中获取二维码PAYURL失败");
                }
                else
                {
                    // This is the second step: the PAYURL from the first reply is fetched to
                    // obtain the QR code URL, and that response replaces result.
                    result = this.GetQrcode((result as CcbC2BGetPayUrlResponse).PayUrl);
                }

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中获取二维码PAYURL时出现错误。", ex);
                // This catch also handles the exception the private overload throws for an empty
                // PAYURL, because that check runs outside its own try block.
                return new CcbC2BResponse(false.ToString().ToLower());
            }

            return result;
        }

        /// <summary>
        /// Posts to the PAYURL with an empty body. It returns a CcbC2BGetQrUrlResponse whose QrUrl
        /// is URL-decoded as UTF-8 when the reply reports success.
        /// </summary>
        private CcbC2BResponse GetQrcode(string payUrl)
        {
            CcbC2BResponse result = null;
            if (string.IsNullOrEmpty(payUrl))
            {
                // Thrown before the try, so the public GetQrcode catches it and turns it into a
                // "false" response.
                throw new Exception("获取二维码的PAYURL为空");
            }
            try
            {
                Logger.GetRoot().Info(string.Format("在中国建设银行中获取二维码QRURL：{0}", payUrl));
                HttpWebResponse response = CcbTradeUtil.CreatePostHttpResponse(payUrl, "", 5000);
                if (response == null)
                {
                    Logger.GetRoot().Error("在中国建设银行中获取二维码QRURL时无应答。");
                    return new CcbC2BResponse(false.ToString().ToLower());
                }
                string json = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在中国建设银行中获取二维码QRURL的应答结果：" + json);
                var rst = ObjectFactory.JsonDeserialize<CcbC2BGetQrUrlResponse>(json);
                if (!"true".Equals(rst.Success))
                {
                    Logger.GetRoot().Error("在中国建设银行中获取二维码QRURL失败");
                }
                else
                {
                    // Only a successful reply is decoded; a failed reply keeps its raw QrUrl.
                    rst.QrUrl = HttpHelper.UrlDecode(rst.QrUrl, "utf-8");
                }
                result = rst;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中获取二维码QRURL时出现错误。", ex);
                result = new CcbC2BResponse(false.ToString().ToLower());
            }

            return result;
        }

        /// <summary>
        /// 连接交易，与外联平台建立可用的连接，此外联平台IP、端口、用户签名将会记录下来，用于后续交易使用。
        /// 连接交易需要使用硬件加密设备生成用于加密的WebSign，所有的交易属性请在request参数中进行详细设置。
        /// </summary>
        /// <param name="outreachServerIP">建行外联平台服务器IP地址</param>
        /// <param name="outreachServerPort">建行外联平台服务器端口</param>
        /// <param name="enableApiMode">如果为true，则使用MQ服务器进行交易，如果为false，则要求外联平台与MQ服务器属于相同服务商，外联平台可以绕过MQ直接与服务商MQ服务器进行交易。</param>
        /// <param name="userCertFile">通讯域中的用户私钥证书文件，用于应答时，证书将返回加密的报文</param>
        /// <param name="userCertFilePassword">通讯域中的用户私钥证书文件密码</param>
        /// <param name="request">外联请求信息</param>
        /// <returns>外联应答信息</returns>
        public CcbOutreachResponse ConnectOutreach(string outreachServerIP, int outreachServerPort, bool enableApiMode, string userCertFile, string userCertFilePassword, CcbOutreachRequest request)
        {
            CcbOutreachResponse result = null;
            // A TxCode the caller already set is kept, and only an empty one gets the connect
            // code.
            if (string.IsNullOrEmpty(request.TxCode))
            {
                request.TxCode = "5W1001"; //连接交易 
            }
            try
            {
                Logger.GetRoot().Info(string.Format("在中国建设银行外联平台启动连接交易：{0}", request.RequestSn));
                // SendOutreachRequest returns the platform's XML reply. An empty reply makes the
                // result null rather than an error response, so callers must handle null.
                string xmlData = CcbTradeUtil.SendOutreachRequest(outreachServerIP, outreachServerPort, enableApiMode, userCertFile, userCertFilePassword, request);
                result = string.IsNullOrEmpty(xmlData) ? null : ObjectFactory.XmlDataDeserialize<CcbOutreachConnectResponse>(xmlData);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行外联平台启动连接交易时出现错误。", ex);
                // Unlike the gateway methods, this puts the exception message itself into the "11"
                // response.
                result = new CcbOutreachResponse("11", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 连接交易，与外联平台建立可用的连接，此外联平台IP、端口、用户签名将会记录下来，用于后续交易使用。
        /// 连接交易需要使用硬件加密设备生成用于加密的WebSign，所有的交易属性请在request参数中进行详细设置。
        /// </summary>
        /// <param name="outreachServerIP">建行外联平台服务器IP地址</param>
        /// <param name="outreachServerPort">建行外联平台服务器端口</param>
        /// <param name="requestSn">请求流水号，为保证全局唯一性，此请求流水号在每日的18：30到次日18：20，单笔交易请求流水号不得重复。</param>
        /// <param name="custId">客户号，由建行统一分配的，表示通讯域内当前请求用户所在的单位编号，确保客户号在通讯域中唯一。</param>
        /// <param name="userId">操作员用户名</param>
        /// <param name="password">操作员登录密码</param>
        /// <param name="enableApiMode">如果为true，则使用MQ服务器进行交易，如果为false，则要求外联平台与MQ服务器属于相同服务商，外联平台可以绕过MQ直接与服务商MQ服务器进行交易。</param>
        /// <param name="userCertFile">通讯域中的用户私钥证书文件，用于应答时，证书将返回加密的报文</param>
        /// <param name="userCertFilePassword">通讯域中的用户私钥证书文件密码</param>
        /// <returns>外联应答信息</returns>
        public CcbOutreachResponse ConnectOutreach(string outreachServerIP, int outreachServerPort,
            string requestSn, string custId, string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword)
        {
            // Builds a connect request with an empty body and the transaction code set explicitly.
            CcbOutreachRequest request = new CcbOutreachRequest(requestSn, custId, userId, password, "5W1001");
            CcbOutreachConnectRequestBody body = new CcbOutreachConnectRequestBody();
            request.Body = body;
            return ConnectOutreach(outreachServerIP, outreachServerPort, enableApiMode, userCertFile, userCertFilePassword, request);
        }

        /// <summary>
        /// 交易退款交易，当交易处于已成功、已完成退货状态时，可向银行发起退货请求，如有需要，支持部分退款。
        /// 需要特别注意的是，如果在向建行通过服务端发起退款时发生异常，比如很长时间没有应答，必须将此商户订单号列入异常单号列表，等待人工处理结果。
        /// </summary>
        /// <param name="outreachServerIP">建行外联平台服务器IP地址</param>
        /// <param name="outreachServerPort">建行外联平台服务器端口</param>
        /// <param name="enableApiMode">如果为true，则使用MQ服务器进行交易，如果为false，则要求外联平台与MQ服务器属于相同服务商，外联平台可以绕过MQ直接与服务商MQ服务器进行交易。</param>
        /// <param name="userCertFile">通讯域中的用户私钥证书文件，用于应答时，证书将返回加密的报文</param>
        /// <param name="userCertFilePassword">通讯域中的用户私钥证书文件密码</param>
        /// <param name="request">外联请求信息</param>
        /// <returns>外联应答信息</returns>
        public CcbOutreachResponse Refund(string outreachServerIP, int outreachServerPort, bool enableApiMode, string userCertFile, string userCertFilePassword, CcbOutreachRequest request)
        {
            CcbOutreachResponse result = null;
            if (string.IsNullOrEmpty(request.TxCode))
            {
                // The refund code is applied only when the caller left TxCode empty.
                request.TxCode = "5W1004"; //退款交易 
            }
            try
            {
                Logger.GetRoot().Info(string.Format("在中国建设银行中交易退款：{0}", request.RequestSn));
                string xmlData = CcbTradeUtil.SendOutreachRequest(outreachServerIP, outreachServerPort, enableApiMode, userCertFile, userCertFilePassword, request);
                // Refund replies are read as CcbOutreachRefundResponse, and empty XML gives null
                // as with connect.
                result = string.IsNullOrEmpty(xmlData) ? null : ObjectFactory.XmlDataDeserialize<CcbOutreachRefundResponse>(xmlData);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中交易退款时出现错误。", ex);
                // The exception message becomes the response message. The refund's outcome at the
                // bank is not checked on this path.
                result = new CcbOutreachResponse("11", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 交易退款交易，当交易处于已成功、已完成退货状态时，可向银行发起退货请求，如有需要，支持部分退款。
        /// 需要特别注意的是，如果在向建行通过服务端发起退款时发生异常，比如很长时间没有应答，必须将此商户订单号列入异常单号列表，等待人工处理结果。
        /// </summary>
        /// <param name="outreachServerIP">建行外联平台服务器IP地址</param>
        /// <param name="outreachServerPort">建行外联平台服务器端口</param>
        /// <param name="requestSn">请求流水号，为保证全局唯一性，此请求流水号在每日的18：30到次日18：20，单笔交易请求流水号不得重复。</param>
        /// <param name="custId">客户号，由建行统一分配的，表示通讯域内当前请求用户所在的单位编号，确保客户号在通讯域中唯一。</param>
        /// <param name="userId">操作员用户名</param>
        /// <param name="password">操作员登录密码</param>
        /// <param name="enableApiMode">如果为true，则使用MQ服务器进行交易，如果为false，则要求外联平台与MQ服务器属于相同服务商，外联平台可以绕过MQ直接与服务商MQ服务器进行交易。</param>
        /// <param name="userCertFile">通讯域中的用户私钥证书文件，用于应答时，证书将返回加密的报文</param>
        /// <param name="userCertFilePassword">通讯域中的用户私钥证书文件密码</param>
        /// <param name="money">退款金额</param>
        /// <param name="orderNo">原交易订单号</param>
        /// <param name="refundCode">退款订单号，同一笔原交易退款时必须保证其在同一退款日期时的唯一性，这样可以保证批量退款时批量结果反馈的准确性。</param>
        /// <returns>外联应答信息</returns>
        public CcbOutreachResponse Refund(string outreachServerIP, int outreachServerPort,
            string requestSn, string custId, string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword,
            decimal money, string orderNo, string refundCode)
        {
            CcbOutreachRequest request = new CcbOutreachRequest(requestSn, custId, userId, password, "5W1004");
            // The body carries the refund amount, the original order number and the refund number.
            CcbOutreachRefundRequestBody body = new CcbOutreachRefundRequestBody(money, orderNo, refundCode);
            request.Body = body;
            return Refund(outreachServerIP, outreachServerPort, enableApiMode, userCertFile, userCertFilePassword, request);
        }

        /// <summary>
        /// 交易状态查询交易，用于查询已经发生的交易状态，包括成功和失败。
        /// 需要特别注意的是，如果向建行提交支付请求时发生异常，比如很长时间没有应答，必须将此商户订单号列入异常单号列表，等待人工处理结果。
        /// </summary>
        /// <param name="outreachServerIP">建行外联平台服务器IP地址</param>
        /// <param name="outreachServerPort">建行外联平台服务器端口</param>
        /// <param name="enableApiMode">如果为true，则使用MQ服务器进行交易，如果为false，则要求外联平台与MQ服务器属于相同服务商，外联平台可以绕过MQ直接与服务商MQ服务器进行交易。</param>
        /// <param name="userCertFile">通讯域中的用户私钥证书文件，用于应答时，证书将返回加密的报文</param>
        /// <param name="userCertFilePassword">通讯域中的用户私钥证书文件密码</param>
        /// <param name="request">外联请求信息</param>
        /// <returns>外联应答信息</returns>
        public CcbOutreachResponse Query(string outreachServerIP, int outreachServerPort, bool enableApiMode, string userCertFile, string userCertFilePassword, CcbOutreachRequest request)
        {
            CcbOutreachResponse result = null;
            if (string.IsNullOrEmpty(request.TxCode))
            {
                // As in the other outreach calls, the default status-query code applies only to an
                // empty TxCode.
                request.TxCode = "5W1002"; //交易状态查询交易 
            }
            try
            {
                Logger.GetRoot().Info(string.Format("在中国建设银行中交易状态查询：{0}", request.RequestSn));
                string xmlData = CcbTradeUtil.SendOutreachRequest(outreachServerIP, outreachServerPort, enableApiMode, userCertFile, userCertFilePassword, request);
                // A non-empty reply is parsed as CcbOutreachQueryResponse. The Query4 helpers cast
                // the result to that type before reading its ErrCode.
                result = string.IsNullOrEmpty(xmlData) ? null : ObjectFactory.XmlDataDeserialize<CcbOutreachQueryResponse>(xmlData);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中交易状态查询时出现错误。", ex);
                result = new CcbOutreachResponse("11", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 交易状态查询交易，用于查询已经发生的交易状态，包括成功和失败。
        /// 需要特别注意的是，如果向建行提交支付请求时发生异常，比如很长时间没有应答，必须将此商户订单号列入异常单号列表，等待人工处理结果。
        /// </summary>
        /// <param name="outreachServerIP">建行外联平台服务器IP地址</param>
        /// <param name="outreachServerPort">建行外联平台服务器端口</param>
        /// <param name="requestSn">请求流水号，为保证全局唯一性，此请求流水号在每日的18：30到次日18：20，单笔交易请求流水号不得重复。</param>
        /// <param name="custId">客户号，由建行统一分配的，表示通讯域内当前请求用户所在的单位编号，确保客户号在通讯域中唯一。</param>
        /// <param name="userId">操作员用户名</param>
        /// <param name="password">操作员登录密码</param>
        /// <param name="enableApiMode">如果为true，则使用MQ服务器进行交易，如果为false，则要求外联平台与MQ服务器属于相同服务商，外联平台可以绕过MQ直接与服务商MQ服务器进行交易。</param>
        /// <param name="userCertFile">通讯域中的用户私钥证书文件，用于应答时，证书将返回加密的报文</param>
        /// <param name="userCertFilePassword">通讯域中的用户私钥证书文件密码</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns>外联应答信息</returns>
        public CcbOutreachResponse Query(string outreachServerIP, int outreachServerPort,
            string requestSn, string custId, string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword, string orderNo)
        {
            CcbOutreachRequest request = new CcbOutreachRequest(requestSn, custId, userId, password, "5W1002");
            // The body holds only the order number. The debit methods use this overload to settle
            // missing or undetermined outcomes.
            CcbOutreachQueryRequestBody body = new CcbOutreachQueryRequestBody(orderNo);
            request.Body = body;
            return Query(outreachServerIP, outreachServerPort, enableApiMode, userCertFile, userCertFilePassword, request);
        }
    }
}
