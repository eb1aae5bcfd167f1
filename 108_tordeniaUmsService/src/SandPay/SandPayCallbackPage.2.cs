/*
 * Handles SandPay's asynchronous payment notification as a Web Forms page, and a subclass
 * completes it by implementing DoRequest. Page_Load reads the form fields into
 * SandPayCallbackRequest and sets a default 200/SUCCESS response. It calls DoRequest only when the
 * trade status is SUCCESS, then writes the response as JSON and ends the HTTP response. Parsing
 * has to run first because it creates the response object that the later failure branches modify.
 * Any parsing or handling error is logged and answered with code 512 instead of propagating.
 */
using System;
using System.Web;
using Newtonsoft.Json;
using log4net;
using tordenia.Util;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 杉德异步通知的Handler
    /// </summary>
    public abstract class SandPayCallbackPage : System.Web.UI.Page
    {
        /// <summary>
        /// Set by ParseRequestInfo on each request and kept on the page instance.
        /// </summary>
        private PageParser _pageParser = null;

        /// <summary>
        /// 执行真正的请求
        /// </summary>
        /// <returns></returns>
        protected abstract bool DoRequest();

        /// <summary>
        /// 请求使用的编码字符类型
        /// </summary>
        protected virtual string Charset
        {
            get
            {
                return "UTF-8";
            }
        }

        /// <summary>
        /// 异步通知中的请求内容（反序列化到此对象）
        /// </summary>
        protected virtual SandPayCallbackRequest SandPayCallbackRequest
        {
            get;
            set;
        }

        /// <summary>
        /// 异步通知的响应内容（文档上没有说明响应内容的格式，在此填充实体对象后会序列化为JSON字符串返回）
        /// </summary>
        protected virtual SandPayResponse SandPayCallbackResponse
        {
            get;
            set;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                // SandPayCallbackRequest is assigned only after every field has been read, so a
                // failure here leaves it unset. DoRequest is then skipped and this 512 response is
                // returned.
                SandPayCallbackResponse = new SandPayResponse("512", "杉德支付结果通知中把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error("杉德支付结果通知中把请求内容解析成对象时出现错误。", ex);
            }

            // The match is exact and case-sensitive. Any other status, such as WAIT_BUYER_PAY,
            // skips DoRequest and keeps the 200/SUCCESS response.
            if (this.SandPayCallbackRequest != null && this.SandPayCallbackRequest.TradeStatus == "SUCCESS")
            {
                try
                {
                    // DoRequest may fill SandPayCallbackResponse itself. A false return overwrites
                    // only Code and Msg with the failure values.
                    if (!DoRequest())
                    {
                        SandPayCallbackResponse.Code = "512";
                        SandPayCallbackResponse.Msg = "杉德支付结果通知中处理请求失败";
                    }
                }
                catch (Exception ex)
                {
                    SandPayCallbackResponse.Code = "512";
                    // The exception message is appended to the text sent back to the notifier,
                    // while the full exception goes to the log.
                    SandPayCallbackResponse.Msg = "杉德支付结果通知中处理请求时出现错误" + ex.Message;
                    Logger.GetRoot().Error("杉德支付结果通知中处理请求时出现错误。", ex);
                }
            }

            string resultMsg = ObjectFactory.JsonSerializeWithFormat(SandPayCallbackResponse);
            Logger.GetRoot().Info(string.Format("杉德支付通知请求中的应答：{0}", resultMsg));
            Context.Response.Write(resultMsg);
            // Response.End stops the request by aborting the thread, so no page markup follows the
            // JSON. It sits outside the try blocks, so that abort is not reported as a 512.
            Context.Response.End();
        }

        /// <summary>
        /// 解析请求中的信息
        /// </summary>
        private void ParseRequestInfo()
        {
            // Reads the body as form fields. An exception from any read below goes to the catch in
            // Page_Load.
            _pageParser = new PageParser(Context, PageContentType.Form);
            _pageParser.Parse();

            string appId = _pageParser.GetParameter("app_id").ToString();
            string buyerId = _pageParser.GetParameter("buyer_id").ToString();
            string notifyType = _pageParser.GetParameter("notify_type").ToString();
            string payAmount = _pageParser.GetParameter("pay_amount").ToString();
            string paySuccessTime = _pageParser.GetParameter("pay_success_time").ToString();
            string payWayCode = _pageParser.GetParameter("pay_way_code").ToString();
            string payModeCode = _pageParser.GetParameter("pay_mode_code").ToString();
            string bankWayCode = _pageParser.GetParameter("bank_way_code").ToString();
            string settleAmount = _pageParser.GetParameter("settle_amount").ToString();
            string settleAppId = _pageParser.GetParameter("settle_app_id").ToString();
            string outOrderNo = _pageParser.GetParameter("out_order_no").ToString();
            string platTrxNo = _pageParser.GetParameter("plat_trx_no").ToString();
            string bankOrderNo = _pageParser.GetParameter("bank_order_no").ToString();
            string bankTrxNo = _pageParser.GetParameter("bank_trx_no").ToString();
            string signType = _pageParser.GetParameter("sign_type").ToString();
            string tradeStatus = _pageParser.GetParameter("trade_status").ToString();
            string sign = _pageParser.GetParameter("sign").ToString();

            this.SandPayCallbackRequest = new SandPayCallbackRequest()
            {
                AppId = appId,
                BuyerId = buyerId,
                NotifyType = notifyType,
                PayAmount = payAmount,
                PaySuccessTime = paySuccessTime,
                PayWayCode = payWayCode,
                PayModeCode = payModeCode,
                BankWayCode = bankWayCode,
                SettleAmount = settleAmount,
                SettleAppId = settleAppId,
                OutOrderNo = outOrderNo,
                PlatTrxNo = platTrxNo,
                BankOrderNo = bankOrderNo,
                BankTrxNo = bankTrxNo,
                SignType = signType,
                TradeStatus = tradeStatus,
                Sign = sign
            };

            // The default success reply is created only after the request object exists, so
            // DoRequest always starts from Code 200 and Msg SUCCESS.
            SandPayCallbackResponse = new SandPayResponse();
            SandPayCallbackResponse.Code = "200";
            SandPayCallbackResponse.Msg = "SUCCESS";
        }
    }
}
