/*
 * Serves as the base page for the bank's asynchronous payment-result notification. Page_Load
 * drives each request in a fixed order: it parses the body into a callback request, calls the
 * subclass's DoRequest only when the bank reported "0000", then writes the callback response as
 * JSON and ends the HTTP response. ParseRequestInfo must run first, because it creates both the
 * request the subclass reads and the response it may change. That response starts as "0000"/"成功"
 * and is switched to "9999" on a parse failure, a false DoRequest or an exception, so the bank
 * always gets an answer.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.Util;
using PageParser = tordenia.Util.PageParser;

namespace tordenia.UmsService.HZBank
{
    /// <summary>
    /// 支付结果异步通知的页面基类
    /// </summary>
    public abstract class HzBankCallbackPage : System.Web.UI.Page
    {
        /// <summary>
        /// 请求对象
        /// </summary>
        private HZBankCallbackRequest hzBankCallbackRequest;
        /// <summary>
        /// 应用程序的返回对象
        /// </summary>
        private HZBankCallbackResponse hzBankCallbackResponse;

        /// <summary>
        /// 处理请求信息
        /// </summary>
        protected abstract bool DoRequest();

        /// <summary>
        /// 编码
        /// </summary>
        protected virtual String Charset
        {
            get { return "UTF-8"; }
        }

        protected virtual HZBankCallbackRequest HzBankCallbackRequest
        {
            get { return hzBankCallbackRequest; }
            set { hzBankCallbackRequest = value; }
        }

        protected virtual HZBankCallbackResponse HzBankCallbackResponse
        {
            get { return hzBankCallbackResponse; }
            set { hzBankCallbackResponse = value; }
        }

        /// <summary>
        /// A notification whose respCode is not "0000" still gets the default success answer,
        /// because only the business step is skipped.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //首先将数据封装到对应的支付结果异步通知应答的对象中
            try
            {
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                // Builds a fresh failure response. HzBankCallbackRequest is assigned only after
                // all eight parameters are read, so a failure while reading any of them leaves it
                // null and DoRequest is then skipped.
                HzBankCallbackResponse = new HZBankCallbackResponse("9999", "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error("杭州银行支付结果通知中把请求内容解析成对象时出现错误。", ex);
            }

            //如果银行返回的应答码为成功时
            if (HzBankCallbackRequest != null && HzBankCallbackRequest.RespCode == "0000")
            {
                //开始执行业务程序
                try
                {
                    // A false return and a thrown exception are answered the same way. Both
                    // overwrite whatever code and message the subclass may have put into the
                    // response.
                    if (!DoRequest())
                    {
                        HzBankCallbackResponse.RespCode = "9999";
                        HzBankCallbackResponse.RespMsg = "处理请求时出现错误";
                    }
                }
                catch (Exception ex)
                {
                    HzBankCallbackResponse.RespCode = "9999";
                    HzBankCallbackResponse.RespMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error("杭州银行二码支付时通知请求时出现错误。", ex);
                }
            }

            // This is the only place the answer is written. Response.End ends the response right
            // after this body, so nothing later in the page lifecycle adds to it.
            string responseString = ObjectFactory.JsonSerializeWithFormat(HzBankCallbackResponse);
            Logger.GetRoot().Info(String.Format("杭州银行二码支付时通知请求中应答：{0}", responseString));
            //返回应答数据，告诉银行支付通知接受成功
            this.Context.Response.Write(responseString);
            this.Context.Response.End();
        }


        #region 解析请求信息

        /// <summary>
        /// 将请求数据解析成为统一结构的对象
        /// </summary>
        private void ParseRequestInfo()
        {
            // Reads the parameters from the request body. Each of the eight names below must match
            // the bank's field name exactly, or ToString on the missing value ends up in the catch
            // in Page_Load.
            _pageParser = new PageParser(this.Context, PageContentType.Body);
            _pageParser.Parse();

            string respCode = _pageParser.GetParameter("respCode").ToString();
            string txnOrderId = _pageParser.GetParameter("txnOrderId").ToString();
            string txnOrderTime = _pageParser.GetParameter("txnOrderTime").ToString();
            string respTxnSsn = _pageParser.GetParameter("respTxnSsn").ToString();
            string respTxnTime = _pageParser.GetParameter("respTxnTime").ToString();
            string settleAmt = _pageParser.GetParameter("settleAmt").ToString();
            string settleCcyType = _pageParser.GetParameter("settleCcyType").ToString();
            string settleDate = _pageParser.GetParameter("settleDate").ToString();

            HzBankCallbackRequest = new HZBankCallbackRequest();

            HzBankCallbackRequest.RespTxnSsn = respTxnSsn;
            HzBankCallbackRequest.RespTxnTime = respTxnTime;
            HzBankCallbackRequest.SettleAmt = settleAmt;
            HzBankCallbackRequest.SettleCcyType = settleCcyType;
            HzBankCallbackRequest.SettleDate = settleDate;
            HzBankCallbackRequest.TxnOrderId = txnOrderId;
            HzBankCallbackRequest.TxnOrderTime = txnOrderTime;
            HzBankCallbackRequest.RespCode = respCode;

            // Sets success as the default. Page_Load changes it only when DoRequest or the parse
            // step fails.
            HzBankCallbackResponse = new HZBankCallbackResponse();
            HzBankCallbackResponse.RespCode = "0000";
            HzBankCallbackResponse.RespMsg = "成功";
        }

        /// <summary>
        /// Belongs to a single page instance. ASP.NET creates a new page object for each request,
        /// so notifications never share it.
        /// </summary>
        private PageParser _pageParser = null;
        #endregion
    }
}
