/*
 * Runs payment calls against the bank's gateway and its outreach platform: NoPsw pre-query and
 * deduction, B2C deduction with polling and voiding, two-step C2B QR code retrieval, and outreach
 * connect, refund and status query. Each overload taking plain values builds the request object
 * and hands it to the overload that takes that object. Gateway calls sign the request with the
 * key, put the signature in the URL, POST the request as JSON and read a JSON reply. Outreach
 * calls exchange XML through CcbTradeUtil. When a deduction's outcome is uncertain, the code
 * waits, then confirms it with the outreach Query.
 */
using System;
using System.Text;

using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.Ccb
{
    [DataContract()]
    public class CcbTradeBusiness : CcbTradeService
    {
        private const string TRANSACTION_CURRENCY_CODE_156 = "156";

        private const string PAY_MODE_SCAN = "CODE_SCAN";

        /// <summary>
        /// request must be a CcbNoPswPreQueryRequest. The cast and the signing run before the try,
        /// so a wrong type or a signing error reaches the caller as an exception rather than as an
        /// "11" response. A missing HTTP reply or an exception inside the try yields an "11"
        /// response. A reply carrying ErrCode is logged and returned unchanged.
        /// </summary>
        public CcbNoPswResponse NoPswPreQuery(string key, CcbNoPswRequest request)
        {
            string url = CcbTradeUtil.B2CPayGateway;
            CcbNoPswResponse response = null;

            CcbNoPswPreQueryRequest requestConvert = (CcbNoPswPreQueryRequest)request;
            //签名
            string ccbParam = CcbTradeUtil.GenerateSign(key, requestConvert);
            // Only the merchant, POS and branch IDs and the signature go in the query string; the
            // whole request goes as the JSON body below.
            url = string.Format("{0}?MERCHANTID={1}&POSID={2}&BRANCHID={3}&ccbParam={4}", url, request.MerChantId, request.PosId, request.BranchId, ccbParam);

            //访问接口
            try
            {
                string requestContent = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国建设银行中无感支付预查询：{0}\r\n {1}", url, requestContent));

                System.Net.HttpWebResponse rsp = CcbTradeUtil.CreatePostHttpResponse(url, requestContent, CcbTradeUtil.NoPswPreQueryTimeOut);

                // Unlike the deduction methods, a missing reply here ends the call at once, with
                // no follow-up outreach query.
                if (rsp == null)
                {
                    Logger.GetRoot().Error("在中国建设银行中无感支付预查询时无应答。");
                    return new CcbNoPswResponse("11", "在中国建设银行中无感支付预查询时无应答");
                }

                string responseString = HttpHelper.GetResponseString(rsp, System.Text.Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info("在中国建设银行中无感支付预查询的应答结果：" + responseString);

                // The reply is read as the pre-query subtype, so AuthNo and AuthStatus are filled
                // even though it is returned through the base type.
                response = ObjectFactory.JsonDeserialize<CcbNoPswPreQueryResponse>(responseString);

                if (!string.IsNullOrEmpty(response.ErrCode))
                {
                    Logger.GetRoot().Error(string.Format("在中国建设银行中无感支付预查询时出现错误：{0}", response.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中无感支付预查询时出现错误。", ex);
                response = new CcbNoPswResponse("11", "在中国建设银行中无感支付预查询时出现错误。");
            }

            return response;
        }


        /// <summary>
        /// Builds the pre-query request from the three IDs and AUTHNO, then hands it to the object
        /// overload, which signs and sends it.
        /// </summary>
        public CcbNoPswResponse NoPswPreQuery(string key, string merChantId, string posId, string branchId, string authNo)
        {
            CcbNoPswPreQueryRequest request = new CcbNoPswPreQueryRequest(merChantId, posId, branchId, authNo);
            return NoPswPreQuery(key, request);
        }


        /// <summary>
        /// Confirms an uncertain NoPsw deduction by querying the order on the outreach platform,
        /// with a fresh request serial from GenerateRequestSn and the merchant ID passed as
        /// customer ID. ErrCode "000000" means the query itself succeeded, and the reply is mapped
        /// into a CcbNoPswPayResponse whose Result is logged. Any other code returns an "11"
        /// response that carries the query's ErrMsg.
        /// </summary>
        private CcbNoPswResponse Query4NoPswPay(string outreachServerIP, int outreachServerPort,
            CcbNoPswPayRequest payRequest, string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword)
        {
            CcbOutreachQueryResponse queryResponse =
                Query(outreachServerIP, outreachServerPort,
                    CcbTradeUtil.GenerateRequestSn(), payRequest.MerChantId,
                    userId, password,
                    enableApiMode, userCertFile, userCertFilePassword,
                     payRequest.OrderId) as CcbOutreachQueryResponse;
            if (queryResponse.ErrCode == "000000")
            {
                CcbNoPswPayResponse response = CcbNoPswPayResponse.From(queryResponse);
                Logger.GetRoot().Info(string.Format("经查询订单【{0}】支付结果为：{1},{2}。", payRequest.OrderId, response.Result, response.ErrMsg));
                return response;
            }
            else
            {
                Logger.GetRoot().Error(string.Format("无感支付扣款出错，经查询无法确认订单【{0}】是否已支付：{1}", payRequest.OrderId, queryResponse.ErrMsg));
                return new CcbNoPswResponse("11", string.Format("无感支付扣款出错，经查询无法确认订单【{0}】是否已支付：{1}", payRequest.OrderId,queryResponse.ErrMsg));
            }
        }
        /// <summary>
        /// The outreach address and credentials are used only when the gateway gives no reply or
        /// answers with Result "U". In both cases the method waits 2 seconds and returns the
        /// outreach query result instead. A reply with ErrCode, or with any other Result, is
        /// returned as received, and an exception inside the try gives an "11" response. request
        /// must be a CcbNoPswPayRequest; the cast and the signing happen before the try.
        /// </summary>
        public CcbNoPswResponse NoPswPay(string key, CcbNoPswRequest request, string userId, string password,
            bool enableApiMode, string userCertFile, string userCertFilePassword,            
            string outreachServerIP, int outreachServerPort)
        {
            string url = CcbTradeUtil.B2CPayGateway;
            CcbNoPswResponse response = null;
            CcbNoPswPayRequest requestConvert = (CcbNoPswPayRequest)request;
            // The default description is filled in before signing, so the signature covers the
            // value actually sent.
            if (string.IsNullOrEmpty(requestConvert.ProInfo))
            {
                requestConvert.ProInfo = "缴停车费";
            }
            //签名
            string ccbParam = CcbTradeUtil.GenerateSign(key, requestConvert);
            url = string.Format("{0}?MERCHANTID={1}&POSID={2}&BRANCHID={3}&ccbParam={4}", url, request.MerChantId, request.PosId, request.BranchId, ccbParam);
            
            //访问接口
            try
            {
                string requestContent = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国建设银行中无感支付扣款：{0}\r\n {1}", url, requestContent));

                System.Net.HttpWebResponse rsp = CcbTradeUtil.CreatePostHttpResponse(url, requestContent, CcbTradeUtil.NoPswPayTimeOut);

                if (rsp == null)
                {
                    Logger.GetRoot().Info(string.Format("在中国建设银行中无感支付扣款时无应答，正在等待查询订单【{0}】...", requestConvert.OrderId));
                    // Thread.Sleep blocks the calling thread for 2000 ms before the confirming
                    // query.
                    System.Threading.Thread.Sleep(2000);
                    response = Query4NoPswPay(outreachServerIP,
                        outreachServerPort, requestConvert, userId, password,
                        enableApiMode, userCertFile, userCertFilePassword);
                    return response;
                }

                string responseString = HttpHelper.GetResponseString(rsp, System.Text.Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info(string.Format("在中国建设银行中无感支付扣款【{0}】的应答结果：{1}", requestConvert.OrderId, responseString));

                // The reply is deserialized as CcbNoPswPayResponse; the cast in the Result check
                // below depends on this concrete type.
                response = ObjectFactory.JsonDeserialize<CcbNoPswPayResponse>(responseString);

                if (!string.IsNullOrEmpty(response.ErrCode))
                {
                    Logger.GetRoot().Error(string.Format("在中国建设银行中无感支付扣款【{0}】时出现错误：{1}",requestConvert.OrderId, response.ErrMsg));
                }
                else if (((CcbNoPswPayResponse)response).Result == "U")
                {
                    // A Result of "U" is not taken as final: after the same 2-second wait, the
                    // gateway reply is replaced by the outreach query result.
                    Logger.GetRoot().Info(string.Format("在中国建设银行中无感支付扣款时不确定支付成功，正在等待查询订单【{0}】...", requestConvert.OrderId));
                    System.Threading.Thread.Sleep(2000);
                    response = Query4NoPswPay(outreachServerIP,
                        outreachServerPort,requestConvert,userId,password,
                        enableApiMode, userCertFile, userCertFilePassword);                    
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中无感支付扣款时出现错误。", ex);
                response = new CcbNoPswResponse("11", "在中国建设银行中无感支付扣款时出现错误。");
            }

            return response;
        }


        /// <summary>
        /// Builds the deduction request from plain values. An empty proInfo is replaced by the
        /// default description in the object overload.
        /// </summary>
        public CcbNoPswResponse NoPswPay(string key, string merChantId, string posId, string branchId, string authNo, string orderId, decimal amount, string proInfo,
            string userId, string password,
            bool enableApiMode, string userCertFile, string userCertFilePassword,            
            string outreachServerIP, int outreachServerPort)
        {
            CcbNoPswPayRequest request = new CcbNoPswPayRequest(merChantId, posId, branchId, authNo, orderId, amount, proInfo);
            return NoPswPay(key,request,userId,password,enableApiMode,userCertFile,userCertFilePassword, outreachServerIP, outreachServerPort); 
        }


        /// <summary>
        /// Same confirmation as Query4NoPswPay, for B2C deductions. A successful query ("000000")
        /// is mapped into a CcbB2CPayResponse; any other code gives an "11" response.
        /// </summary>
        private CcbB2CResponse Query4B2CPay(string outreachServerIP, int outreachServerPort,
            CcbB2CPayRequest payRequest, string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword)
        {
            CcbOutreachQueryResponse queryResponse =
                Query(outreachServerIP, outreachServerPort,
                    CcbTradeUtil.GenerateRequestSn(), payRequest.MerChantId,
                    userId, password,
                    enableApiMode, userCertFile, userCertFilePassword,
                     payRequest.OrderId) as CcbOutreachQueryResponse;
            if (queryResponse.ErrCode == "000000")
            {
                CcbB2CPayResponse response = CcbB2CPayResponse.From(queryResponse);
                Logger.GetRoot().Info(string.Format("经查询订单【{0}】支付结果为：{1},{2}。", payRequest.OrderId, response.Result, response.ErrMsg));
                return response;
            }
            else
            {
                Logger.GetRoot().Error(string.Format("B扫C（被扫）扣款出错，经查询无法确认订单【{0}】是否已支付：{1}", payRequest.OrderId, queryResponse.ErrMsg));
                return new CcbB2CResponse("11", string.Format("B扫C（被扫）扣款出错，经查询无法确认订单【{0}】是否已支付：{1}", payRequest.OrderId, queryResponse.ErrMsg));
            }
        }


        /// <summary>
        /// Handles three paths. With no reply, or with Result "U", the method waits 5 seconds and
        /// returns the outreach query result. With Result "Q", it waits WaitTime seconds, polls
        /// through B2CQuery, and settles the outcome from the polled result. A reply with ErrCode,
        /// or with any other Result, is returned as received. request must be a CcbB2CPayRequest;
        /// the cast and the signing happen before the try.
        /// </summary>
        public CcbB2CResponse B2CPay(string key, CcbB2CRequest request, string userId, string password,
            bool enableApiMode, string userCertFile, string userCertFilePassword,
            string outreachServerIP, int outreachServerPort)
        {
            string url = CcbTradeUtil.B2CPayGateway;
            CcbB2CResponse response = null;
            CcbB2CPayRequest requestConvert = (CcbB2CPayRequest)request;
            if (string.IsNullOrEmpty(requestConvert.ProInfo))
            {
                requestConvert.ProInfo = "缴停车费";
            }
            //签名
            string ccbParam = CcbTradeUtil.GenerateSign(key, requestConvert);
            url = string.Format("{0}?MERCHANTID={1}&POSID={2}&BRANCHID={3}&ccbParam={4}", url, request.MerChantId, request.PosId, request.BranchId, ccbParam);

            //访问接口
            try
            {
                string requestContent = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款：{0}\r\n {1}", url, requestContent));

                System.Net.HttpWebResponse rsp = CcbTradeUtil.CreatePostHttpResponse(url, requestContent, CcbTradeUtil.B2CPayTimeOut);

                if (rsp == null)
                {
                    Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款时无应答，正在等待查询订单【{0}】...", requestConvert.OrderId));
                    // Waits 5000 ms here, longer than the 2000 ms used for NoPsw deductions.
                    System.Threading.Thread.Sleep(5000);
                    response = Query4B2CPay(outreachServerIP,
                        outreachServerPort, requestConvert, userId, password,
                        enableApiMode, userCertFile, userCertFilePassword);
                    return response;
                }

                string responseString = HttpHelper.GetResponseString(rsp, System.Text.Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款【{0}】的应答结果：{1}", requestConvert.OrderId, responseString));

                response = ObjectFactory.JsonDeserialize<CcbB2CPayResponse>(responseString);
                // responseConvert refers to the same object as response, so setting Result or
                // WaitTime through it changes what is returned.
                CcbB2CPayResponse responseConvert = (CcbB2CPayResponse)response;

                if (!string.IsNullOrEmpty(response.ErrCode))
                {
                    Logger.GetRoot().Error(string.Format("在中国建设银行中B扫C（被扫）扣款【{0}】时出现错误：{1}", requestConvert.OrderId, response.ErrMsg));
                }
                else if (responseConvert.Result == "U")
                {
                    Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款时不确定支付成功，正在等待查询订单【{0}】...", requestConvert.OrderId));
                    System.Threading.Thread.Sleep(5000);
                    response = Query4B2CPay(outreachServerIP,
                        outreachServerPort, requestConvert, userId, password,
                        enableApiMode, userCertFile, userCertFilePassword);
                }
                else if (responseConvert.Result == "Q")
                {
                    Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款时需要等待客户付款，正在等待轮询支付结果【{0}】...", requestConvert.OrderId));
                    // WaitTime comes from the reply in seconds; for example "3" gives a 3000 ms
                    // sleep. A missing or non-numeric WaitTime makes int.Parse throw, and the
                    // catch turns that into an "11" response.
                    System.Threading.Thread.Sleep(int.Parse(responseConvert.WaitTime) * 1000);
                    // Polling starts at count 1. B2CQuery keeps calling itself until Result is no
                    // longer "Q" or the count reaches CcbTradeUtil.B2CQueryTimes. QrcodeType from
                    // the pay reply is passed on and must also parse as an integer.
                    CcbB2CResponse queryCallResponse = B2CQuery(key, requestConvert.MerChantId,requestConvert.PosId,
                        requestConvert.BranchId, requestConvert.OrderId, 1, int.Parse(responseConvert.QrcodeType));
                    if (queryCallResponse.Result == "U")
                    {   
                        Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款轮询后不确定支付成功，正在等待查询订单【{0}】...", requestConvert.OrderId));
                        System.Threading.Thread.Sleep(5000);
                        response = Query4B2CPay(outreachServerIP,
                            outreachServerPort, requestConvert, userId, password,
                            enableApiMode, userCertFile, userCertFilePassword);
                    }
                    else if (queryCallResponse.Result == "Q")
                    {
                        // If the result is still "Q" once polling is exhausted, the order is
                        // voided. The void reply, converted to a pay response, becomes the result.
                        CcbB2CVoidPaymentResponse voidPaymentResponse = B2CVoidPayment(key, requestConvert.MerChantId,
                        requestConvert.PosId, requestConvert.BranchId, requestConvert.OrderId,int.Parse(responseConvert.QrcodeType)) as CcbB2CVoidPaymentResponse;                            
                        response = CcbB2CPayResponse.From(voidPaymentResponse);
                    }
                    else if (queryCallResponse.Result == "Y")
                    {
                        // When polling confirms success, the original pay reply is returned with
                        // Result set to "Y" and WaitTime cleared.
                        responseConvert.Result = "Y";
                        responseConvert.WaitTime = "";
                    }
                    else
                    {
                        // Any other polled outcome copies the polled Result, ErrCode and ErrMsg
                        // over those of the original reply.
                        response.Result = queryCallResponse.Result;
                        response.ErrCode = queryCallResponse.ErrCode;
                        response.ErrMsg = queryCallResponse.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中B扫C（被扫）扣款时出现错误。", ex);
                response = new CcbB2CResponse("11", "在中国建设银行中B扫C（被扫）扣款时出现错误。");
            }

            return response;
        }


        /// <summary>
        /// Builds the B2C pay request around the scanned qrcode and hands it to the object
        /// overload.
        /// </summary>
        public CcbB2CResponse B2CPay(string key, string merChantId, string posId, string branchId, string qrcode, string orderId, decimal amount, string proInfo, string userId, string password, 
            bool enableApiMode, string userCertFile, string userCertFilePassword,
            string outreachServerIP, int outreachServerPort)
        {
            CcbB2CPayRequest request = new CcbB2CPayRequest(merChantId, posId, branchId, qrcode, orderId, amount, proInfo);
            return B2CPay(key, request, userId, password, enableApiMode, userCertFile, userCertFilePassword, outreachServerIP, outreachServerPort);
        }


        /// <summary>
        /// Polls B2C payment status and calls itself again while the result is "Q". Each round
        /// sleeps WaitTime seconds, increments QueryTime on the same request object and resends.
        /// For example, with B2CQueryTimes 3 and a start of 1, at most three calls are made before
        /// a "Q" reply is handed back. A "U" result returns the reply at once. A reply with
        /// ErrCode, or any other result, falls through and is returned as well.
        /// </summary>
        public CcbB2CResponse B2CQuery(string key, CcbB2CRequest request)
        {
            string url = CcbTradeUtil.B2CPayGateway;
            CcbB2CResponse response = null;

            CcbB2CQueryRequest requestConvert = (CcbB2CQueryRequest)request;
            //签名
            string ccbParam = CcbTradeUtil.GenerateSign(key,requestConvert);
            url = string.Format("{0}?MERCHANTID={1}&POSID={2}&BRANCHID={3}&ccbParam={4}", url, request.MerChantId, request.PosId, request.BranchId, ccbParam);
                        
            //访问接口
            try
            {
                string requestContent = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）轮询支付结果：{0}\r\n {1}", url, requestContent));

                // Reuses the pre-query timeout; B2CVoidPayment does the same.
                System.Net.HttpWebResponse rsp = CcbTradeUtil.CreatePostHttpResponse(url, requestContent, CcbTradeUtil.NoPswPreQueryTimeOut);

                if (rsp == null)
                {
                    Logger.GetRoot().Error("在中国建设银行中B扫C（被扫）轮询支付结果时无应答。");
                    return new CcbB2CResponse("11", "在中国建设银行中B扫C（被扫）轮询支付结果时无应答");
                }

                string responseString = HttpHelper.GetResponseString(rsp, System.Text.Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info("在中国建设银行中B扫C（被扫）轮询支付结果的应答结果：" + responseString);

                response = ObjectFactory.JsonDeserialize<CcbB2CQueryResponse>(responseString);
                CcbB2CQueryResponse responseConvert = (CcbB2CQueryResponse)response;

                if (!string.IsNullOrEmpty(responseConvert.ErrCode))
                {
                    Logger.GetRoot().Error(string.Format("在中国建设银行中B扫C（被扫）轮询支付结果时出现错误：{0}", responseConvert.ErrMsg));                    
                }
                else if( responseConvert.Result == "U" )
                {
                    return responseConvert;
                }
                else if (responseConvert.Result == "Q")
                {
                    if (requestConvert.QueryTime >= CcbTradeUtil.B2CQueryTimes)
                    {                        
                        return responseConvert;
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）扣款时需要等待客户付款，正在等待轮询支付结果【{0}】...",requestConvert.OrderId));
                        System.Threading.Thread.Sleep(int.Parse(responseConvert.WaitTime) * 1000);
                        // The recursive call signs the request again after QueryTime has changed.
                        ++requestConvert.QueryTime;
                        return B2CQuery(key, requestConvert);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中B扫C（被扫）轮询支付结果时出现错误。", ex);
                response = new CcbB2CResponse("11", "在中国建设银行中B扫C（被扫）轮询支付结果时出现错误。");
            }

            return response;
        }


        /// <summary>
        /// queryTime is the starting poll count, which is compared against
        /// CcbTradeUtil.B2CQueryTimes.
        /// </summary>
        public CcbB2CResponse B2CQuery(string key, string merChantId, string posId, string branchId, string orderId, int queryTime, int qrcodeType)
        {
            CcbB2CQueryRequest request = new CcbB2CQueryRequest(merChantId, posId, branchId, orderId, queryTime, qrcodeType);
            return B2CQuery(key, request);
        }


        /// <summary>
        /// Voids a B2C order. As with the pre-query, a missing reply or an exception returns an
        /// "11" response and no follow-up query is made. A reply with ErrCode is logged and
        /// returned. request must be a CcbB2CVoidPaymentRequest.
        /// </summary>
        public CcbB2CResponse B2CVoidPayment(string key, CcbB2CRequest request)
        {
            string url = CcbTradeUtil.B2CPayGateway;
            CcbB2CResponse response = null;

            CcbB2CVoidPaymentRequest requestConvert = (CcbB2CVoidPaymentRequest)request;
            //签名
            string ccbParam = CcbTradeUtil.GenerateSign(key, requestConvert);
            url = string.Format("{0}?MERCHANTID={1}&POSID={2}&BRANCHID={3}&ccbParam={4}", url, request.MerChantId, request.PosId, request.BranchId, ccbParam);

            //访问接口
            try
            {
                string requestContent = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国建设银行中B扫C（被扫）支付宝/微信订单撤销：{0}\r\n {1}", url, requestContent));

                System.Net.HttpWebResponse rsp = CcbTradeUtil.CreatePostHttpResponse(url, requestContent, CcbTradeUtil.NoPswPreQueryTimeOut);

                if (rsp == null)
                {
                    Logger.GetRoot().Error("在中国建设银行中B扫C（被扫）支付宝/微信订单撤销时无应答。");
                    return new CcbB2CResponse("11", "在中国建设银行中B扫C（被扫）支付宝/微信订单撤销时无应答");
                }

                string responseString = HttpHelper.GetResponseString(rsp, System.Text.Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info("在中国建设银行中B扫C（被扫）支付宝/微信订单撤销的应答结果：" + responseString);

                response = ObjectFactory.JsonDeserialize<CcbB2CVoidPaymentResponse>(responseString);                

                if (!string.IsNullOrEmpty(response.ErrCode))
                {
                    Logger.GetRoot().Error(string.Format("在中国建设银行中B扫C（被扫）支付宝/微信订单撤销时出现错误：{0}", response.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中B扫C（被扫）支付宝/微信订单撤销时出现错误。", ex);
                response = new CcbB2CResponse("11", "在中国建设银行中B扫C（被扫）支付宝/微信订单撤销时出现错误。");
            }

            return response;
        }


        /// <summary>
        /// Builds the void request from the IDs, the order number and the QR code type.
        /// </summary>
        public CcbB2CResponse B2CVoidPayment(string key, string merChantId, string posId, string branchId, string orderId, int qrcodeType)
        {
            CcbB2CVoidPaymentRequest request = new CcbB2CVoidPaymentRequest(merChantId, posId, branchId, orderId, qrcodeType);
            return B2CVoidPayment(key, request);
        }


        /// <summary>
        /// Fetches a C2B QR code in two HTTP steps. First, a MAC-signed request to
        /// CcbTradeUtil.PayGateway returns a PAYURL; then the private overload posts to that PAYURL
        /// to get the QR URL. Only returnType 3 is accepted. Any other returnType, a missing reply
        /// or an exception yields CcbC2BResponse("false"). A first-step reply whose Success is not
        /// "true" is returned as is.
        /// </summary>
        public CcbC2BResponse GetQrcode(string key, string merChantId, string posId, string branchId, 
            string orderId, decimal totalAmount, int returnType = 3, int timeout = 5, string remark1 = null, string remark2 = null, string proInfo = "缴停车费")
        {
            if (returnType != 3)
            {
                Logger.GetRoot().Error(string.Format("在中国建设银行中获取二维码时出现错误：返回类型({0}）不支持。",returnType));
                return new CcbC2BResponse("false");
            }
            
            string payUrl = CcbTradeUtil.PayGateway;
            CcbC2BResponse response = null;

            // A timeout of zero falls back to 5 minutes; other values, negative ones included, are
            // used unchanged.
            if (timeout == 0)
            {
                timeout = 5;
            }

            // Only the last 30 characters of the key enter the MAC; for example, a 40-character
            // key keeps characters 10 through 39.
            if (key.Length > 30)
            {
                //截取后三十位
                key = key.Substring(key.Length - 30); 

            }

            if (string.IsNullOrEmpty(proInfo))
            {
                proInfo = "缴停车费";
            }

            // The expiry sent as TIMEOUT is now plus timeout minutes; for example, 10:00 with
            // timeout 5 gives 10:05, formatted by DateUtil.ToLongText.
            string strTime = DateUtil.ToLongText(DateTime.Now.AddMinutes(timeout));

            // CURCODE and TXCODE are fixed, and this parameter string is exactly what gets hashed
            // for the MAC.
            string payParam = "MERCHANTID={0}&POSID={1}&BRANCHID={2}&ORDERID={3}&PAYMENT={4}&CURCODE=01&TXCODE=530550&REMARK1={5}&REMARK2={6}&RETURNTYPE={7}&TIMEOUT={8}";
            // The amount is formatted with two decimals, so 12.5 becomes "12.50"; null remarks
            // format as empty strings.
            string message = string.Format(payParam, merChantId, posId,branchId,
                orderId, totalAmount.ToString("F2"),
                remark1, remark2, returnType,
                strTime);
            // The MAC is the MD5 of the parameter string followed by &PUB= and the key. PUB itself
            // is never sent, and PROINFO is added after the MAC, so the MAC does not cover it.
            string temp = string.Format("{0}&PUB={1}", message, key);
            string mac = SecurityUtil.Md5Hash(temp);
            
            // PayGateway is followed directly by '&'. PROINFO is passed through JScript escape,
            // which turns non-ASCII characters into %uXXXX sequences.
            payUrl = string.Format("{0}&{1}&MAC={2}&PROINFO={3}", payUrl, message, mac,Microsoft.JScript.GlobalObject.escape(proInfo));
            

            try
            {
                Logger.GetRoot().Info(string.Format("在中国建设银行中获取二维码PAYURL：{0}", payUrl));

                // Posts an empty body, because every parameter travels in the URL.
                System.Net.HttpWebResponse rsp = CcbTradeUtil.CreatePostHttpResponse(payUrl, "", 5000);

                if (rsp == null)
                {
                    Logger.GetRoot().Error("在中国建设银行中获取二维码PAYURL时无应答。");
                    return new CcbC2BResponse("false");
                }

                string responseString = HttpHelper.GetResponseString(rsp, System.Text.Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info("在中国建设银行中获取二维码PAYURL的应答结果：" + responseString);
                response = ObjectFactory.JsonDeserialize<CcbC2BGetPayUrlResponse>(responseString);
                if (!"true".Equals(response.Success))
                {
                    Logger.GetRoot().Error("在中国建设银行中获取二维码PAYURL失败");                   
                }
                else
                {
                    // Second step. An empty PayUrl makes the private overload throw before its own
                    // try; the catch below turns that into a "false" response.
                    response = GetQrcode(((CcbC2BGetPayUrlResponse)response).PayUrl);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中获取二维码PAYURL时出现错误。", ex);
                return new CcbC2BResponse("false");
            }

            return response;
        }

        /// <summary>
        /// Throws when payUrl is empty. Otherwise it posts an empty body to payUrl and returns the
        /// deserialized reply, URL-decoding QrUrl as UTF-8 only when Success is "true". An
        /// unsuccessful reply is still returned, with QrUrl left as received. No reply, or an
        /// exception, gives CcbC2BResponse("false").
        /// </summary>
        private CcbC2BResponse GetQrcode(string payUrl)
        {
            CcbC2BResponse response = null;
            if (string.IsNullOrEmpty(payUrl))
            {
                throw new Exception("获取二维码的PAYURL为空");
            }
            try
            {
                Logger.GetRoot().Info(string.Format("在中国建设银行中获取二维码QRURL：{0}", payUrl));

                System.Net.HttpWebResponse rsp = CcbTradeUtil.CreatePostHttpResponse(payUrl, "", 5000);
                if (rsp == null)
                {
                    Logger.GetRoot().Error("在中国建设银行中获取二维码QRURL时无应答。");
                    return new CcbC2BResponse("false");
                }

                string responseString = HttpHelper.GetResponseString(rsp, System.Text.Encoding.GetEncoding("utf-8"));

                Logger.GetRoot().Info("在中国建设银行中获取二维码QRURL的应答结果：" + responseString);
                CcbC2BGetQrUrlResponse responseConvert = ObjectFactory.JsonDeserialize<CcbC2BGetQrUrlResponse>(responseString);
                if (!"true".Equals(responseConvert.Success))
                {
                    Logger.GetRoot().Error("在中国建设银行中获取二维码QRURL失败"); 
                    
                }
                else
                {
                    responseConvert.QrUrl = HttpHelper.UrlDecode(responseConvert.QrUrl, "utf-8");
                }
                response = responseConvert;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中获取二维码QRURL时出现错误。", ex);
                response = new CcbC2BResponse("false");
            }

            return response;            
        }

        /// <summary>
        /// An empty TxCode defaults to "5W1001". An empty reply string yields null rather than an
        /// error response, so callers must handle null. An exception yields a base
        /// CcbOutreachResponse with code "11" and the exception's message.
        /// </summary>
        public CcbOutreachResponse ConnectOutreach(string outreachServerIP, int outreachServerPort,
            bool enableApiMode, string userCertFile, string userCertFilePassword,
            CcbOutreachRequest request)
        {
            CcbOutreachResponse response = null;

            if (string.IsNullOrEmpty(request.TxCode))
            {
                request.TxCode = "5W1001";
            }

            try
            {
                Logger.GetRoot().Info(string.Format("在中国建设银行外联平台启动连接交易：{0}", request.RequestSn));

                string responseString = CcbTradeUtil.SendOutreachRequest(outreachServerIP, outreachServerPort,
                    enableApiMode, userCertFile, userCertFilePassword, request);

                // Outreach replies are read as XML, unlike the JSON gateway replies above.
                response = string.IsNullOrEmpty(responseString) ? null :
                    ObjectFactory.XmlDataDeserialize<CcbOutreachConnectResponse>(responseString);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行外联平台启动连接交易时出现错误。",ex);
                response = new CcbOutreachResponse("11",ex.Message);
            }

            return response;
        }


        /// <summary>
        /// Builds a connect request with transaction code 5W1001 and an empty connect body, then
        /// sends it through the object overload.
        /// </summary>
        public CcbOutreachResponse ConnectOutreach(string outreachServerIP, int outreachServerPort,
            string requestSn, string custId, string userId, string password,
            bool enableApiMode, string userCertFile, string userCertFilePassword)
        {
            CcbOutreachRequest request = new CcbOutreachRequest(requestSn, custId, userId, password, "5W1001");
            CcbOutreachConnectRequestBody responseBody = new CcbOutreachConnectRequestBody();
            request.Body = responseBody;

            return ConnectOutreach(outreachServerIP, outreachServerPort, 
                enableApiMode, userCertFile, userCertFilePassword, request); 
        }


        /// <summary>
        /// Same pattern as ConnectOutreach: TxCode defaults to "5W1004" and the reply is read as
        /// CcbOutreachRefundResponse. An empty reply gives null, and an exception gives an "11"
        /// response with the exception's message.
        /// </summary>
        public CcbOutreachResponse Refund(string outreachServerIP, int outreachServerPort,
           bool enableApiMode, string userCertFile, string userCertFilePassword,
            CcbOutreachRequest request)
        {
            CcbOutreachResponse response = null;

            if (string.IsNullOrEmpty(request.TxCode))
            {
                request.TxCode = "5W1004";
            }

            try
            {
                Logger.GetRoot().Info(string.Format("在中国建设银行中交易退款：{0}", request.RequestSn));

                string responseString = CcbTradeUtil.SendOutreachRequest(outreachServerIP, outreachServerPort, enableApiMode, userCertFile, userCertFilePassword, request);

                response = string.IsNullOrEmpty(responseString) ? null :
                    ObjectFactory.XmlDataDeserialize<CcbOutreachRefundResponse>(responseString);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中交易退款时出现错误。",ex);
                response = new CcbOutreachResponse("11", ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Builds a refund request with transaction code 5W1004; its body carries the amount, the
        /// order number and refundCode.
        /// </summary>
        public CcbOutreachResponse Refund(string outreachServerIP, int outreachServerPort,
            string requestSn, string custId, string userId, string password,
            bool enableApiMode, string userCertFile, string userCertFilePassword,
            decimal money, string orderNo, string refundCode)
        {
            CcbOutreachRequest request = new CcbOutreachRequest(requestSn, custId, userId, password, "5W1004");
            CcbOutreachRefundRequestBody responseBody = new CcbOutreachRefundRequestBody(money,orderNo, refundCode);
            request.Body = responseBody;

            return Refund(outreachServerIP, outreachServerPort, enableApiMode, userCertFile, userCertFilePassword, request); 
        }


        /// <summary>
        /// TxCode defaults to "5W1002" and the reply is read as CcbOutreachQueryResponse.
        /// Query4NoPswPay and Query4B2CPay reach this method through the orderNo overload and cast
        /// its result to that type with as.
        /// </summary>
        public CcbOutreachResponse Query(string outreachServerIP, int outreachServerPort,
           bool enableApiMode, string userCertFile, string userCertFilePassword,
            CcbOutreachRequest request)
        {
            CcbOutreachResponse response = null;

            if (string.IsNullOrEmpty(request.TxCode))
            {
                request.TxCode = "5W1002";
            }

            try
            {
                Logger.GetRoot().Info(string.Format("在中国建设银行中交易状态查询：{0}", request.RequestSn));

                string responseString = CcbTradeUtil.SendOutreachRequest(outreachServerIP, outreachServerPort, enableApiMode, userCertFile, userCertFilePassword, request);

                response = string.IsNullOrEmpty(responseString) ? null :
                    ObjectFactory.XmlDataDeserialize<CcbOutreachQueryResponse>(responseString);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中交易状态查询时出现错误。",ex);
                response = new CcbOutreachResponse("11", ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Builds a status query for one order number with transaction code 5W1002. The
        /// confirmation helpers pass a freshly generated requestSn and the merchant ID as custId.
        /// </summary>
        public CcbOutreachResponse Query(string outreachServerIP, int outreachServerPort,
            string requestSn, string custId, string userId, string password,
            bool enableApiMode, string userCertFile, string userCertFilePassword,
             string orderNo)
        {
            CcbOutreachRequest request = new CcbOutreachRequest(requestSn, custId, userId, password, "5W1002");
            CcbOutreachQueryRequestBody responseBody = new CcbOutreachQueryRequestBody(orderNo);
            request.Body = responseBody;

            return Query(outreachServerIP, outreachServerPort, enableApiMode, userCertFile, userCertFilePassword, request);
        }


    }
}
