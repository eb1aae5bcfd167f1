/*
 * Wraps three groups of calls to a remote payment gateway: passwordless parking payment, online
 * bank payment, and C-scan-B QR payment. In each pair, one overload builds the typed request from
 * plain arguments and forwards it to the request-object overload. That overload casts to the
 * concrete request type and signs or serializes it. It then posts with a per-operation timeout
 * from UmsTradeUtil, logs both directions, and parses the reply. No reply, or an exception inside
 * the try, becomes a response carrying a synthetic code ("999" or "NET_ERROR"). The methods share
 * no instance state, and NoPswPay calls NoPswRefund when a deduct gets no reply.
 */
using System;
using System.Net;
using System.Text;
using System.Web.Security;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using tordenia.Util;
using tordenia.UmsService.PosC2B;

namespace tordenia.UmsService.Ums
{
	/// <summary>
	/// 银联小额无感支付
	/// </summary>
    [DataContract]
    public class UmsTradeBusiness : UmsTradeService
    {

        #region 无感支付

        #region 无感支付预查询

        /// <summary>
        /// 无感支付预查询
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="request">查询请求类</param>        
        /// <returns>查询应答类</returns>
        public UmsNoPswPayResponseBase NoPswPreQuery(string key, UmsNoPswPayRequestBase request)
        {
            // The endpoint and the timeout below both come from static UmsTradeUtil settings, so
            // nothing per call changes where the request goes.
            string url = UmsTradeUtil.NoPswPreQueryUrl;
            // Declared as the base type because it may hold either the parsed pre-query reply or a
            // synthetic "999" error built in the catch.
            UmsNoPswPayResponseBase queryResponse = null;

            // Throws InvalidCastException if another request subclass is passed. The cast and the
            // signing sit before the try, so their exceptions reach the caller instead of becoming
            // a "999" response.
            UmsNoPswPayPreQueryRequest queryRequest = (UmsNoPswPayPreQueryRequest)request;
            // GenerateSign's result is stored in Sign, and that same string is both logged and
            // passed as the posted content. Sign therefore carries everything sent to the gateway.
            queryRequest.Sign = UmsTradeUtil.GenerateSign(key, queryRequest);

            try
            {
                // The log line records the URL and the full signed content, so the logs hold
                // exactly what was posted.
                string msg = string.Format("在银联总部中无感支付预查询：{0}\r\n {1}", url, queryRequest.Sign);
                Logger.GetRoot().Info(msg);

                // A null return is how UmsTradeUtil reports no reply; the pre-query has its own
                // timeout setting.
                HttpWebResponse httpResponse = UmsTradeUtil.CreatePostHttpResponse(url, queryRequest.Sign, UmsTradeUtil.NoPswPreQueryTimeOut);
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("在银联总部中无感支付预查询时无应答。");
                    // Returns early with "999", the synthetic failure code shared by every
                    // passwordless call in this class.
                    return new UmsNoPswPayResponseBase("999", "在银联总部中无感支付预查询时无应答");
                }
                else
                {
                    // The body is decoded explicitly as UTF-8 before it is logged and parsed.
                    string receiveContent = HttpHelper.GetResponseString(httpResponse, Encoding.GetEncoding("utf-8"));
                    Logger.GetRoot().Info("在银联总部中无感支付预查询的应答结果：" + receiveContent);
                    // Parsing into the concrete pre-query type keeps its extra fields behind the
                    // base-typed variable. A malformed body throws and ends in the catch.
                    queryResponse = ObjectFactory.JsonDeserialize<UmsNoPswPayPreQueryResponse>(receiveContent);
                    // Only "00" counts as success. Any other code is logged, but the gateway's
                    // reply is still returned so the caller can read its ErrCode and ErrMsg.
                    if (queryResponse.ErrCode != "00")
                    {
                        Logger.GetRoot().Error(string.Format("在银联总部中无感支付预查询时出现错误：{0}", queryResponse.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联总部中无感支付预查询时出现错误。", ex);
                // Any exception after signing, including a parse failure, becomes a "999" base
                // response instead of propagating.
                queryResponse = new UmsNoPswPayResponseBase("999", "在银联总部中无感支付预查询时出现错误。");
            }

            return queryResponse;
        }

        /// <summary>
        /// 无感支付预查询
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="merCode">商户代码</param>
        /// <param name="parkCode">车场编号</param>
        /// <param name="parkName">车场名称</param>
        /// <param name="carNo">车牌号码</param>        
        /// <returns>查询应答类</returns>
        public UmsNoPswPayResponseBase NoPswPreQuery(string key, string merCode, string parkCode, string parkName, string carNo)
        {
            // Builds the request from plain fields and reuses the object overload, so signing,
            // posting and error handling stay in one place.
            UmsNoPswPayPreQueryRequest request = new UmsNoPswPayPreQueryRequest(merCode, parkCode, parkName, carNo);

            return NoPswPreQuery(key, request);
        }

        #endregion

        #region 无感支付预扣款

        /// <summary>
        /// 无感支付预扣款
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="request">预扣款请求类</param>
        /// <returns>预扣款应答类</returns>
        public UmsNoPswPayResponseBase NoPswPay(string key, UmsNoPswPayRequestBase request)
        {
            // The deduct endpoint and timeout are separate settings from the pre-query ones.
            string url = UmsTradeUtil.NoPswPayUrl;
            UmsNoPswPayResponseBase payResponseBase = null;

            // Cast and signing again run outside the try; the signed string becomes the posted
            // content, as in the pre-query.
            UmsNoPswPayRequest payRequest = (UmsNoPswPayRequest)request;
            payRequest.Sign = UmsTradeUtil.GenerateSign(key, payRequest);

            try
            {
                string msg = string.Format("在银联总部中无感支付扣款：{0}\r\n {1}", url, payRequest.Sign);                
                Logger.GetRoot().Info(msg);

                // Unlike every other call in the class, a null reply here is not reported as an
                // error but answered with a refund.
                HttpWebResponse httpResponse = UmsTradeUtil.CreatePostHttpResponse(url, payRequest.Sign, UmsTradeUtil.NoPswPayTimeOut);
                if (httpResponse == null)
                {
                    // With no reply, the deduct outcome is unknown, so the code refunds the same
                    // OutTradeNo rather than just reporting failure. This is logged at Info level,
                    // not Error.
                    Logger.GetRoot().Info(string.Format("在银联总部中无感支付扣款【{0}】时无应答，准备退款...", payRequest.OutTradeNo));
                    // The request holds InTime and OutTime as long values, so DateUtil.FromLong
                    // turns them back into DateTime for the refund overload. Merchant, park, car,
                    // order number and amount are copied from the deduct request, so the refund
                    // targets exactly what was charged.
                    payResponseBase = NoPswRefund(key, payRequest.MerCode, payRequest.ParkCode, payRequest.ParkName, payRequest.CarNo, payRequest.OutTradeNo, DateUtil.FromLong(payRequest.InTime), DateUtil.FromLong(payRequest.OutTime), payRequest.Amount, "无感支付扣款无应答时的退款");
                    // ToPayResponse reshapes the refund's answer, so the caller still gets a
                    // pay-style response from a pay call.
                    return ((UmsNoPswPayRefundResponse)payResponseBase).ToPayResponse();
                }
                else
                {
                    string receiveContent = HttpHelper.GetResponseString(httpResponse, Encoding.GetEncoding("utf-8"));
                    Logger.GetRoot().Info(string.Format("在银联总部中无感支付扣款【{0}】的应答结果：{1}", payRequest.OutTradeNo, receiveContent));
                    // Parsed as UmsNoPswPayResponse; success is "00", as in the other passwordless
                    // calls.
                    payResponseBase = ObjectFactory.JsonDeserialize<UmsNoPswPayResponse>(receiveContent);
                    if (payResponseBase.ErrCode != "00")
                    {
                        Logger.GetRoot().Error(string.Format("在银联总部中无感支付扣款时出现错误：{0}", payResponseBase.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联总部中无感支付扣款时出现错误。", ex);
                // Any exception inside the try, including one raised in the refund-on-no-reply
                // branch, ends here as "999" with the deduct message.
                payResponseBase = new UmsNoPswPayResponseBase("999", "在银联总部中无感支付扣款时出现错误。");
            }

            return payResponseBase;
        }

        /// <summary>
        /// 无感支付扣款
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="merCode">商户代码</param>
        /// <param name="parkCode">车场编号</param>
        /// <param name="parkName">车场名称</param>        
        /// <param name="carNo">车牌号码</param>
        /// <param name="outTradeNo">商户订单号</param>
        /// <param name="inTime">停车进场时间</param>
        /// <param name="outTime">停车离场时间</param>
        /// <param name="amount">支付金额</param>        
        /// <returns>查询应答类</returns> 
        public UmsNoPswPayResponseBase NoPswPay(string key, string merCode, string parkCode, string parkName, string carNo, string outTradeNo, DateTime inTime, DateTime outTime, decimal amount)
        {
            // The request stores the times in the form that NoPswPay later passes to
            // DateUtil.FromLong when it has to refund.
            UmsNoPswPayRequest request = new UmsNoPswPayRequest(merCode, parkCode, parkName, carNo, outTradeNo, inTime, outTime, amount);
            return NoPswPay(key, request);
        }

        #endregion

        #region 无感支付扣款退款
          
        /// <summary>
        /// 无感支付退款
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="request">退款请求类</param>
        /// <returns>退款应答类</returns>
        public UmsNoPswPayResponseBase NoPswRefund(string key, UmsNoPswPayRequestBase request)
        {
            // The refund has its own endpoint and timeout settings, separate from the deduct's.
            string url = UmsTradeUtil.NoPswPayRefundUrl;
            UmsNoPswPayResponseBase refundResponse = null;

            // Same pattern as the other passwordless calls: cast, then sign into Sign, both
            // outside the try.
            UmsNoPswPayRefundRequest refundRequest = (UmsNoPswPayRefundRequest)request;
            refundRequest.Sign = UmsTradeUtil.GenerateSign(key, refundRequest);

            try
            {
                string msg = string.Format("在银联总部中无感支付交易退款：{0}\r\n {1}", url, refundRequest.Sign);
                Logger.GetRoot().Info(msg);

                // The signed string is posted as the whole request content.
                HttpWebResponse httpResponse = UmsTradeUtil.CreatePostHttpResponse(url, refundRequest.Sign, UmsTradeUtil.NoPswPayRefundTimeOut);
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("在银联总部中无感支付交易退款时无应答。");
                    // Unlike a silent deduct, a silent refund is not followed by any further step;
                    // the caller just gets "999".
                    return new UmsNoPswPayResponseBase("999", "在银联总部中无感支付交易退款时无应答");
                }
                else
                {
                    string receiveContent = HttpHelper.GetResponseString(httpResponse, Encoding.GetEncoding("utf-8"));
                    Logger.GetRoot().Info("在银联总部中无感支付交易退款的应答结果：" + receiveContent);
                    // Parsed as UmsNoPswPayRefundResponse, the type that NoPswPay's no-reply
                    // branch reshapes with ToPayResponse.
                    refundResponse = ObjectFactory.JsonDeserialize<UmsNoPswPayRefundResponse>(receiveContent);
                    if (refundResponse.ErrCode != "00")
                    {
                        Logger.GetRoot().Error(string.Format("在银联总部中无感支付交易退款时出现错误：{0}", refundResponse.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联总部中无感支付交易退款时出现错误。", ex);
                refundResponse = new UmsNoPswPayResponseBase("999", "在银联总部中无感支付交易退款时出现错误。");
            }

            return refundResponse;
        }

        /// <summary>
        /// 无感支付退款
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="merCode">商户代码</param>
        /// <param name="parkCode">车场编号</param>
        /// <param name="parkName">车场名称</param>        
        /// <param name="carNo">车牌号码</param>
        /// <param name="outTradeNo">商户订单号</param>
        /// <param name="inTime">停车进场时间</param>
        /// <param name="outTime">停车离场时间</param>
        /// <param name="amount">支付金额</param>        
        /// <param name="refundReason">退款原因</param>        
        /// <returns>退款应答类</returns> 
        public UmsNoPswPayResponseBase NoPswRefund(string key, string merCode, string parkCode, string parkName, string carNo, string outTradeNo, DateTime inTime, DateTime outTime, decimal amount, string refundReason)
        {
            // refundReason is carried in the request; NoPswPay passes a fixed reason text when it
            // refunds after a deduct that got no reply.
            UmsNoPswPayRefundRequest request = new UmsNoPswPayRefundRequest(merCode, parkCode, parkName, carNo, outTradeNo, inTime, outTime, amount, refundReason);

            return NoPswRefund(key, request);
        }

        #endregion

        #region 上传停车入场信息请求

        /// <summary>
        /// 上传停车入场信息请求
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="request">上传请求类</param>
        /// <returns>上传应答类</returns>
        public UmsNoPswPayResponseBase UploadParkIn(string key, UmsNoPswPayRequestBase request)
        {
            // Entry upload has its own endpoint and timeout.
            string url = UmsTradeUtil.UploadParkInUrl;
            UmsNoPswPayResponseBase response = null;

            UmsNoPswPayParkInRequest inRequest = (UmsNoPswPayParkInRequest)request;
            // The signature is stored through the base-typed request, which is the same object as
            // inRequest, so inRequest.Sign below reads the value just set.
            request.Sign = UmsTradeUtil.GenerateSign(key, inRequest);

            try
            {
                string msg = string.Format("在银联总部中无感支付入场信息上送：{0}\r\n {1}", url, inRequest.Sign);
                Logger.GetRoot().Info(msg);

                // The signed string is posted as the content, with the park-in timeout.
                HttpWebResponse httpResponse = UmsTradeUtil.CreatePostHttpResponse(url, inRequest.Sign, UmsTradeUtil.UploadParkInTimeOut);
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("在银联总部中无感支付入场信息上送时无应答。");
                    return new UmsNoPswPayResponseBase("999", "在银联总部中无感支付入场信息上送时无应答");
                }
                else
                {
                    string receiveContent = HttpHelper.GetResponseString(httpResponse, Encoding.GetEncoding("utf-8"));
                    Logger.GetRoot().Info("在银联总部中无感支付入场信息上送的应答结果：" + receiveContent);
                    // Parsed as the park-in response type; any code other than "00" is logged and
                    // the reply is still returned.
                    response = ObjectFactory.JsonDeserialize<UmsNoPswPayParkInResponse>(receiveContent);

                    if (response.ErrCode != "00")
                    {
                        Logger.GetRoot().Error(string.Format("在银联总部中无感支付入场信息上送时出现错误：{0}", response.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联总部中无感支付入场信息上送时出现错误。", ex);
                // Exceptions after signing become a "999" response with the upload message.
                response = new UmsNoPswPayResponseBase("999", "在银联总部中无感支付入场信息上送时出现错误。");
            }

            return response;
        }

        /// <summary>
        /// 上传停车入场信息请求
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="merCode">商户代码</param>
        /// <param name="parkCode">车场编号</param>
        /// <param name="parkName">车场名称</param>        
        /// <param name="refNo">车辆入场记录唯一关联标识</param>
        /// <param name="carNo">车牌号码</param>
        /// <param name="inTime">停车进场时间</param>
        /// <returns>上传应答类</returns> 
        public UmsNoPswPayResponseBase UploadParkIn(string key, string merCode, string parkCode, string parkName, string refNo, string carNo, DateTime inTime)
        {
            // refNo, documented as the entry record's unique link, is also a parameter of
            // UploadParkOut, so entry and exit uploads can carry the same identifier.
            UmsNoPswPayParkInRequest request = new UmsNoPswPayParkInRequest(merCode, parkCode, parkName, refNo, carNo, inTime);

            return UploadParkIn(key, request);
        }

        #endregion

        #region 上传停车出场信息请求

        /// <summary>
        /// 上传停车出场信息请求
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="request">上传请求类</param>
        /// <returns>上传应答类</returns>
        public UmsNoPswPayResponseBase UploadParkOut(string key, UmsNoPswPayRequestBase request)
        {
            // Exit upload uses its own endpoint and timeout settings.
            string url = UmsTradeUtil.UploadParkOutUrl;
            UmsNoPswPayResponseBase response = null;

            // Cast and signing run outside the try, so a wrong request type or a signing failure
            // reaches the caller.
            UmsNoPswPayParkOutRequest outRequest = (UmsNoPswPayParkOutRequest)request;
            outRequest.Sign = UmsTradeUtil.GenerateSign(key, outRequest);

            try
            {
                string msg = string.Format("在银联总部中无感支付离场信息上送：{0}\r\n {1}", url, outRequest.Sign);
                Logger.GetRoot().Info(msg);

                // Posts the signed string with the park-out timeout; null means no reply.
                HttpWebResponse httpResponse = UmsTradeUtil.CreatePostHttpResponse(url, outRequest.Sign, UmsTradeUtil.UploadParkOutTimeOut);
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("在银联总部中无感支付离场信息上送时无应答。");
                    return new UmsNoPswPayResponseBase("999", "在银联总部中无感支付离场信息上送时无应答");
                }
                else
                {
                    string receiveContent = HttpHelper.GetResponseString(httpResponse, Encoding.GetEncoding("utf-8"));
                    Logger.GetRoot().Info("在银联总部中无感支付离场信息上送的应答结果：" + receiveContent);
                    // Parsed as the park-out response type; success is "00".
                    response = ObjectFactory.JsonDeserialize<UmsNoPswPayParkOutResponse>(receiveContent);

                    if (response.ErrCode != "00")
                    {
                        Logger.GetRoot().Error(string.Format("在银联总部中无感支付离场信息上送时出现错误：{0}", response.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联总部中无感支付离场信息上送时出现错误。", ex);
                // Any exception inside the try becomes "999".
                response = new UmsNoPswPayResponseBase("999", "在银联总部中无感支付离场信息上送时出现错误。");
            }

            return response;
        }

        /// <summary>
        /// 上传停车出场信息请求
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="merCode">商户代码</param>
        /// <param name="parkCode">车场编号</param>
        /// <param name="parkName">车场名称</param>        
        /// <param name="refNo">车辆入场记录唯一关联标识</param>
        /// <param name="carNo">车牌号码</param>
        /// <param name="outTime">停车离场时间</param>
        /// <returns>上传应答类</returns> 
        public UmsNoPswPayResponseBase UploadParkOut(string key, string merCode, string parkCode, string parkName, string refNo, string carNo, DateTime outTime)
        {
            // Takes only the exit time; the entry time went with UploadParkIn.
            UmsNoPswPayParkOutRequest request = new UmsNoPswPayParkOutRequest(merCode, parkCode, parkName, refNo, carNo, outTime);

            return UploadParkOut(key, request);
        }

        #endregion

        #region 无感支付交易查询

        /// <summary>
        /// 无感支付交易查询
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="request">查询请求类</param>
        /// <returns>查询应答类</returns>
        public UmsNoPswPayResponseBase NoPswQuery(string key, UmsNoPswPayRequestBase request)
        {
            // Transaction query has its own endpoint and timeout.
            string url = UmsTradeUtil.NoPswPayQueryUrl;
            UmsNoPswPayResponseBase queryResponse = null;

            // Same cast-then-sign pattern; the signed string is what gets logged and posted.
            UmsNoPswPayQueryRequest queryRequest = (UmsNoPswPayQueryRequest)request;
            queryRequest.Sign = UmsTradeUtil.GenerateSign(key, queryRequest);

            try
            {
                string msg = string.Format("在银联总部中无感支付交易查询：{0}\r\n {1}", url, queryRequest.Sign);
                Logger.GetRoot().Info(msg);

                // A null reply returns "999" at once.
                HttpWebResponse httpResponse = UmsTradeUtil.CreatePostHttpResponse(url, queryRequest.Sign, UmsTradeUtil.NoPswPayQueryTimeOut);
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("在银联总部中无感支付交易查询时无应答。");
                    return new UmsNoPswPayResponseBase("999", "在银联总部中无感支付交易查询时无应答");
                }
                else
                {
                    string receiveContent = HttpHelper.GetResponseString(httpResponse, Encoding.GetEncoding("utf-8"));
                    Logger.GetRoot().Info("在银联总部中无感支付交易查询的应答结果：" + receiveContent);
                    // Parsed as the query response type, whose fields are reachable by casting the
                    // returned base object.
                    queryResponse = ObjectFactory.JsonDeserialize<UmsNoPswPayQueryResponse>(receiveContent);

                    if (queryResponse.ErrCode != "00")
                    {
                        Logger.GetRoot().Error(string.Format("在银联总部中无感支付交易查询时出现错误：{0}", queryResponse.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在银联总部中无感支付交易查询时出现错误。", ex);
                // Parse and network exceptions become "999".
                queryResponse = new UmsNoPswPayResponseBase("999", "在银联总部中无感支付交易查询时出现错误。");
            }

            return queryResponse;
        }

        /// <summary>
        /// 无感支付交易查询
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="merCode">商户代码</param>        
        /// <param name="carNo">车牌号码</param>        
        /// <param name="outTradeNo">商户订单号</param>
        /// <returns>查询应答类</returns> 
        public UmsNoPswPayResponseBase NoPswQuery(string key, string merCode, string carNo, string outTradeNo)
        {
            // Only merchant, car and order number are needed here; no park fields are sent.
            UmsNoPswPayQueryRequest request = new UmsNoPswPayQueryRequest(merCode, carNo, outTradeNo);

            return NoPswQuery(key, request);
        }

        #endregion
        #endregion

        #region 银联在线支付

        #region 银联在线支付扣款

        /// <summary>
        /// 生成银联在线支付扣款请求（HTML表单字符串）
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="request">扣款请求类</param>
        /// <returns>扣款应答类</returns>
        public UmsOnlinePayResponseBase OnlinePay(string key, UmsOnlinePayRequestBase request)
        {
            // OnlinePay makes no HTTP call; the response only carries a form built locally.
            UmsOnlinePayResponseBase payResponseBase = null;

            // The cast is outside the try, but unlike the passwordless calls the signing is inside
            // it, so a signing failure becomes "999".
            UmsOnlinePayRequest payRequest = (UmsOnlinePayRequest)request;

            try
            {
                // Must run before BuildOnlinePayRequest, which receives the request with SignMsg
                // already filled.
                payRequest.SignMsg = UmsTradeUtil.GenerateSign(key, payRequest);

                UmsOnlinePayResponse payResponse = new UmsOnlinePayResponse();
                // The result is an HTML form string for the caller to deliver. The code sets
                // "0000" itself because no gateway answer exists at this point.
                payResponse.RequestHtml = UmsTradeUtil.BuildOnlinePayRequest(payRequest);
                payResponse.ErrCode = "0000";
                // The complete form, including the signature, is written to the log.
                Logger.GetRoot().Info(string.Format("生成银联在线支付扣款请求（HTML表单字符串）：\r\n {0}", payResponse.RequestHtml));

                payResponseBase = payResponse;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("生成银联在线支付扣款请求（HTML表单字符串）时出现错误。", ex);
                // A failure while signing or building the form yields "999" and no HTML.
                payResponseBase = new UmsOnlinePayResponseBase("999", "生成银联在线支付扣款请求（HTML表单字符串）时出现错误。");
            }

            return payResponseBase;
        }

        /// <summary>
        /// 生成银联在线支付扣款请求（HTML表单字符串）
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="merCode">商户代码</param>
        /// <param name="outTradeNo">商户订单号</param>
        /// <param name="amount">支付金额</param>
        /// <param name="callBackUrl">回调地址</param>
        /// <param name="bankCode">银行代码</param>
        /// <param name="reserved01">保留域</param>
        /// <returns>扣款应答类</returns>
        public UmsOnlinePayResponseBase OnlinePay(string key, string merCode, string outTradeNo, decimal amount, string callBackUrl, string bankCode, string reserved01)
        {
            // The callback address, bank code and reserved field are passed unchanged into the
            // request.
            UmsOnlinePayRequest request = new UmsOnlinePayRequest(merCode, outTradeNo, amount, callBackUrl, bankCode, reserved01);

            return OnlinePay(key, request);
        }

        #endregion

        #region 银联在线支付退款

        /// <summary>
        /// 银联在线支付交易退款
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="request">退款请求类</param>
        /// <returns>退款应答类</returns>
        public UmsOnlinePayResponseBase OnlineRefund(string key, UmsOnlinePayRequestBase request)
        {
            // Online refund has its own endpoint and timeout settings.
            string url = UmsTradeUtil.OnlinePayRefundUrl;
            UmsOnlinePayResponseBase refundResponse = null;

            UmsOnlinePayRefundRequest refundRequest = (UmsOnlinePayRefundRequest)request;
            // Signs through the base-typed request, the same object as refundRequest. The result
            // goes to SignMsg, which is then logged and posted as the whole content.
            refundRequest.SignMsg = UmsTradeUtil.GenerateSign(key, request);

            try
            {
                string msg = string.Format("银联在线支付交易退款：{0}\r\n {1}", url, refundRequest.SignMsg);
                Logger.GetRoot().Info(msg);

                // Posts SignMsg with the online refund timeout; null means no reply.
                HttpWebResponse httpResponse = UmsTradeUtil.CreatePostHttpResponse(url, refundRequest.SignMsg, UmsTradeUtil.OnlinePayRefundTimeOut);
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("银联在线支付交易退款时无应答。");
                    return new UmsOnlinePayResponseBase("999", "银联在线支付交易退款时无应答");
                }
                else
                {
                    // Decoded as UTF-8, like the passwordless calls; the C-scan-B calls use
                    // HttpHelper's default instead.
                    string receiveContent = HttpHelper.GetResponseString(httpResponse, Encoding.GetEncoding("UTF-8"));
                    Logger.GetRoot().Info("银联在线支付交易退款的应答结果：" + receiveContent);
                    // This reply is converted by UmsTradeUtil.ToUmsOnlinePayResponse into the
                    // refund type rather than by ObjectFactory's JSON deserializer.
                    refundResponse = UmsTradeUtil.ToUmsOnlinePayResponse<UmsOnlinePayRefundResponse>(receiveContent);

                    // Success here is the four-character "0000", not the "00" used by the
                    // passwordless calls and OnlineQuery.
                    if (refundResponse.ErrCode != "0000")
                    {
                        Logger.GetRoot().Error(string.Format("银联在线支付交易退款时出现错误：{0}", refundResponse.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("银联在线支付交易退款时出现错误。", ex);
                // Exceptions inside the try become "999".
                refundResponse = new UmsOnlinePayResponseBase("999", "银联在线支付交易退款时出现错误。");
            }

            return refundResponse;
        }

        /// <summary>
        /// 银联在线支付交易退款
        /// </summary>
        /// <param name="key">秘钥</param>
        /// <param name="merCode">商户代码</param>
        /// <param name="refundNo">退款单号</param>
        /// <param name="outTradeNo">商户订单号</param>
        /// <param name="shoppingDate">交易日期</param>
        /// <param name="amount">支付金额</param>
        /// <param name="refundAmount">退款金额</param>
        /// <returns>退款应答类</returns>
        public UmsOnlinePayResponseBase OnlineRefund(string key, string merCode, string refundNo, string outTradeNo, DateTime shoppingDate, decimal amount, decimal refundAmount)
        {
            // Both the original amount and the refund amount are sent; shoppingDate is the
            // original trade's date.
            UmsOnlinePayRefundRequest request = new UmsOnlinePayRefundRequest(merCode, refundNo, outTradeNo, shoppingDate, amount, refundAmount);

            return OnlineRefund(key, request);
        }

        #endregion

        #region 银联在线支付交易查询

        /// <summary>
        /// 银联在线支付交易查询
        /// </summary>
        /// <param name="request">查询请求类</param>
        /// <returns>查询应答类</returns>
        public UmsOnlinePayResponseBase OnlineQuery(UmsOnlinePayRequestBase request)
        {
            // Takes no key: the query authenticates with a user id and password in the posted
            // form, not with a signature.
            string url = UmsTradeUtil.OnlinePayQueryUrl;
            UmsOnlinePayResponseBase queryResponseBase = null;

            UmsOnlinePayQueryRequest queryRequest = (UmsOnlinePayQueryRequest)request;

            try
            {
                // Builds a form-style string from the request fields; values are inserted as they
                // are, with no URL encoding in this method.
                string queryData = string.Format("Version={0}&TranType={1}&JavaCharset={2}&MerId={3}&ShoppingTime={4}&PayStatus={5}&UserId={6}", queryRequest.Version, queryRequest.TranType, queryRequest.JavaCharset, queryRequest.MerCode, queryRequest.ShoppingTime, queryRequest.PayStatus, queryRequest.UserId);
                // The password is sent as an MD5 hash appended last. Keeping queryData separate
                // lets the log below show the other fields without the password.
                string postData = queryData + "&Pwd=" + SecurityUtil.Md5Hash(queryRequest.Pwd);
                // The log shows ****** in place of the password, not even its hash.
                Logger.GetRoot().Info(string.Format("银联在线支付交易查询：{0}\r\n {1}&Pwd=******", url, queryData));

                // The posted content is the full string, including the hashed password.
                HttpWebResponse httpResponse = UmsTradeUtil.CreatePostHttpResponse(url, postData, UmsTradeUtil.OnlinePayQueryTimeOut);
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("银联在线支付交易查询时无应答。");
                    return new UmsOnlinePayResponseBase("999", "银联在线支付交易查询时无应答");
                }
                else
                {
                    string receiveContent = HttpHelper.GetResponseString(httpResponse, Encoding.GetEncoding("UTF-8"));
                    Logger.GetRoot().Info("银联在线支付交易查询的应答结果：" + receiveContent);

                    // Parsed by a dedicated converter, not by JSON deserialization.
                    UmsOnlinePayQueryResponse queryResponse = UmsTradeUtil.ToUmsOnlinePayQueryResponse(receiveContent);
                    queryResponseBase = queryResponse;
                    // RespCode is copied into ErrCode, so callers can test ErrCode as with other
                    // responses; success is "00".
                    queryResponseBase.ErrCode = queryResponse.RespCode;

                    if (queryResponseBase.ErrCode != "00")
                    {
                        // ErrMsg is filled from UmsOnlinePayResCode for that code before the log
                        // line reads it through queryResponse, which is the same object.
                        queryResponseBase.ErrMsg = UmsOnlinePayResCode.GetMessage(queryResponseBase.ErrCode);
                        Logger.GetRoot().Error(string.Format("银联在线支付交易查询时出现错误：{0}", queryResponse.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("银联在线支付交易查询时出现错误。", ex);
                // Any exception, including in the MD5 step or parsing, becomes "999".
                queryResponseBase = new UmsOnlinePayResponseBase("999", "银联在线支付交易查询时出现错误。");
            }

            return queryResponseBase;
        }

        /// <summary>
        /// 银联在线支付交易查询
        /// </summary>
        /// <param name="merCode">商户代码</param>
        /// <param name="userId">用户名</param>
        /// <param name="pwd">密码</param>
        /// <param name="shoppingTime">交易时间</param>
        /// <param name="orderNo">订单号</param>
        /// <returns>查询应答类</returns>
        public UmsOnlinePayResponseBase OnlineQuery(string merCode, string userId, string pwd, DateTime shoppingTime, string orderNo)
        {
            // pwd is passed in plain text here and only hashed when OnlineQuery builds the form.
            UmsOnlinePayQueryRequest request = new UmsOnlinePayQueryRequest(merCode, userId, pwd, shoppingTime, orderNo);

            return OnlineQuery(request);
        }

        #endregion

        #endregion

        #region 中国银联全民付C扫B

        #region 获取二维码

        /// <summary>
        /// 获取二维码
        /// </summary>
        /// <param name="appid">应用ID</param>
        /// <param name="key">秘钥</param>
        /// <param name="request">获取二维码请求类</param>
        /// <returns>获取二维码应答类</returns>
        public PosC2BResponse GetQrcode(string appid, string key, PosC2BRequest request)
        {
            // The QR endpoint and timeout are static UmsTradeUtil settings.
            string url = UmsTradeUtil.GetQrcodeUrl;
            PosC2BResponse qrcodeResponse = null;

            // qrcodeRequest and request are the same object, so the defaults below change what is
            // serialized and also the caller's own request.
            MopC2BGetQrcodeRequest qrcodeRequest = (MopC2BGetQrcodeRequest)request;
            // An empty or null wallet option defaults to "MULTIPLE".
            if (string.IsNullOrEmpty(qrcodeRequest.WalletOption))
            {
                qrcodeRequest.WalletOption = "MULTIPLE";
            }
            // An empty or null bill description defaults to the parking-fee text.
            if (string.IsNullOrEmpty(qrcodeRequest.BillDesc))
            {
                qrcodeRequest.BillDesc = "缴停车费";
            }

            try
            {
                // Serialized to JSON as PosC2BRequest; the defaults must be set before this point
                // to be included.
                string requestContent = ObjectFactory.JsonSerializeWithFormat<PosC2BRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国银联全民付C扫B中获取二维码：{0}\r\n{1}", url, requestContent));

                // appid and key go to CreateMopPostHttpResponse together with the JSON; unlike the
                // other groups, no sign value is computed in this method.
                HttpWebResponse httpResponse = UmsTradeUtil.CreateMopPostHttpResponse(appid, key, url, requestContent, UmsTradeUtil.GetQrcodeTimeOut);
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("在中国银联全民付C扫B中获取二维码时无应答。");
                    // C-scan-B calls use "NET_ERROR" as their synthetic failure code instead of
                    // "999".
                    return new PosC2BResponse("NET_ERROR", "在中国银联全民付C扫B中获取二维码时无应答");
                }
                else
                {
                    // Decoded with HttpHelper's default encoding, not the explicit UTF-8 used
                    // elsewhere.
                    string receiveContent = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("在中国银联全民付C扫B中获取二维码的应答结果：" + receiveContent);
                    qrcodeResponse = ObjectFactory.JsonDeserialize<MopC2BGetQrcodeResponse>(receiveContent);

                    // Success is the text "SUCCESS"; other codes are logged, and the reply is
                    // still returned.
                    if (qrcodeResponse.ErrCode != "SUCCESS")
                    {
                        Logger.GetRoot().Error(string.Format("在中国银联全民付C扫B中获取二维码时出现错误：{0}", qrcodeResponse.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国银联全民付C扫B中获取二维码时出现错误。", ex);
                qrcodeResponse = new PosC2BResponse("NET_ERROR", "在中国银联全民付C扫B中获取二维码时出现错误。");
            }

            return qrcodeResponse;
        }

        /// <summary>
        /// 获取二维码
        /// </summary>
        /// <param name="appid">应用ID</param>
        /// <param name="key">秘钥</param>
        /// <param name="mid">商户号</param>
        /// <param name="tid">终端号</param>
        /// <param name="billNo">账单号</param>
        /// <param name="billDate">账单日期</param>
        /// <param name="totalAmount">支付总金额，单位分</param>
        /// <param name="billDesc">账单描述</param>
        /// <param name="notifyUrl">支付结果通知地址</param>
        /// <param name="returnUrl">网页跳转地址</param>
        /// <returns>获取二维码应答类</returns>
        public PosC2BResponse GetQrcode(string appid, string key, string mid, string tid, string billNo, DateTime billDate, int totalAmount, string billDesc, string notifyUrl, string returnUrl)
        {
            // The request timestamp is the local time at construction, separate from billDate.
            MopC2BGetQrcodeRequest request = new MopC2BGetQrcodeRequest(DateTime.Now, mid, tid, billNo, billDate);
            // totalAmount is an int in fen, per the parameter doc, so a charge of 12.50 yuan is
            // passed as 1250.
            request.TotalAmount = totalAmount;
            request.BillDesc = billDesc;
            request.NotifyUrl = notifyUrl;
            request.ReturnUrl = returnUrl;

            return GetQrcode(appid, key, request);
        }

        #endregion

        #region 交易退款

        /// <summary>
        /// 交易退款
        /// </summary>
        /// <param name="appid">应用ID</param>
        /// <param name="key">秘钥</param>
        /// <param name="request">退款请求类</param>
        /// <returns>退款应答类</returns>
        public PosC2BResponse Refund(string appid, string key, PosC2BRequest request)
        {
            // Refund endpoint and timeout for the C-scan-B group.
            string url = UmsTradeUtil.RefundUrl;
            PosC2BResponse refundResponse = null;

            try
            {
                // The request is serialized as PosC2BRequest JSON with no defaults applied, unlike
                // GetQrcode.
                string requestContent = ObjectFactory.JsonSerializeWithFormat<PosC2BRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国银联全民付C扫B中交易退款：{0}", requestContent));

                // Signing credentials travel as arguments to the MOP post, as in GetQrcode.
                HttpWebResponse httpResponse = UmsTradeUtil.CreateMopPostHttpResponse(appid, key, url, requestContent, UmsTradeUtil.RefundTimeOut);
                if (httpResponse == null)
                {
                    // No reply returns "NET_ERROR" without an error log line.
                    return new PosC2BResponse("NET_ERROR", "在中国银联全民付C扫B中交易退款时服务器无应答。");
                }

                string receiveContent = HttpHelper.GetResponseString(httpResponse);
                Logger.GetRoot().Info("在中国银联全民付C扫B中交易退款的应答结果：" + receiveContent);
                // ErrCode is not checked here; the parsed answer is returned whatever its status.
                refundResponse = ObjectFactory.JsonDeserialize<MopC2BRefundResponse>(receiveContent);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国银联全民付C扫B中交易退款时出现错误。", ex);
                // The exception's own message becomes ErrMsg, rather than a fixed text.
                refundResponse = new PosC2BResponse("NET_ERROR", ex.Message);
            }

            return refundResponse;
        }

        /// <summary>
        /// 交易退款
        /// </summary>
        /// <param name="appid">应用ID</param>
        /// <param name="key">秘钥</param>
        /// <param name="mid">商户号</param>
        /// <param name="tid">终端号</param>
        /// <param name="billNo">账单号</param>
        /// <param name="billDate">账单日期</param>
        /// <param name="refundAmount">退款金额，单位分</param>
        /// <param name="refundDesc">退款说明</param>
        /// <returns>退款应答类</returns>
        public PosC2BResponse Refund(string appid, string key, string mid, string tid, string billNo, DateTime billDate, int refundAmount, string refundDesc)
        {
            // refundAmount is in fen: refunding 3.00 yuan means passing 300.
            MopC2BRefundRequest request = new MopC2BRefundRequest(DateTime.Now, mid, tid, billNo, billDate);
            request.RefundAmount = refundAmount;
            request.RefundDesc = refundDesc;

            return Refund(appid, key, request);
        }

        #endregion

        #region 账单状态查询

        /// <summary>
        /// 账单状态查询
        /// </summary>
        /// <param name="appid">应用ID</param>
        /// <param name="key">秘钥</param>
        /// <param name="request">查询请求类</param>
        /// <returns>查询应答类</returns>
        public PosC2BResponse Query(string appid, string key, PosC2BRequest request)
        {
            // Query endpoint and timeout for the C-scan-B group.
            string url = UmsTradeUtil.QueryUrl;
            PosC2BResponse queryResponse = null;

            try
            {
                string requestContent = ObjectFactory.JsonSerializeWithFormat<PosC2BRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国银联全民付C扫B中账单状态查询：{0}", requestContent));

                // Posts the JSON with appid and key to the MOP helper.
                HttpWebResponse httpResponse = UmsTradeUtil.CreateMopPostHttpResponse(appid, key, url, requestContent, UmsTradeUtil.QueryTimeOut);
                if (httpResponse == null)
                {
                    // No reply returns "NET_ERROR" without logging an error.
                    return new PosC2BResponse("NET_ERROR", "在中国银联全民付C扫B中账单状态查询时服务器无应答。");
                }

                string receiveContent = HttpHelper.GetResponseString(httpResponse);
                Logger.GetRoot().Info("在中国银联全民付C扫B中账单状态查询的应答结果：" + receiveContent);
                // Returned as parsed; no ErrCode check happens in this method.
                queryResponse = ObjectFactory.JsonDeserialize<MopC2BQueryResponse>(receiveContent);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国银联全民付C扫B中账单状态查询时出现错误。", ex);
                // The exception message is passed through as ErrMsg.
                queryResponse = new PosC2BResponse("NET_ERROR", ex.Message);
            }

            return queryResponse;
        }

        /// <summary>
        /// 账单状态查询
        /// </summary>
        /// <param name="appid">应用ID</param>
        /// <param name="key">秘钥</param>
        /// <param name="mid">商户号</param>
        /// <param name="tid">终端号</param>
        /// <param name="billNo">账单号</param>
        /// <param name="billDate">账单日期</param>
        /// <returns>查询应答类</returns>
        public PosC2BResponse Query(string appid, string key, string mid, string tid, string billNo, DateTime billDate)
        {
            MopC2BQueryRequest request = new MopC2BQueryRequest(DateTime.Now, mid, tid, billNo, billDate);
            request.Mid = mid;
            request.Tid = tid;
            request.BillNo = billNo;
            // BillDate on the request is a string, set from DateUtil.FormatDate(billDate).
            request.BillDate = DateUtil.FormatDate(billDate);

            return Query(appid, key, request);
        }

        #endregion

        #endregion

    }

    /// <summary>
    /// 全民付C扫B交易退款请求类
    /// </summary>
    [DataContract]
    public class MopC2BRefundRequest : PosC2BRefundRequest
    {
        /// <summary>
        /// Parameterless constructor leaves every inherited field at its default.
        /// </summary>
        public MopC2BRefundRequest()
        {
        }

        /// <summary>
        /// Passes all five values to PosC2BRefundRequest unchanged; this class declares no members
        /// of its own, only a distinct type for Refund's overload to build.
        /// </summary>
        public MopC2BRefundRequest(DateTime requestTimestamp, string mid, string tid, string billNo, DateTime billDate)
            : base(requestTimestamp, mid, tid, billNo, billDate)
        {
        }
    }
}
