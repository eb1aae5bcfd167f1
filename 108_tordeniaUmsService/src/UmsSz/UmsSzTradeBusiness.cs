/*
 * Client for the Shenzhen UnionPay no-password parking service, covering pre-query, charge,
 * refund, and entry and exit upload. Each operation has an overload that builds its typed request
 * from plain arguments, and a core overload that signs the request with the merchant key, posts it
 * to UmsSzTradeUtil.PayGateway with that operation's timeout, then logs and deserializes the JSON
 * reply. A missing reply or a caught exception yields a base response with code "999". Other
 * non-"00" codes are logged and returned as they are, except a charge with code "09", which, like
 * a charge with no reply, is followed at once by a refund of the same order.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 深圳银联停车业务交易服务类
    /// </summary>
    [DataContract]
    public class UmsSzTradeBusiness : UmsSzTradeService
    {
        /// <summary>
        /// 在深圳银联中无感支付预查询
        /// </summary>
        /// <param name="key">商户KEY</param>
        /// <param name="request">指定的无感支付全局属性</param>
        /// <returns>无感支付预查询响应</returns>
        public UmsSzNoPswPayResponseBase NoPswPreQuery(string key, UmsSzNoPswPayRequestBase request)
        {
            string postUrl = UmsSzTradeUtil.PayGateway;
            UmsSzNoPswPayResponseBase responseObj = null;
            // The base-typed argument must really be a pre-query request; the cast gives null for
            // any other type.
            UmsSzNoPswPayPreQueryRequest requestObj = request as UmsSzNoPswPayPreQueryRequest;
            // The GenerateSign result is stored in Sign, and that same string is posted as the
            // request body. Signing runs before the try, so an exception from GenerateSign reaches
            // the caller instead of becoming a "999" response.
            requestObj.Sign = UmsSzTradeUtil.GenerateSign(key, requestObj);
            try
            {
                Logger.GetRoot().Info(String.Format("在深圳银联中无感支付预查询：{0}\r\n {1}", postUrl, requestObj.Sign));
                // A null response counts as no answer and returns "999" at once, without parsing.
                System.Net.HttpWebResponse wr = UmsSzTradeUtil.CreatePostHttpResponse(postUrl, requestObj.Sign, UmsSzTradeUtil.NoPswPreQueryTimeOut);
                if (wr == null)
                {
                    Logger.GetRoot().Error("在深圳银联中无感支付预查询时无应答。");
                    return new UmsSzNoPswPayResponseBase("999", "在深圳银联中无感支付预查询时无应答");
                }
                // The reply is read as UTF-8. If deserializing throws, or returns null so that
                // reading ErrCode throws, the catch below turns it into "999".
                string postResult = HttpHelper.GetResponseString(wr, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在深圳银联中无感支付预查询的应答结果：" + postResult);
                responseObj = ObjectFactory.JsonDeserialize<UmsSzNoPswPayPreQueryResponse>(postResult);
                // A non-"00" code is only logged. The response still goes back to the caller, who
                // must check ErrCode.
                if (responseObj.ErrCode != "00")
                {
                    Logger.GetRoot().Error(string.Format("在深圳银联中无感支付预查询时出现错误：{0}", responseObj.ErrMsg));
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("在深圳银联中无感支付预查询时出现错误。"), e);
                responseObj = new UmsSzNoPswPayResponseBase("999", string.Format("在深圳银联中无感支付预查询时出现错误。"));
            }
            return responseObj;
        }

        /// <summary>
        /// 在深圳银联中无感支付预查询
        /// </summary>
        /// <param name="key">商户KEY</param>
        /// <param name="merCode">商户代码</param>
        /// <param name="carNo">车牌号</param>
        /// <returns>无感支付预查询响应</returns>
        public UmsSzNoPswPayResponseBase NoPswPreQuery(string key, string merCode, string carNo)
        {
            UmsSzNoPswPayPreQueryRequest request = new UmsSzNoPswPayPreQueryRequest(merCode, carNo);
            // Builds the pre-query request from merchant code and plate number and delegates to
            // the core overload.
            return NoPswPreQuery(key, request);
        }

        /// <summary>
        /// 在深圳银联中无感支付扣款
        /// </summary>
        /// <param name="key">商户KEY</param>
        /// <param name="request">指定的无感支付全局属性</param>
        /// <returns>无感支付扣款响应</returns>
        public UmsSzNoPswPayResponseBase NoPswPay(string key, UmsSzNoPswPayRequestBase request)
        {
            string postUrl = UmsSzTradeUtil.PayGateway;
            UmsSzNoPswPayResponseBase responseObj = null;
            var requestObj = request as UmsSzNoPswPayRequest;
            // Same pattern as the pre-query: the signed string becomes both Sign and the posted
            // body, and signing errors are not caught here.
            requestObj.Sign = UmsSzTradeUtil.GenerateSign(key, requestObj);
            try
            {
                Logger.GetRoot().Info(String.Format("在深圳银联中无感支付扣款：{0}\r\n {1}", postUrl, requestObj.Sign));
                // When the charge gets no reply, the method does not return "999". Instead it
                // sends a refund for the same OutTradeNo and returns that refund's result.
                System.Net.HttpWebResponse wr = UmsSzTradeUtil.CreatePostHttpResponse(postUrl, requestObj.Sign, UmsSzTradeUtil.NoPswPayTimeOut);
                if (wr == null)
                {
                    Logger.GetRoot().Info(string.Format("在深圳银联中无感支付扣款【{0}】时无应答，准备退款...", requestObj.OutTradeNo));
                    // The refund date is made by appending "235959" to the request's MerDate text
                    // and parsing it with DateUtil.FromLongText. Merchant, park and order fields
                    // are copied from the charge request.
                    responseObj = NoPswRefund(key, requestObj.MerCode, requestObj.ParkCode, requestObj.ParkName, DateUtil.FromLongText(requestObj.MerDate + "235959"), requestObj.OutTradeNo);
                    // The refund result is turned into a pay response, so the caller gets the
                    // refund's outcome in the pay response shape; this relies on NoPswRefund
                    // returning a refund response, and its "999" fallbacks are the base type, so
                    // they are returned as they are.
                    return responseObj is UmsSzNoPswPayRefundResponse ? ((UmsSzNoPswPayRefundResponse)responseObj).ToPayResponse() : responseObj;
                }
                string postResult = HttpHelper.GetResponseString(wr, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info(string.Format("在深圳银联中无感支付扣款【{0}】的应答结果：{1}", requestObj.OutTradeNo, postResult));
                responseObj = ObjectFactory.JsonDeserialize<UmsSzNoPswPayResponse>(postResult);
                // Code "09" is handled like no reply: the same order is refunded and the refund
                // result is returned in pay-response form. This check comes before the "00" test,
                // so "09" never reaches the plain error log.
                if (responseObj.ErrCode == "09")
                {
                    Logger.GetRoot().Error(string.Format("在深圳银联中无感支付扣款【{0}】时无法及时完成，准备退款...", requestObj.OutTradeNo));
                    responseObj = NoPswRefund(key, requestObj.MerCode, requestObj.ParkCode, requestObj.ParkName, DateUtil.FromLongText(requestObj.MerDate + "235959"), requestObj.OutTradeNo);
                    return responseObj is UmsSzNoPswPayRefundResponse ? ((UmsSzNoPswPayRefundResponse)responseObj).ToPayResponse() : responseObj;
                }
                if (responseObj.ErrCode != "00")
                {
                    Logger.GetRoot().Error(string.Format("在深圳银联中无感支付扣款时出现错误：{0}", responseObj.ErrMsg));
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("在深圳银联中无感支付扣款时出现错误。"), e);
                // The refund call handles its own errors, so this catch mainly covers the charge
                // post, reading its reply and the conversion of a refund result.
                responseObj = new UmsSzNoPswPayResponseBase("999", string.Format("在深圳银联中无感支付扣款时出现错误。"));
            }
            return responseObj;
        }

        /// <summary>
        /// 在深圳银联中无感支付扣款
        /// </summary>
        /// <param name="key">商户KEY</param>
        /// <param name="merCode">商户代码</param>
        /// <param name="parkCode">停车场编码</param>
        /// <param name="parkName">停车场名称</param>
        /// <param name="merDate">交易日期</param>
        /// <param name="outTradeNo">商户订单号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="outTime">出场时间</param>
        /// <param name="amount">交易金额</param>
        /// <param name="noticeUrl">通知地址</param>
        /// <returns>无感支付扣款响应</returns>
        public UmsSzNoPswPayResponseBase NoPswPay(string key, string merCode, string parkCode, string parkName,
            DateTime merDate, string outTradeNo, string carNo, DateTime inTime, DateTime outTime, decimal amount, string noticeUrl)
        {
            // Builds the charge request from the plain arguments and delegates to the core
            // overload. Any automatic refund takes its merchant, park, date and order fields from
            // this same request object.
            UmsSzNoPswPayRequest request = new UmsSzNoPswPayRequest(merCode, parkCode, parkName, merDate, outTradeNo, carNo, inTime, outTime, amount, noticeUrl);
            return NoPswPay(key, request);
        }

        /// <summary>
        /// 在深圳银联中无感支付交易退款
        /// </summary>
        /// <param name="key">商户KEY</param>
        /// <param name="request">指定的无感支付全局属性</param>
        /// <returns>无感支付退款响应</returns>
        public UmsSzNoPswPayResponseBase NoPswRefund(string key, UmsSzNoPswPayRequestBase request)
        {
            string postUrl = UmsSzTradeUtil.PayGateway;
            UmsSzNoPswPayResponseBase responseObj = null;
            // The argument must be a refund request. As in the other operations, signing happens
            // before the try block.
            var requestObj = request as UmsSzNoPswPayRefundRequest;
            requestObj.Sign = UmsSzTradeUtil.GenerateSign(key, requestObj);
            try
            {
                Logger.GetRoot().Info(String.Format("在深圳银联中无感支付交易退款：{0}\r\n {1}", postUrl, requestObj.Sign));
                // Uses the refund timeout. When called from NoPswPay this runs inside the charge
                // call, so that caller waits for both posts.
                System.Net.HttpWebResponse wr = UmsSzTradeUtil.CreatePostHttpResponse(postUrl, requestObj.Sign, UmsSzTradeUtil.NoPswPayRefundTimeOut);
                if (wr == null)
                {
                    Logger.GetRoot().Error("在深圳银联中无感支付交易退款时无应答。");
                    // No reply to a refund gives "999" with no retry, and NoPswPay then returns
                    // this base response as it is.
                    return new UmsSzNoPswPayResponseBase("999", "在深圳银联中无感支付交易退款时无应答");
                }
                string postResult = HttpHelper.GetResponseString(wr, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在深圳银联中无感支付交易退款的应答结果：" + postResult);
                responseObj = ObjectFactory.JsonDeserialize<UmsSzNoPswPayRefundResponse>(postResult);
                if (responseObj.ErrCode != "00")
                {
                    Logger.GetRoot().Error(string.Format("在深圳银联中无感支付交易退款时出现错误：{0}", responseObj.ErrMsg));
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("在深圳银联中无感支付交易退款时出现错误。"), e);
                responseObj = new UmsSzNoPswPayResponseBase("999", string.Format("在深圳银联中无感支付交易退款时出现错误。"));
            }
            return responseObj;
        }

        /// <summary>
        /// 在深圳银联中无感支付交易退款
        /// </summary>
        /// <param name="key">商户KEY</param>
        /// <param name="merCode">商户代码</param>
        /// <param name="parkCode">停车场编码</param>
        /// <param name="parkName">停车场名称</param>
        /// <param name="merDate">交易日期</param>
        /// <param name="outTradeNo">商户订单号</param>
        /// <returns>无感支付退款响应</returns>
        public UmsSzNoPswPayResponseBase NoPswRefund(string key, string merCode, string parkCode, string parkName,
            DateTime merDate, string outTradeNo)
        {
            // Builds a refund request for an earlier order from merchant, park, date and order
            // number, and delegates to the core overload.
            UmsSzNoPswPayRefundRequest request = new UmsSzNoPswPayRefundRequest(merCode, parkCode, parkName, merDate, outTradeNo);
            return NoPswRefund(key, request);
        }

        /// <summary>
        /// 在深圳银联中无感支付入场信息上送
        /// </summary>
        /// <param name="key">商户KEY</param>
        /// <param name="request">指定的无感支付全局属性</param>
        /// <returns>无感支付入场信息上送响应</returns>
        public UmsSzNoPswPayResponseBase UploadParkIn(string key, UmsSzNoPswPayRequestBase request)
        {
            string postUrl = UmsSzTradeUtil.PayGateway;
            UmsSzNoPswPayResponseBase responseObj = null;
            UmsSzNoPswPayParkInRequest requestObj = request as UmsSzNoPswPayParkInRequest;
            // Sign is set through the base-typed reference, which points to the same object as
            // requestObj, so the value posted below is the one just generated.
            request.Sign = UmsSzTradeUtil.GenerateSign(key, requestObj);
            try
            {
                Logger.GetRoot().Info(String.Format("在深圳银联中无感支付入场信息上送：{0}\r\n {1}", postUrl, requestObj.Sign));
                // Uses the entry-upload timeout. Reply handling matches the other operations: null
                // gives "999", and non-"00" codes are logged and returned.
                System.Net.HttpWebResponse wr = UmsSzTradeUtil.CreatePostHttpResponse(postUrl, requestObj.Sign, UmsSzTradeUtil.UploadParkInTimeOut);
                if (wr == null)
                {
                    Logger.GetRoot().Error("在深圳银联中无感支付入场信息上送时无应答。");
                    return new UmsSzNoPswPayResponseBase("999", "在深圳银联中无感支付入场信息上送时无应答");
                }
                string postResult = HttpHelper.GetResponseString(wr, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在深圳银联中无感支付入场信息上送的应答结果：" + postResult);
                responseObj = ObjectFactory.JsonDeserialize<UmsSzNoPswPayParkInResponse>(postResult);
                if (responseObj.ErrCode != "00")
                {
                    Logger.GetRoot().Error(string.Format("在深圳银联中无感支付入场信息上送时出现错误：{0}", responseObj.ErrMsg));
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("在深圳银联中无感支付入场信息上送时出现错误。"), e);
                responseObj = new UmsSzNoPswPayResponseBase("999", string.Format("在深圳银联中无感支付入场信息上送时出现错误。"));
            }
            return responseObj;
        }

        /// <summary>
        /// 在深圳银联中无感支付入场信息上送
        /// </summary>
        /// <param name="key">商户KEY</param>
        /// <param name="merCode">商户代码</param>
        /// <param name="parkCode">停车场编码</param>
        /// <param name="parkName">停车场名称</param>
        /// <param name="refNo">系统参考号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="inTime">入场时间</param>
        /// <returns>无感支付入场信息上送响应</returns>
        public UmsSzNoPswPayResponseBase UploadParkIn(string key, string merCode, string parkCode, string parkName,
            string refNo, string carNo, DateTime inTime)
        {
            // Builds the entry record from reference number, plate number and entry time and
            // delegates to the core overload.
            UmsSzNoPswPayParkInRequest request = new UmsSzNoPswPayParkInRequest(merCode, parkCode, parkName, refNo, carNo, inTime);
            return UploadParkIn(key, request);
        }

        /// <summary>
        /// 在深圳银联中无感支付离场信息上送
        /// </summary>
        /// <param name="key">商户KEY</param>
        /// <param name="request">指定的无感支付全局属性</param>
        /// <returns>无感支付离场信息上送响应</returns>
        public UmsSzNoPswPayResponseBase UploadParkOut(string key, UmsSzNoPswPayRequestBase request)
        {
            string postUrl = UmsSzTradeUtil.PayGateway;
            UmsSzNoPswPayResponseBase responseObj = null;
            UmsSzNoPswPayParkOutRequest requestObj = request as UmsSzNoPswPayParkOutRequest;
            requestObj.Sign = UmsSzTradeUtil.GenerateSign(key, requestObj);
            try
            {
                Logger.GetRoot().Info(String.Format("在深圳银联中无感支付离场信息上送：{0}\r\n {1}", postUrl, requestObj.Sign));
                // Uses the exit-upload timeout. Reply handling matches the entry upload.
                System.Net.HttpWebResponse wr = UmsSzTradeUtil.CreatePostHttpResponse(postUrl, requestObj.Sign, UmsSzTradeUtil.UploadParkOutTimeOut);
                if (wr == null)
                {
                    Logger.GetRoot().Error("在深圳银联中无感支付离场信息上送时无应答。");
                    return new UmsSzNoPswPayResponseBase("999", "在深圳银联中无感支付离场信息上送时无应答");
                }
                string postResult = HttpHelper.GetResponseString(wr, Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在深圳银联中无感支付离场信息上送的应答结果：" + postResult);
                responseObj = ObjectFactory.JsonDeserialize<UmsSzNoPswPayParkOutResponse>(postResult);
                if (responseObj.ErrCode != "00")
                {
                    Logger.GetRoot().Error(string.Format("在深圳银联中无感支付离场信息上送时出现错误：{0}", responseObj.ErrMsg));
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("在深圳银联中无感支付离场信息上送时出现错误。"), e);
                responseObj = new UmsSzNoPswPayResponseBase("999", string.Format("在深圳银联中无感支付离场信息上送时出现错误。"));
            }
            return responseObj;
        }

        /// <summary>
        /// 在深圳银联中无感支付离场信息上送
        /// </summary>
        /// <param name="key">商户KEY</param>
        /// <param name="merCode">商户代码</param>
        /// <param name="parkCode">停车场编码</param>
        /// <param name="parkName">停车场名称</param>
        /// <param name="refNo">系统参考号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="outTime">出场时间</param>
        /// <returns>无感支付离场信息上送响应</returns>
        public UmsSzNoPswPayResponseBase UploadParkOut(string key, string merCode, string parkCode, string parkName,
            string refNo, string carNo, DateTime outTime)
        {
            // Builds the exit record from reference number, plate number and exit time and
            // delegates to the core overload.
            UmsSzNoPswPayParkOutRequest request = new UmsSzNoPswPayParkOutRequest(merCode, parkCode, parkName, refNo, carNo, outTime);
            return UploadParkOut(key, request);
        }
    }
}
