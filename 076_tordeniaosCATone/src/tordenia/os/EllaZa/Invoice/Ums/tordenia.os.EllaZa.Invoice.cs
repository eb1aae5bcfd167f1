/*
 * Defines the request that fetches an issued invoice's file, plus an abstract ASP.NET page that
 * receives invoice-result notifications. Page_Load runs three stages in order: parse the JSON
 * body, check its signature with the key a subclass returns for the bill number, and hand the
 * request to the subclass's DoRequest. Each stage runs only while PayResponse.ErrCode is still
 * "SUCCESS", and a failing stage replaces the code, so the earliest failure is what gets reported.
 * The page then writes PayResponse as JSON and ends the response.
 */
using System;
using System.Web;
using tordenia.os.Util;
using tordenia.os.Park.Invoice;
using System.IO;
using tordenia.os.Pub;

namespace tordenia.os.CATone.Invoice.Ums
{
    [System.Runtime.Serialization.DataContract]
    public class UmsEInvoiceFileGetRequest : UmsEInvoiceRequest
    {
        /// <summary>
        /// 冲红标志，非必填项
        /// 1：蓝票
        /// 2：红票
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "reversing", EmitDefaultValue = false)]
        public string Reversing
        {
            // EmitDefaultValue is false, so a null value is left out of the serialized request;
            // NeedImg is handled the same way.
            get;
            set;
        }

        /// <summary>
        /// pickup接口，无内容返回时，送true，以查询pdf图片内容
        /// 如返回内容过大响应速度比较慢时，送false（只返回url）
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "needImg", EmitDefaultValue = false)]
        public string NeedImg
        {
            get;
            set;
        }

        /// <summary>
        /// Fixes the message type to "pickup"; the other constructor passes the same value to the
        /// base.
        /// </summary>
        public UmsEInvoiceFileGetRequest()
        {
            this.MsgType = "pickup";
        }

        public UmsEInvoiceFileGetRequest(string msgSrc, DateTime requestTimestamp, string mid, string tid, string billNo, DateTime billDate)
            : base(msgSrc, "pickup", requestTimestamp, mid, tid, billNo, billDate)
        {
        }
    }

    public abstract class UmsEInvoiceCallbackPage : System.Web.UI.Page
    {
        #region 支付通知常量定义...
        protected virtual string Charset
        {
            get
            {
                return "UTF-8";
            }
        }

        /// <summary>
        /// Supplies the signing key for a bill, and ValidateSign calls it with the bill number from
        /// the parsed notification.
        /// </summary>
        protected abstract string GetKey(string billNo);
        #endregion

        #region 支付通知变量定义...
        private UmsEInvoiceCallbackRequest payRequest;
        protected virtual UmsEInvoiceCallbackRequest PayRequest
        {
            get { return payRequest; }
            set { payRequest = value; }
        }

        private UmsEInvoiceCallbackResponse payResponse;
        protected virtual UmsEInvoiceCallbackResponse PayResponse
        {
            get { return payResponse; }
            set { payResponse = value; }
        }
        #endregion

        #region Page_Load：处理通知...
        /// <summary>
        /// If parsing throws, the catch sets PayResponse to BAD_REQUEST, so PayResponse is set
        /// before the later ErrCode checks read it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string logInfo = "开票结果通知";
            Exception ex = null;
            try
            {
                ParseRequestInfo();
            }
            catch (Exception parseError)
            {
                ex = parseError;
                PayResponse = new UmsEInvoiceCallbackResponse("BAD_REQUEST", "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error(
                    string.Format("在银联{0}中把请求内容解析成对象时出现错误。", logInfo)
                    , ex);
            }
            if (PayResponse.ErrCode == "SUCCESS")
            {
                try
                {
                    // A false result and an exception both give BAD_SIGN and differ only in
                    // message. A body that parsed to a null request also ends here, because
                    // reading its BillNo throws.
                    if (!ValidateSign())
                    {
                        PayResponse.ErrCode = "BAD_SIGN";
                        PayResponse.ErrMsg = "签名不一致";
                        Logger.GetRoot().Error(
                            string.Format("在银联{0}中签名不一致。", logInfo));
                    }
                }
                catch (Exception signError)
                {
                    ex = signError;
                    PayResponse.ErrCode = "BAD_SIGN";
                    PayResponse.ErrMsg = "验证签名时出现错误";
                    Logger.GetRoot().Error(
                        string.Format("在银联{0}中验证签名时出现错误。", logInfo)
                        , ex);
                }
            }
            if (PayResponse.ErrCode == "SUCCESS")
            {
                try
                {
                    // DoRequest returning false and DoRequest throwing are both reported as
                    // INVALID_RESPONSE. A ThreadAbortException, such as Response.End raises, is
                    // not counted as a failure and leaves ErrCode unchanged.
                    if (!DoRequest())
                    {
                        PayResponse.ErrCode = "INVALID_RESPONSE";
                        PayResponse.ErrMsg = "处理请求时出现错误";
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {

                }
                catch (Exception requestError)
                {
                    ex = requestError;
                    PayResponse.ErrCode = "INVALID_RESPONSE";
                    PayResponse.ErrMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error(
                        string.Format("在银联{0}中处理请求时出现错误。", logInfo)
                        , ex);
                }
            }
            Logger.GetRoot().Info(
                string.Format("在银联{0}中应答：{1}", logInfo, PayResponse.ErrCode));
            //应答
            this.Context.Response.Write(
                ObjectFactory.JsonSerializeNoFormat<UmsEInvoiceCallbackResponse>(PayResponse));
            this.Context.Response.End();
        }

        protected abstract bool DoRequest();
        #endregion

        #region 验证签名
        /// <summary>
        /// 验证签名：按照银联提供的规则进行验签的参数认证。
        /// 功能：计算请求的签名信息和传入的签名信息是否一致。
        /// 返回：是否一致。
        /// </summary>
        protected virtual bool ValidateSign()
        {
            // The key is chosen per bill number through GetKey, and the signature computed over
            // PayRequest is compared with the Sign the notification carried.
            string privateKey = GetKey(this.PayRequest.BillNo);
            bool isValid = UmsEInvoiceUtil.ValidateSign(privateKey, PayRequest, PayRequest.Sign);
            return isValid;
        }
        #endregion

        #region 解析请求...
        /// <summary>
        /// 解析请求：
        /// 从请求的内容中解析请求对象的信息。
        /// </summary>
        private void ParseRequestInfo()
        {
            string requestBody = null;
            // Reads the body only when the stream has content, decoding it as UTF-8 and then
            // URL-decoding it before JSON parsing.
            if (Context.Request.InputStream.Length > 0)
            {
                using (Stream sm = Context.Request.InputStream)
                {
                    StreamReader sr = new StreamReader(sm, System.Text.Encoding.UTF8);
                    requestBody = HttpHelper.UrlDecode(sr.ReadToEnd(), "UTF-8");
                }
            }
            // An empty body throws, and Page_Load turns that into BAD_REQUEST.
            if (string.IsNullOrEmpty(requestBody))
            {
                throw new Exception("开票结果通知内容为空");
            }
            this.PayRequest = ObjectFactory.JsonDeserialize<UmsEInvoiceCallbackRequest>(requestBody);
            // ErrCode becomes SUCCESS only after deserialization returns, which is what lets
            // Page_Load run the signature and processing stages.
            this.PayResponse = new UmsEInvoiceCallbackResponse();
            this.PayResponse.ErrCode = "SUCCESS";
        }
        #endregion
    }
}
