/*
 * Sends the C-scans-B calls for getting a QR code, refunding and querying status, and returns
 * their typed replies. Each call has a convenience overload that builds the concrete request from
 * plain values and passes it to a (key, request) overload. That overload casts to the concrete
 * type, generates a Sign only if none is set, serializes the request to JSON, posts it to
 * PosC2BUtil.GetQrcodeUrl and deserializes the reply. A missing reply or a caught exception is
 * returned as a PosC2BResponse with code "NET_ERROR" instead of being thrown. Sign is a separate
 * hashing helper that shares no state with the calls.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// 移动支付中国银联C扫B客户端基类。
    /// </summary>
    /// <remarks>
    /// 继承自 <see cref="PosC2BTradeService"/>。
    /// </remarks>
    [DataContract]
    public class PosC2BTradeBusiness : PosC2BTradeService
    {
        /// <summary>
        /// 交易币种，固定为156。
        /// </summary>
        /// <value>与ISO 4217标准取值一致。</value>
        private const string TRANSACTION_CURRENCY_CODE_156 = "156";

        /// <summary>
        /// 支付产品。
        /// </summary>
        /// <value>CODE_SCAN: 二维码支付.</value>
        private const string PAY_MODE_SCAN = "CODE_SCAN";

        /// <summary>
        /// 生成10WPOS C扫B参数签名。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="data"></param>
        /// <param name="signType"></param>
        /// <returns></returns>
        public PosC2BResponse Sign(string key, string data, string signType)
        {
            // The hash is returned in the ErrMsg field of a new response, since no other field
            // carries it. The hashed text is data followed by key, so data "a=1" with key "k"
            // hashes "a=1k". Only the exact value "MD5" selects MD5. Null, empty, "md5" or any
            // other value goes to GetSha2.
            PosC2BResponse result = new PosC2BResponse();
            if (!string.IsNullOrEmpty(signType) && signType == "MD5")
            {
                result.ErrMsg = SecurityUtil.MD5EncryptToString(data + key, System.Text.Encoding.UTF8);
            }
            else
            {
                result.ErrMsg = SecurityUtil.GetSha2(data + key, System.Text.Encoding.UTF8, false);
            }
            return result;
        }
        /// <summary>
        /// 客户端发起获取二维码请求。
        /// </summary>
        /// <param name="key">系统设置，用户本地唯一密钥相关值.</param>
        /// <param name="request">请求参数类.</param>
        /// <returns>响应参数类.</returns>
        public PosC2BResponse GetQrcode(string key, PosC2BRequest request)
        {
            string getQrcodeUrl = PosC2BUtil.GetQrcodeUrl;
            PosC2BResponse result = null;

            // This cast runs outside the try block. A request of another type therefore throws
            // InvalidCastException to the caller instead of becoming NET_ERROR.
            PosC2BGetQrcodeRequest posRequest = (PosC2BGetQrcodeRequest)request;

            if (string.IsNullOrEmpty(posRequest.WalletOption))
            {
                // Defaults are filled in before the sign is generated, so GenerateSign receives
                // the request in its final form.
                posRequest.WalletOption = "MULTIPLE";
            }

            if (string.IsNullOrEmpty(posRequest.BillDesc))
            {
                posRequest.BillDesc = "缴停车费";
            }

            // A Sign the caller already set is sent unchanged. Any field changed after it was set
            // is not covered by a new sign.
            if (string.IsNullOrEmpty(posRequest.Sign))
            {
                posRequest.Sign = PosC2BUtil.GenerateSign(key, posRequest);
            }

            // 发出请求
            try
            {
                // request and posRequest are the same object, so the defaults and the sign written
                // above are part of this JSON.
                string jsonRequest = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国银联C扫B中获取二维码：{0}\r\n{1}", getQrcodeUrl, jsonRequest));

                // This call uses the configured PosC2BUtil.GetQrcodeTimeOut, while Refund and
                // Query pass a fixed 10000.
                HttpWebResponse response = PosC2BUtil.CreatePostHttpResponse(getQrcodeUrl, jsonRequest, PosC2BUtil.GetQrcodeTimeOut);
                if (response == null)
                {
                    Logger.GetRoot().Error("在中国银联C扫B中获取二维码时无应答。");
                    return new PosC2BResponse("NET_ERROR", "在中国银联C扫B中获取二维码时无应答");
                }
                string responseString = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("在中国银联C扫B中获取二维码的应答结果：" + responseString);
                // A reply whose ErrCode is not "SUCCESS" is only logged and still returned, so the
                // caller must check ErrCode. Text that cannot be deserialized throws and ends in
                // the catch below.
                result = ObjectFactory.JsonDeserialize<PosC2BGetQrcodeResponse>(responseString);
                if (result.ErrCode != "SUCCESS")
                {
                    Logger.GetRoot().Error(string.Format("在中国银联C扫B中获取二维码时出现错误：{0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国银联C扫B中获取二维码时出现错误。", ex);
                // Every failure here gets the same fixed message. Refund and Query pass ex.Message
                // instead.
                result = new PosC2BResponse("NET_ERROR", "在中国银联C扫B中获取二维码时出现错误。");
            }

            return result;
        }

        /// <summary>
        /// 客户端发起获取二维码请求。
        /// </summary>
        /// <param name="msgSrc">消息来源标识.</param>
        /// <param name="key">系统设置，用户本地唯一密钥相关值.</param>
        /// <param name="mid">商户代码.</param>
        /// <param name="tid">终端代码.</param>
        /// <param name="billNo">订单号.</param>
        /// <param name="billDate">订单日期.</param>
        /// <param name="totalAmount">总金额.</param>
        /// <param name="billDesc">订单描述.</param>
        /// <param name="notifyUrl">服务器通知地址.</param>
        /// <param name="returnUrl">页面通知地址.</param>
        /// <returns>响应参数接口.</returns>
        public PosC2BResponse GetQrcode(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate, int totalAmount, string billDesc, string notifyUrl, string returnUrl)
        {
            // The request time is the local clock at the moment of the call.
            DateTime requestTimestamp = DateTime.Now;

            PosC2BGetQrcodeRequest request = new PosC2BGetQrcodeRequest(
                msgSrc: msgSrc,
                requestTimestamp: requestTimestamp,
                mid: mid,
                tid: tid,
                billNo: billNo,
                billDate: billDate);

            // Every request built here gets SystemId "3003" and SignType "MD5". WalletOption is
            // left empty, and Sign is left empty too. The delegated overload then fills in
            // "MULTIPLE", the default description when billDesc is null or empty, and the
            // generated sign.
            request.SystemId = "3003";
            request.SignType = "MD5";
            request.TotalAmount = totalAmount;
            request.BillDesc = billDesc;
            request.NotifyUrl = notifyUrl;
            request.ReturnUrl = returnUrl;

            return GetQrcode(key, request);
        }

        /// <summary>
        /// 客户端发起退款请求。
        /// </summary>
        /// <param name="key">系统设置，用户本地唯一密钥相关值.</param>
        /// <param name="request">请求参数类.</param>
        /// <returns>响应参数类.</returns>
        public PosC2BResponse Refund(string key, PosC2BRequest request)
        {
            // Refunds are posted to the same URL as QR code requests. The "bills.refund" message
            // type set by the request constructor is what tells them apart.
            string getQrcodeUrl = PosC2BUtil.GetQrcodeUrl;
            PosC2BResponse result = null;

            // The cast is outside the try block, so a request that is not a PosC2BRefundRequest
            // throws to the caller.
            PosC2BRefundRequest posRequest = (PosC2BRefundRequest)request;
            if (string.IsNullOrEmpty(posRequest.Sign))
            {
                posRequest.Sign = PosC2BUtil.GenerateSign(key, posRequest);
            }

            // 发出请求
            try
            {
                string jsonRequest = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国银联C扫B中交易退款：{0}", jsonRequest));

                HttpWebResponse response = PosC2BUtil.CreatePostHttpResponse(getQrcodeUrl, jsonRequest, 10000);
                if (response == null)
                {
                    // Unlike GetQrcode, this path returns without writing an error log.
                    return new PosC2BResponse("NET_ERROR", "在中国银联C扫B中交易退款时服务器无应答。");
                }
                string responseString = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("在中国银联C扫B中交易退款的应答结果：" + responseString);
                // The reply is not checked for success here. The caller receives the
                // PosC2BRefundResponse as parsed and must inspect it.
                result = ObjectFactory.JsonDeserialize<PosC2BRefundResponse>(responseString);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国银联C扫B中交易退款时出现错误。", ex);
                result = new PosC2BResponse("NET_ERROR", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 客户端发起退款请求。
        /// </summary>
        /// <param name="msgSrc">消息来源标识.</param>
        /// <param name="key">系统设置，用户本地唯一密钥相关值.</param>
        /// <param name="mid">商户代码.</param>
        /// <param name="tid">终端代码.</param>
        /// <param name="billNo">订单号.</param>
        /// <param name="billDate">订单日期.</param>
        /// <param name="refundAmount">退款金额.</param>
        /// <param name="refundDesc">退款描述，最大长度50字符.</param>
        /// <returns>响应参数接口.</returns>
        public PosC2BResponse Refund(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate, int refundAmount, string refundDesc)
        {
            // The constructor supplies the message type and InstMid. Only the amount and
            // description are set afterwards, and Sign is generated by the delegated overload.
            PosC2BRefundRequest request = new PosC2BRefundRequest( 
                msgSrc: msgSrc,
                requestTimestamp: DateTime.Now,
                mid: mid,
                tid: tid,
                billNo: billNo,
                billDate: billDate);

            request.RefundAmount = refundAmount;
            request.RefundDesc = refundDesc;

            return Refund(key, request);
        }

        /// <summary>
        /// 客户端发起状态查询请求。
        /// </summary>
        /// <param name="key">系统设置，用户本地唯一密钥相关值.</param>
        /// <param name="request">请求参数类.</param>
        /// <returns>响应参数类.</returns>
        public PosC2BResponse Query(string key, PosC2BRequest request)
        {
            // Status queries also go to the QR code URL. The query request type is what identifies
            // the call.
            string getQrcodeUrl = PosC2BUtil.GetQrcodeUrl;
            PosC2BResponse result = null;
 
            // The cast is outside the try block, so a request of another type throws instead of
            // returning NET_ERROR.
            PosC2BQueryRequest posRequest = (PosC2BQueryRequest)request;
            if (string.IsNullOrEmpty(posRequest.Sign))
            {
                posRequest.Sign = PosC2BUtil.GenerateSign(key, posRequest);
            }

            // 发出请求
            try
            {
                string jsonRequest = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("在中国银联C扫B中交易状态查询：{0}", jsonRequest));

                HttpWebResponse response = PosC2BUtil.CreatePostHttpResponse(getQrcodeUrl, jsonRequest, 10000);
                if (response == null)
                {
                    return new PosC2BResponse("NET_ERROR", "在中国银联C扫B中交易状态查询时服务器无应答。");
                }
                string responseString = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("在中国银联C扫B中交易状态查询的应答结果：" + responseString);
                // A failed query status comes back inside the parsed PosC2BQueryResponse, not as
                // NET_ERROR. NET_ERROR only means there was no reply or an exception occurred.
                result = ObjectFactory.JsonDeserialize<PosC2BQueryResponse>(responseString);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国银联C扫B中交易状态查询时出现错误。", ex);
                result = new PosC2BResponse("NET_ERROR", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 客户端发起状态查询请求。
        /// </summary>
        /// <param name="msgSrc">消息来源标识.</param>
        /// <param name="key">系统设置，用户本地唯一密钥相关值.</param>
        /// <param name="mid">商户代码.</param>
        /// <param name="tid">终端代码.</param>
        /// <param name="billNo">订单号.</param>
        /// <param name="billDate">订单日期.</param>
        /// <returns>响应参数接口.</returns>
        public PosC2BResponse Query(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate)
        {
            PosC2BQueryRequest request = new PosC2BQueryRequest(
                msgSrc: msgSrc,
                requestTimestamp: DateTime.Now,
                 mid: mid,
                 tid: tid,
                 billNo: billNo,
                 billDate: billDate);

            request.MsgSrc = msgSrc;
            request.Mid = mid;
            request.Tid = tid;
            request.BillNo = billNo;
            // BillDate is set to the text that DateUtil.FormatDate makes from the date. This
            // replaces whatever the constructor stored from the same value before the request is
            // signed.
            request.BillDate = DateUtil.FormatDate(billDate);
            return Query(key, request);
        }
    }
}
