/*
 * Sends POS C2B get-QR-code, refund and status-query requests and turns the JSON replies into
 * typed responses. Each convenience overload builds a request stamped with DateTime.Now and passes
 * it to the matching key-and-request overload. That overload fills defaults, signs the request
 * only when Sign is empty, serializes it, posts it to PosC2BUtil.GetQrcodeUrl and deserializes the
 * reply. A null HTTP response, or any exception inside the try, becomes a PosC2BResponse with
 * ErrCode "NET_ERROR", so callers check ErrCode instead of catching.
 */
namespace tordenia.UmsService.PosC2B
{
    using tordenia.Util;
    using System;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Text;

    [DataContract]
    public class PosC2BTradeBusiness : PosC2BTradeService
    {
        private const string TRANSACTION_CURRENCY_CODE_156 = "156";
        private const string PAY_MODE_SCAN = "CODE_SCAN";

        /// <summary>
        /// Hashes data followed by key with MD5 when signType is exactly "MD5", and with
        /// SecurityUtil.GetSha2 otherwise, including a null or empty signType. The result comes
        /// back in ErrMsg of a new response, not as an error.
        /// </summary>
        public PosC2BResponse Sign(string key, string data, string signType)
        {
            PosC2BResponse response = new PosC2BResponse();
            if (!string.IsNullOrEmpty(signType) && (signType == "MD5"))
            {
                response.ErrMsg = SecurityUtil.MD5EncryptToString(data + key, Encoding.UTF8);
            }
            else
            {
                response.ErrMsg = SecurityUtil.GetSha2(data + key, Encoding.UTF8, false);
            }
            return response;
        }

