/*
 * Client for the parking no-password payment platform, covering pre-query, charge, refund, entry
 * and exit uploads, charge query and refund query. Each operation has a convenience overload that
 * builds the matching request object and delegates to an overload taking a UmsParkingRequest.
 * Queries are signed with GenerateSign and sent as a GET whose query string is the sorted
 * parameters plus a signature parameter; charge, refund and uploads are signed with
 * GenerateSignNoSort and POST the body from GenerateSendData. Each public request overload writes
 * Sign onto the caller's request object, logs the exchange, deserializes the JSON reply into that
 * operation's response type, and turns no reply or any exception into a 999 response instead of
 * throwing. A successful refund is followed by polling the refund query, so the refund result is
 * then the query's result.
 */
using System;
using System.Text;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Runtime.Serialization;
using tordenia.Util;
using System.Threading;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 提供接口访问中国银联智慧通行的Business对象，该Business对象封装了智慧通行的接口方法，即支持用户对智慧通行接口的功能调用（如调用查询功能NoPswPayQuery）
    /// </summary>
    [DataContract]
    public class UmsParkingTradeBusiness : UmsParkingTradeService
    {
        /// <summary>
        /// 无感支付预查询
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <param name="request">请求</param>
        /// <returns></returns>
        public UmsParkingResponse NoPswPreQuery(string key, UmsParkingRequest request)
        {
            // Set on every path: the deserialized reply, or a 999 response from the catch below.
            UmsParkingResponse result = null;
            try
            {
                // The sorted parameters form the GET query string; GenerateSign, the sorting
                // variant, then signs the same request.
                string objData = UmsParkingTradeUtil.GetSortedUrlParams(request);
                request.Sign = UmsParkingTradeUtil.GenerateSign(key, request);

                // For example, with parameters a=1 and b=2 and signature S the URL becomes
                // NoPswPreQueryUrl?a=1&b=2&signature=S.
                string requestUrl = string.Format("{0}?{1}&signature={2}", UmsParkingTradeUtil.NoPswPreQueryUrl, objData, request.Sign);
                Logger.GetRoot().Info(string.Format("在银联智慧通行中无感支付预查询：{0}", requestUrl));
                // A null response stands for no reply; the method then returns a 999 response from
                // inside the try instead of throwing.
                HttpWebResponse response = UmsParkingTradeUtil.CreateGetHttpResponse(requestUrl, UmsParkingTradeUtil.NoPswPreQueryTimeOut);
                if (response == null)
                {
                    Logger.GetRoot().Error("在银联智慧通行中无感支付预查询时无应答。");

                    return new UmsParkingResponse(999, "在银联智慧通行中无感支付预查询时无应答");
                }

                string resData = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在银联智慧通行中无感支付预查询的应答结果：" + resData);

                // Read as the pre-query response subtype but returned through the base type; any
                // exception while reading or deserializing is caught below and becomes code 999.
                result = ObjectFactory.JsonDeserialize<UmsParkingPayPreQueryResponse>(resData);

                // A nonzero ErrCode is only logged; the platform's reply is still returned, so
                // callers must check ErrCode themselves.
                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error(string.Format("在银联智慧通行中无感支付预查询时出现错误：{0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联智慧通行中无感支付预查询时出现错误。", ex);
                // Transport, cast and parse failures share code 999 with the no-reply case; only
                // the message text differs.
                result = new UmsParkingResponse(999, "在银联智慧通行中无感支付预查询时出现错误。");
            }
            return result;
        }

        /// <summary>
        /// 无感支付预查询
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <param name="appId">智慧通行分配的小程序应用编号</param>
        /// <param name="carNo">车牌号</param>
        /// <returns></returns>
        public UmsParkingResponse NoPswPreQuery(string key, string appId, string carNo)
        {
            // Builds the pre-query request from the app number and plate and reuses the
            // request-based overload.
            UmsParkingPayPreQueryRequest request = new UmsParkingPayPreQueryRequest(appId, carNo);
            return NoPswPreQuery(key, request);
        }

        /// <summary>
        /// 无感支付扣款
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <returns></returns>
        public UmsParkingResponse NoPswPay(string key, UmsParkingRequest request)
        {
            UmsParkingResponse result = null;

            string requestUrl = UmsParkingTradeUtil.NoPswPayUrl;

            try
            {
                // A direct cast: a request of any other type throws here, before anything is
                // signed or sent, and the catch turns that into code 999.
                UmsParkingPayRequest r = (UmsParkingPayRequest)request;
                // POST requests use the non-sorting signature variant, unlike the GET queries.
                request.Sign = UmsParkingTradeUtil.GenerateSignNoSort(key, request);

                // Generated after Sign has been assigned, so the body is built from the already
                // signed request.
                string sendData = UmsParkingTradeUtil.GenerateSendData(request);

                Logger.GetRoot().Info(string.Format("在银联智慧通行中无感支付扣款：{0}\r\n {1}", requestUrl, sendData));

                // Each operation passes its own timeout setting from UmsParkingTradeUtil.
                HttpWebResponse response = UmsParkingTradeUtil.CreatePostHttpResponse(requestUrl, sendData, UmsParkingTradeUtil.NoPswPayTimeOut);
                if (response == null)
                {
                    // The order number from the typed request identifies the charge in the log.
                    Logger.GetRoot().Error(string.Format("在银联智慧通行中无感支付扣款请求【{0}】时无应答。", r.Data.OutTradeNo));

                    return new UmsParkingResponse(999, "在银联智慧通行中无感支付扣款请求时无应答。");
                }

                string resData = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info(string.Format("在银联智慧通行中无感支付扣款【{0}】的应答结果：{1}",
                    r.Data.OutTradeNo, resData));

                result = ObjectFactory.JsonDeserialize<UmsParkingPayResponse>(resData);

                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error(string.Format("在银联智慧通行中无感支付扣款时出现错误：{0}", result.ErrMsg));
                }
                else
                {
                    // Logged only when ErrCode is 0.
                    Logger.GetRoot().Info(string.Format("在银联智慧通行中无感支付下单【{0}】成功。", r.Data.OutTradeNo));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联智慧通行中无感支付扣款时出现错误。", ex);
                result = new UmsParkingResponse(999, "在银联智慧通行中无感支付扣款时出现错误。");
            }
            return result;
        }

        /// <summary>
        /// 无感支付扣款
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <param name="appId">智慧通行分配的小程序应用编号</param>
        /// <param name="industryCode">商户在智慧通行平台的行业编号</param>
        /// <param name="parkCode">停车场编号</param>
        /// <param name="parkName">停车场名称</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="outTradeNo">平台侧订单号</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="outTime">离场时间</param>
        /// <param name="orderDate">下单时间</param>
        /// <param name="amount">停车应支付金额</param>
        /// <param name="syncId"> 同步标识</param>
        /// <param name="payCallback"> 异步通知回调地址</param>
        /// <returns></returns>
        public UmsParkingResponse NoPswPay(string key, string appId, string industryCode, string parkCode, string parkName, 
                                string carNo, string outTradeNo, DateTime inTime, DateTime outTime, DateTime orderDate, 
                                int amount, string syncId, string payCallback)
        {
            // AppId and IndustryCode sit on the outer request; the charge details go into Data.
            UmsParkingPayRequest request = new UmsParkingPayRequest();
            request.AppId = appId;
            request.IndustryCode = industryCode;

            // parkCode goes into the payload and is copied again into the ReqReserved block
            // created next.
            UmsParkingPayRequestData data = new UmsParkingPayRequestData(parkCode, parkName, carNo, outTradeNo,
                    inTime, outTime, orderDate, amount, syncId, payCallback);
            data.ReqReserved = new UmsParkingPayRequestDataReserved();
            data.ReqReserved.ParkCode = parkCode;
            request.Data = data;

            return NoPswPay(key, request);
        }

        /// <summary>
        /// 无感支付退款
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <returns></returns>
        public UmsParkingResponse NoPswRefund(string key, UmsParkingRequest request)
        {
            UmsParkingResponse result = null;

            string requestUrl = UmsParkingTradeUtil.NoPswPayRefundUrl;

            try
            {
                 // With as, a request of another type yields null instead of throwing here; r is
                 // first dereferenced on the success path below, where a null would end in the
                 // catch.
                 UmsParkingRefundRequest r = request as UmsParkingRefundRequest;
                request.Sign = UmsParkingTradeUtil.GenerateSignNoSort(key, request);

                string sendData = UmsParkingTradeUtil.GenerateSendData(request);

                Logger.GetRoot().Info(string.Format("在银联智慧通行中无感支付退款：{0}\r\n {1}", requestUrl, sendData));

                HttpWebResponse response = UmsParkingTradeUtil.CreatePostHttpResponse(requestUrl, sendData, UmsParkingTradeUtil.NoPswPayRefundTimeOut);
                if (response == null)
                {
                    Logger.GetRoot().Error("在银联智慧通行中无感支付退款时无应答。");

                    return new UmsParkingResponse(999, "在银联智慧通行中无感支付退款时无应答");
                }

                string resData = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在银联智慧通行中无感支付退款的应答结果：" + resData);

                // Kept in its own typed variable because the success path needs t.Data.UpRefundId.
                UmsParkingRefundResponse t =ObjectFactory.JsonDeserialize<UmsParkingRefundResponse>(resData);
                if (t.ErrCode != 0)
                {
                    // Only on error is the refund reply itself returned; on success result is
                    // replaced by the refund query outcome.
                    result = t;

                    Logger.GetRoot().Error(string.Format("在银联智慧通行中无感支付退款时出现错误：{0}", result.ErrMsg));
                }
                else
                {
                    //退款下载成功时退款下单更改了退款单的信息，测试中发现退款获取马上查询状态不正确，需要等待200毫秒再查询
                    //查询状态
                    Logger.GetRoot().Error(string.Format("在银联智慧通行中无感支付退款请求成功，准备查询订单状态...【{0}】",
                        r.Data.OutTradeNo));
                    // The wait runs only after a zero ErrCode and before the first status query,
                    // and it blocks the calling thread.
                    Thread.Sleep(200);

                    // The query pairs the outer AppId and the order number with UpRefundId, the
                    // platform's refund id from the reply; the value then returned to the caller
                    // is the refund query response, refreshed while the refund status stays 2 or
                    // 3.
                    UmsParkingRefundQueryRequest refundQueryRequest = new UmsParkingRefundQueryRequest(request.AppId, r.Data.OutTradeNo, t.Data.UpRefundId);
                    // The follow-up query can run up to 150 times at 0.5 s apart, so a pending
                    // refund can block this thread for about 75 s.
                    result = NoPswRefundQuery(key, refundQueryRequest, 150);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联智慧通行中无感支付退款时出现错误。", ex);
                result = new UmsParkingResponse(999, "在银联智慧通行中无感支付退款时出现错误。");
            }
            return result;
        }

        /// <summary>
        /// 无感支付退款
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <returns></returns>
        public UmsParkingResponse NoPswRefund(string key, string appId, string carNo, string outTradeNo, string refundId, int amount, string refundCallback)
        {
            // Only AppId is set on the outer request; everything else goes into the payload.
            UmsParkingRefundRequest request = new UmsParkingRefundRequest();
            request.AppId = appId;

            UmsParkingRefundRequestData data = new UmsParkingRefundRequestData(carNo, outTradeNo, refundId, amount, refundCallback);
            request.Data = data;

            return NoPswRefund(key, request);
        }


        /// <summary>
        /// 上送入场信息
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <returns></returns>
        public UmsParkingResponse UploadParkIn(string key, UmsParkingRequest request)
        {
            UmsParkingResponse result = null;

            string requestUrl = UmsParkingTradeUtil.UploadParkInUrl;

            try
            {
                // No cast here, so any UmsParkingRequest subtype is signed and posted as given.
                request.Sign = UmsParkingTradeUtil.GenerateSignNoSort(key, request);

                string sendData = UmsParkingTradeUtil.GenerateSendData(request);

                Logger.GetRoot().Info(string.Format("在银联智慧通行中无感支付入场信息上送：{0}\r\n {1}", requestUrl, sendData));

                HttpWebResponse response = UmsParkingTradeUtil.CreatePostHttpResponse(requestUrl, sendData, UmsParkingTradeUtil.UploadParkInTimeOut);
                if (response == null)
                {
                    Logger.GetRoot().Error("在银联智慧通行中无感支付入场信息上送时无应答。");

                    return new UmsParkingResponse(999, "在银联智慧通行中无感支付入场信息上送时无应答");
                }

                string resData = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在银联智慧通行中无感支付入场信息上送的应答结果：" + resData);

                // Read as the entry response subtype.
                result = ObjectFactory.JsonDeserialize<UmsParkingInResponse>(resData);

                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error(string.Format("在银联智慧通行中无感支付入场信息上送时出现错误：{0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联智慧通行中无感支付入场信息上送时出现错误。", ex);
                result = new UmsParkingResponse(999, "在银联智慧通行中无感支付入场信息上送时出现错误。");
            }
            return result;
        }

        /// <summary>
        /// 上送入场信息
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <returns></returns>
        /// <param name="appId">智慧通行分配的小程序应用编号</param>
        /// <param name="parkCode">停车场编号</param>
        /// <param name="parkName">停车场名称</param>
        /// <param name="refNo">流水编号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="inTime">入场时间</param>
        public UmsParkingResponse UploadParkIn(string key, string appId, string parkCode, string parkName, string refNo, string carNo, DateTime inTime)
        {
            // AppId goes on the outer request and the entry details into the payload, in
            // constructor order park code, park name, serial, plate, entry time.
            UmsParkingInRequest request = new UmsParkingInRequest();
            request.AppId = appId;

            UmsParkingInRequestData data = new UmsParkingInRequestData(parkCode, parkName,  refNo,  carNo,  inTime);
            request.Data = data;

            return UploadParkIn(key, request);
        }

        /// <summary>
        /// 上送离场信息
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <returns></returns>
        public UmsParkingResponse UploadParkOut(string key, UmsParkingRequest request)
        {
            string requestUrl = UmsParkingTradeUtil.UploadParkOutUrl;
            UmsParkingResponse result = null;

            try
            {
                // Same flow as UploadParkIn, with the exit URL, timeout and response type.
                request.Sign = UmsParkingTradeUtil.GenerateSignNoSort(key, request);

                string sendData = UmsParkingTradeUtil.GenerateSendData(request);

                Logger.GetRoot().Info(string.Format("在银联智慧通行中无感支付离场信息上送：{0}\r\n {1}", requestUrl, sendData));

                HttpWebResponse response = UmsParkingTradeUtil.CreatePostHttpResponse(requestUrl, sendData, UmsParkingTradeUtil.UploadParkOutTimeOut);
                if (response == null)
                {
                    Logger.GetRoot().Error("在银联智慧通行中无感支付离场信息上送时无应答。");

                    return new UmsParkingResponse(999, "在银联智慧通行中无感支付离场信息上送时无应答");
                }

                string resData = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在银联智慧通行中无感支付离场信息上送的应答结果：" + resData);

                result = ObjectFactory.JsonDeserialize<UmsParkingOutResponse>(resData);

                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error(string.Format("在银联智慧通行中无感支付离场信息上送时出现错误：{0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联智慧通行中无感支付离场信息上送时出现错误。", ex);
                result = new UmsParkingResponse(999, "在银联智慧通行中无感支付离场信息上送时出现错误。");
            }
            return result;
        }

        /// <summary>
        /// 上送离场信息
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <returns></returns>
        /// <param name="appId">智慧通行分配的小程序应用编号</param>
        /// <param name="parkCode">停车场编号</param>
        /// <param name="parkName">停车场名称</param>
        /// <param name="refNo">流水编号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="outTime">离场时间</param>
        public UmsParkingResponse UploadParkOut(string key, string appId, string parkCode, string parkName, string refNo, string carNo, DateTime inTime, DateTime outTime)
        {
            // Same as the entry overload, plus the exit time.
            UmsParkingOutRequest request = new UmsParkingOutRequest();
            request.AppId = appId;

            UmsParkingOutRequestData data = new UmsParkingOutRequestData(parkCode, parkName, refNo, carNo, inTime, outTime);
            request.Data = data;

            return UploadParkOut(key, request);
        }

        /// <summary>
        /// 无感支付扣款查询
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <returns></returns>
        private UmsParkingResponse NoPswPayQuery(string key, UmsParkingRequest request, int tryNum)
        {
            // Polling overload: each call makes one query and counts tryNum down, so at most
            // tryNum queries are sent; with tryNum 3 and status 1 every time, it queries, sleeps,
            // queries, sleeps, queries, then returns the third reply.
            UmsParkingResponse result = NoPswPayQuery(key, request);
            tryNum--;
            // Only a successful query is inspected; a failed one, including a 999, is returned at
            // once without retry.
            if (result.ErrCode == 0)
            {
                //交易状态：1等待支付，2正在支付，3支付成功，4支付失败，5订单关闭
                if (((UmsParkingPayQueryResponse)result).Data.PayStatus == 1 && tryNum > 0)
                {
                    //停0.5秒继续查询
                    Thread.Sleep(500);

                    // Each retry adds one level of recursion, up to tryNum levels; only status 1
                    // keeps polling, so a status 2 reply ends the loop.
                    return NoPswPayQuery(key, request, tryNum);
                }
                else
                    return result;
            }
            else 
                return result;
        }

        /// <summary>
        /// 无感支付扣款查询
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <returns></returns>
        public UmsParkingResponse NoPswPayQuery(string key, UmsParkingRequest request)
        {
            UmsParkingResponse result = null;

            try
            {
                // Same GET flow as NoPswPreQuery, with the charge-query URL and timeout.
                string objData = UmsParkingTradeUtil.GetSortedUrlParams(request);
                request.Sign = UmsParkingTradeUtil.GenerateSign(key, request);

                string requestUrl = string.Format("{0}?{1}&signature={2}", UmsParkingTradeUtil.NoPswPayQueryUrl, objData, request.Sign);
                Logger.GetRoot().Info(string.Format("在银联智慧通行中无感支付交易查询：{0}\r\n {1}", requestUrl, request.Sign));
                HttpWebResponse response = UmsParkingTradeUtil.CreateGetHttpResponse(requestUrl, UmsParkingTradeUtil.NoPswPayQueryTimeOut);
                if (response == null)
                {
                    Logger.GetRoot().Error("在银联智慧通行中无感支付交易查询时无应答。");

                    return new UmsParkingResponse(999, "在银联智慧通行中无感支付交易查询时无应答");
                }

                string resData = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在银联智慧通行中无感支付交易查询的应答结果：" + resData);

                // Read as UmsParkingPayQueryResponse, the type the polling overload casts back to
                // when ErrCode is 0.
                result = ObjectFactory.JsonDeserialize<UmsParkingPayQueryResponse>(resData);

                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error(string.Format("在银联智慧通行中无感支付交易查询时出现错误：{0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联智慧通行中无感支付交易查询时出现错误。", ex);
                result = new UmsParkingResponse(999, "在银联智慧通行中无感支付交易查询时出现错误。");
            }
            return result;
        }

        /// <summary>
        /// 无感支付扣款查询
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <param name="appId">智慧通行分配的小程序应用编号</param>
        /// <param name="outTradeNo">平台侧订单号</param>
        /// <returns></returns>
        public UmsParkingResponse NoPswPayQuery(string key, string appId, string outTradeNo)
        {
            // Builds the query from the app number and the platform order number.
            UmsParkingPayQueryRequest request = new UmsParkingPayQueryRequest(appId, outTradeNo);
            return NoPswPayQuery(key, request);
        }

        /// <summary>
        /// 无感支付退款查询
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <returns></returns>
        private UmsParkingResponse NoPswRefundQuery(string key, UmsParkingRequest request, int tryNum)
        {
            // Same countdown as the charge polling; the 150 passed by NoPswRefund allows 150
            // queries and 149 half-second sleeps.
            UmsParkingResponse result = NoPswRefundQuery(key, request);
            tryNum--;
            // A failed query ends polling immediately.
            if (result.ErrCode == 0)
            {
                //退款交易状态：0退款成功，1退款失败，2退款处理中，3退款待审批
                int refundStatus = ((UmsParkingRefundQueryResponse)result).Data.PayStatus;
                // Statuses 2 and 3 are still open and are retried while tries remain; 0, 1 and any
                // other value are returned at once.
                if ((refundStatus == 2 || refundStatus == 3) && tryNum > 0)
                {
                    //停0.5秒继续查询
                    Thread.Sleep(500);

                    return NoPswRefundQuery(key, request, tryNum);
                }
                else
                    return result;
            }
            else
                return result;
        }

        /// <summary>
        /// 无感支付退款查询
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <returns></returns>
        public UmsParkingResponse NoPswRefundQuery(string key, UmsParkingRequest request)
        {
            UmsParkingResponse result = null;

            try
            {
                // Same GET flow, with the refund-query URL and timeout.
                string objData = UmsParkingTradeUtil.GetSortedUrlParams(request);
                request.Sign = UmsParkingTradeUtil.GenerateSign(key, request);

                string requestUrl = string.Format("{0}?{1}&signature={2}", UmsParkingTradeUtil.NoPswRefundQueryUrl, objData, request.Sign);
                Logger.GetRoot().Info(string.Format("在银联智慧通行中无感支付退款查询：{0}\r\n {1}", requestUrl, request.Sign));
                HttpWebResponse response = UmsParkingTradeUtil.CreateGetHttpResponse(requestUrl, UmsParkingTradeUtil.NoPswRefundQueryTimeOut);
                if (response == null)
                {
                    Logger.GetRoot().Error("在银联智慧通行中无感支付退款查询时无应答。");

                    return new UmsParkingResponse(999, "在银联智慧通行中无感支付退款查询时无应答");
                }

                string resData = HttpHelper.GetResponseString(response, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在银联智慧通行中无感支付退款查询的应答结果：" + resData);

                // Read as UmsParkingRefundQueryResponse, the type the polling overload casts to.
                result = ObjectFactory.JsonDeserialize<UmsParkingRefundQueryResponse>(resData);

                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error(string.Format("在银联智慧通行中无感支付退款查询时出现错误：{0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联智慧通行中无感支付退款查询时出现错误。", ex);
                result = new UmsParkingResponse(999, "在银联智慧通行中无感支付退款查询时出现错误。");
            }
            return result;
        }

        /// <summary>
        /// 无感支付退款查询
        /// </summary>
        /// <param name="key">开发者key</param>
        /// <param name="appId">智慧通行分配的小程序应用编号</param>
        /// <param name="outTradeNo">平台侧订单号</param>
        /// <param name="upRefundId">退款请求流水号</param>
        /// <returns></returns>
        public UmsParkingResponse NoPswRefundQuery(string key, string appId, string outTradeNo, string upRefundId)
        {
            // Builds the query from the app number, the order number and the platform refund id.
            UmsParkingRefundQueryRequest request = new UmsParkingRefundQueryRequest(appId, outTradeNo, upRefundId);
            return NoPswRefundQuery(key, request);
        }
    }
}
