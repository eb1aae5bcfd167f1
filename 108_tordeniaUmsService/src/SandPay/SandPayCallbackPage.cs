/*
 * Serves as the base page for SandPay result notifications. Page_Load reads the JSON body into
 * SandPayCallbackRequest and prepares a default reply of code "200" with "SUCCESS". It calls the
 * subclass DoRequest only when trade_status is "SUCCESS". A parse error, a false result or an
 * exception from DoRequest turns the reply into code "512". The reply is always written as JSON
 * and the response is ended, so subclasses only implement DoRequest and read the parsed request.
 */
using System;
using System.Web.UI;
using tordenia.Util;
using PageParser = tordenia.Util.PageParser;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 杉德支付结果通知基类。
    /// </summary>
    /// <remarks>
    /// 从 <see cref="System.Web.UI.Page"/> 继承，使用 .aspx 作为程序的基本页面。
    /// </remarks>
    public abstract class SandPayCallbackPage : Page
    {
        /// <summary>
        /// A new parser is created on every parse, so nothing carries over from one notification to
        /// the next.
        /// </summary>
        private PageParser _pageParser = null;

        /// <summary>
        /// 杉德支付结果处理。
        /// </summary>
        /// <returns>是否正确的进行了通知结果处理</returns>
        protected abstract bool DoRequest();

        /// <summary>
        /// 取得结果字符集。
        /// </summary>
        protected virtual string Charset
        {
            get { return "UTF-8"; }
        }

        /// <summary>
        /// 获取或设置杉德支付结果通知的请求参数。
        /// </summary>
        protected virtual SandPayCallbackRequest SandPayCallbackRequest
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置杉德支付结果通知的响应值。
        /// </summary>
        protected virtual SandPayResponse SandPayCallbackResponse
        {
            get;
            set;
        }

        /// <summary>
        /// 页面加载时执行的操作。
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // 解析通知的参数
            try
            {
                // If parsing throws before the request object is assigned, SandPayCallbackRequest
                // stays null. DoRequest is then skipped and only the 512 reply is written.
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                SandPayCallbackResponse = new SandPayResponse("512", "杉德支付结果通知中把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error("杉德支付结果通知中把请求内容解析成对象时出现错误。", ex);
            }
            // 支付成功
            if (this.SandPayCallbackRequest != null && this.SandPayCallbackRequest.TradeStatus == "SUCCESS")
            {
                // 收到通知
                try
                {
                    // SandPayCallbackResponse is never null here, because ParseRequestInfo creates
                    // it right after the request it checked. A status other than "SUCCESS" skips
                    // this block, so the reply stays 200 "SUCCESS" without any processing.
                    if (!this.DoRequest())
                    {
                        SandPayCallbackResponse.Code = "512";
                        SandPayCallbackResponse.Msg = "杉德支付结果通知中处理请求失败";
                    }
                }
                catch (Exception ex)
                {
                    SandPayCallbackResponse.Code = "512";
                    // The exception text is sent back to the notifier as part of the message.
                    SandPayCallbackResponse.Msg = "杉德支付结果通知中处理请求时出现错误" + ex.Message;
                    Logger.GetRoot().Error("杉德支付结果通知中处理请求时出现错误。", ex);
                }
            }

            // 将数据对象转换成 Json 字符串返回。
            string result = ObjectFactory.JsonSerializeWithFormat(SandPayCallbackResponse);
            Logger.GetRoot().Info(string.Format("杉德支付通知请求中的应答：{0}", result));
            this.Context.Response.Write(result);
            // Ending the response stops normal page processing, so no page markup follows the JSON
            // reply.
            this.Context.Response.End();
        }


        /// <summary>
        /// 解析杉德支付结果通知中传递来的参数列表。
        /// </summary>
        private void ParseRequestInfo()
        {
            // The body is parsed as JSON, so the field names below are the JSON keys of the
            // notification.
            _pageParser = new PageParser(this.Context, PageContentType.Json);
            _pageParser.Parse();

            // Each value is converted to text with ToString. Any exception from the parser or
            // these calls is caught by Page_Load and reported as code 512.
            string AppId = _pageParser.GetParameter("app_id").ToString();
            string BuyerId = _pageParser.GetParameter("buyer_id").ToString();
            string NotifyType = _pageParser.GetParameter("notify_type").ToString();
            string PayAmount = _pageParser.GetParameter("pay_amount").ToString();
            string PaySuccessTime = _pageParser.GetParameter("pay_success_time").ToString();
            string PayWayCode = _pageParser.GetParameter("pay_way_code").ToString();
            string PayModeCode = _pageParser.GetParameter("pay_mode_code").ToString();
            string BankWayCode = _pageParser.GetParameter("bank_way_code").ToString();
            string SettleAmount = _pageParser.GetParameter("settle_amount").ToString();
            string SettleAppId = _pageParser.GetParameter("settle_app_id").ToString();
            string OutOrderNo = _pageParser.GetParameter("out_order_no").ToString();
            string PlatTrxNo = _pageParser.GetParameter("plat_trx_no").ToString();
            string BankOrderNo = _pageParser.GetParameter("bank_order_no").ToString();
            string BankTrxNo = _pageParser.GetParameter("bank_trx_no").ToString();
            string SignType = _pageParser.GetParameter("sign_type").ToString();
            string TradeStatus = _pageParser.GetParameter("trade_status").ToString();
            string Sign = _pageParser.GetParameter("sign").ToString();

            this.SandPayCallbackRequest = new SandPayCallbackRequest
            {
                AppId = AppId,
                BuyerId = BuyerId,
                NotifyType = NotifyType,
                PayAmount = PayAmount,
                PaySuccessTime = PaySuccessTime,
                PayWayCode = PayWayCode,
                PayModeCode = PayModeCode,
                BankWayCode = BankWayCode,
                SettleAmount = SettleAmount,
                SettleAppId = SettleAppId,
                OutOrderNo = OutOrderNo,
                PlatTrxNo = PlatTrxNo,
                BankOrderNo = BankOrderNo,
                BankTrxNo = BankTrxNo,
                SignType = SignType,
                TradeStatus = TradeStatus,
                Sign = Sign
            };

            // The success reply is created only after every field has been read. A failure earlier
            // leaves the 512 reply set by Page_Load.
            SandPayCallbackResponse = new SandPayResponse();
            SandPayCallbackResponse.Code = "200";
            SandPayCallbackResponse.Msg = "SUCCESS";
        }
    }
}