        public PosC2BResponse GetQrcode(string key, PosC2BRequest request)
        {
            string getQrcodeUrl = PosC2BUtil.GetQrcodeUrl;
            PosC2BResponse response = null;
            // The cast runs before the try block, so a request of another type throws to the
            // caller instead of becoming NET_ERROR.
            PosC2BGetQrcodeRequest qrcodeRequest = (PosC2BGetQrcodeRequest)request;
            if (string.IsNullOrEmpty(qrcodeRequest.WalletOption))
            {
                qrcodeRequest.WalletOption = "MULTIPLE";
            }
            if (string.IsNullOrEmpty(qrcodeRequest.BillDesc))
            {
                qrcodeRequest.BillDesc = "缴停车费";
            }
            // Defaults are filled before signing so the signature covers them. A Sign that is
            // already set is sent as is and not recomputed, even if fields have changed since.
            if (string.IsNullOrEmpty(qrcodeRequest.Sign))
            {
                qrcodeRequest.Sign = PosC2BUtil.GenerateSign(key, qrcodeRequest);
            }
            try
            {
                // Serializes request, which is the same object as qrcodeRequest, so the defaults
                // and signature just set are included.
                string content = ObjectFactory.JsonSerializeWithFormat<PosC2BRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国银联C扫B中获取二维码：{0}\r\n{1}", getQrcodeUrl, content));
                HttpWebResponse httpWebResponse = PosC2BUtil.CreatePostHttpResponse(getQrcodeUrl, content, PosC2BUtil.GetQrcodeTimeOut);
                if (httpWebResponse == null)
                {
                    Logger.GetRoot().Error("在中国银联C扫B中获取二维码时无应答。");
                    return new PosC2BResponse("NET_ERROR", "在中国银联C扫B中获取二维码时无应答");
                }
                string responseString = HttpHelper.GetResponseString(httpWebResponse);
                Logger.GetRoot().Info("在中国银联C扫B中获取二维码的应答结果：" + responseString);
                // The reply is deserialized as PosC2BGetQrcodeResponse and only upcast, so a
                // caller can cast it back to reach the QR-code fields.
                response = (PosC2BResponse)ObjectFactory.JsonDeserialize<PosC2BGetQrcodeResponse>(responseString);
                // An ErrCode other than "SUCCESS" is only logged; the reply is still returned for
                // the caller to inspect.
                if (response.ErrCode != "SUCCESS")
                {
                    Logger.GetRoot().Error(string.Format("在中国银联C扫B中获取二维码时出现错误：{0}", response.ErrMsg));
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("在中国银联C扫B中获取二维码时出现错误。", exception);
                // Unlike Refund and Query, a fixed message replaces the exception text here.
                response = new PosC2BResponse("NET_ERROR", "在中国银联C扫B中获取二维码时出现错误。");
            }
            return response;
        }

        public PosC2BResponse GetQrcode(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate, int totalAmount, string billDesc, string notifyUrl, string returnUrl)
        {
            PosC2BGetQrcodeRequest request = new PosC2BGetQrcodeRequest(msgSrc, DateTime.Now, mid, tid, billNo, billDate);
            request.TotalAmount = totalAmount;
            request.BillDesc = billDesc;
            request.NotifyUrl = notifyUrl;
            request.ReturnUrl = returnUrl;
            // SystemId "3003" and SignType "MD5" are fixed for this overload. Sign is not assigned
            // here; the called overload computes it while it is still empty.
            request.SystemId = "3003";
            request.SignType = "MD5";
            return this.GetQrcode(key, request);
        }

        public PosC2BResponse Refund(string key, PosC2BRequest request)
        {
            // Refund posts to the same GetQrcodeUrl endpoint as GetQrcode and Query, with a fixed
            // 0x2710 timeout argument instead of GetQrcodeTimeOut.
            string refundUrl = PosC2BUtil.GetQrcodeUrl;
            PosC2BResponse response = null;
            // As in GetQrcode, the cast is outside the try, so a request of another type throws to
            // the caller.
            PosC2BRefundRequest refundRequest = (PosC2BRefundRequest)request;
            if (string.IsNullOrEmpty(refundRequest.Sign))
            {
                refundRequest.Sign = PosC2BUtil.GenerateSign(key, refundRequest);
            }
            try
            {
                string content = ObjectFactory.JsonSerializeWithFormat<PosC2BRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国银联C扫B中交易退款：{0}", content));
                HttpWebResponse httpWebResponse = PosC2BUtil.CreatePostHttpResponse(refundUrl, content, 0x2710);
                if (httpWebResponse == null)
                {
                    return new PosC2BResponse("NET_ERROR", "在中国银联C扫B中交易退款时服务器无应答。");
                }
                string responseString = HttpHelper.GetResponseString(httpWebResponse);
                Logger.GetRoot().Info("在中国银联C扫B中交易退款的应答结果：" + responseString);
                // ErrCode is not checked here; a failure on the service side comes back as the
                // deserialized PosC2BRefundResponse.
                response = (PosC2BResponse)ObjectFactory.JsonDeserialize<PosC2BRefundResponse>(responseString);
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("在中国银联C扫B中交易退款时出现错误。", exception);
                // The exception message becomes ErrMsg, so network errors and parsing errors both
                // read as NET_ERROR.
                response = new PosC2BResponse("NET_ERROR", exception.Message);
            }
            return response;
        }

        public PosC2BResponse Refund(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate, int refundAmount, string refundDesc)
        {
            // RefundAmount and RefundDesc are set before the call, so the signature computed in
            // Refund covers them.
            PosC2BRefundRequest request = new PosC2BRefundRequest(msgSrc, DateTime.Now, mid, tid, billNo, billDate);
            request.RefundAmount = refundAmount;
            request.RefundDesc = refundDesc;
            return this.Refund(key, request);
        }

        public PosC2BResponse Query(string key, PosC2BRequest request)
        {
            // Same flow as Refund: same endpoint and timeout argument, a signature only when Sign
            // is empty, and NET_ERROR on a null response or an exception.
            string queryUrl = PosC2BUtil.GetQrcodeUrl;
            PosC2BResponse response = null;
            PosC2BQueryRequest queryRequest = (PosC2BQueryRequest)request;
            if (string.IsNullOrEmpty(queryRequest.Sign))
            {
                queryRequest.Sign = PosC2BUtil.GenerateSign(key, queryRequest);
            }
            try
            {
                string content = ObjectFactory.JsonSerializeWithFormat<PosC2BRequest>(request);
                Logger.GetRoot().Info(string.Format("在中国银联C扫B中交易状态查询：{0}", content));
                HttpWebResponse httpWebResponse = PosC2BUtil.CreatePostHttpResponse(queryUrl, content, 0x2710);
                if (httpWebResponse == null)
                {
                    return new PosC2BResponse("NET_ERROR", "在中国银联C扫B中交易状态查询时服务器无应答。");
                }
                string responseString = HttpHelper.GetResponseString(httpWebResponse);
                Logger.GetRoot().Info("在中国银联C扫B中交易状态查询的应答结果：" + responseString);
                response = (PosC2BResponse)ObjectFactory.JsonDeserialize<PosC2BQueryResponse>(responseString);
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("在中国银联C扫B中交易状态查询时出现错误。", exception);
                response = new PosC2BResponse("NET_ERROR", exception.Message);
            }
            return response;
        }

        public PosC2BResponse Query(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate)
        {
            PosC2BQueryRequest request = new PosC2BQueryRequest(msgSrc, DateTime.Now, mid, tid, billNo, billDate);
            // These assignments overwrite what the constructor stored for the same fields;
            // BillDate becomes the text from DateUtil.FormatDate.
            request.MsgSrc = msgSrc;
            request.Mid = mid;
            request.Tid = tid;
            request.BillNo = billNo;
            request.BillDate = DateUtil.FormatDate(billDate);
            return this.Query(key, request);
        }
    }
}
