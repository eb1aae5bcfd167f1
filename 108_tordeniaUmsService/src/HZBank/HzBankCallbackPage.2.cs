/*
 * Handles the HZBank payment result callback posted as form parameters and always answers with a
 * JSON status object. Page_Load runs ParseRequestInfo, which copies the posted fields into an
 * HZBankCallbackRequest and prepares a success reply. The subclass's DoRequest runs only when the
 * posted respCode is 0000, and a false result or an exception there downgrades the reply to 9999.
 * On every path, the reply is then serialized, logged and written, and the response is ended.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using tordenia.Util;

namespace tordenia.UmsService.HZBank
{
    /// <summary>
    /// 杭州银行二码支付回调基类
    /// </summary>
    public abstract class HzBankCallbackPage : System.Web.UI.Page
    {
        /// <summary>
        /// 页面内容编码
        /// </summary>
        protected virtual string Charset
        {
            get { return "UTF-8"; }
        }

        /// <summary>
        /// 解析后的回调信息
        /// </summary>
        HZBankCallbackRequest hzBankCallbackRequest;

        /// <summary>
        /// 需要向杭州银行返回的信息
        /// </summary>
        HZBankCallbackResponse hzBankCallbackResponse;

        /// <summary>
        /// 页面对请求的处理
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                this.ParseRequestInfo();
            }
            catch (Exception exp)
            {
                // Any parse exception leaves the reply at 9999, replacing the success reply that
                // ParseRequestInfo would have prepared.
                this.HzBankCallbackResponse = new HZBankCallbackResponse("9999", "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error("杭州银行支付结果通知中把请求内容解析成对象时出现错误。", exp);
            }

            // A posted respCode other than 0000 still gets the 0000 reply built during parsing, so
            // the notice is acknowledged without calling DoRequest.
            if (this.HzBankCallbackRequest != null && this.HzBankCallbackRequest.RespCode == "0000")
            {
                try
                {
                    // DoRequest runs only after parsing has filled HzBankCallbackRequest; because
                    // HzBankCallbackResponse is protected virtual, the subclass may also change
                    // the reply before it is written.
                    if (!this.DoRequest())
                    {
                        this.HzBankCallbackResponse.RespCode = "9999";
                        this.HzBankCallbackResponse.RespMsg = "处理请求时出现错误";
                    }
                }
                catch (Exception exp)
                {
                    this.HzBankCallbackResponse.RespCode = "9999";
                    this.HzBankCallbackResponse.RespMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error("杭州银行二码支付时通知请求时出现错误。", exp);
                }
            }

            // Runs on every path, so the bank always receives a JSON body: 0000 on success or for
            // ignored notices, 9999 on a parse or handling failure.
            string response = ObjectFactory.JsonSerializeWithFormat<HZBankCallbackResponse>(this.HzBankCallbackResponse);
            Logger.GetRoot().Info(string.Format("杭州银行二码支付时通知请求中应答：{0}", response));
            this.Context.Response.Write(response);
            // Response.End stops the page pipeline after the JSON is written, so no page markup is
            // appended to the reply.
            this.Context.Response.End();
        }

        /// <summary>
        /// 解析请求内容
        /// </summary>
        private void ParseRequestInfo()
        {
            _pageParser = new PageParser(this.Context, PageContentType.Normal);
            _pageParser.Parse();
            // Every parameter is read before any object is created, so a failure on any of them
            // leaves both the request and reply properties unassigned.
            string respCode = _pageParser.GetParameter("respCode").ToString();
            string txnOrderId = _pageParser.GetParameter("txnOrderId").ToString();
            string txnOrderTime = _pageParser.GetParameter("txnOrderTime").ToString();
            string respTxnSsn = _pageParser.GetParameter("respTxnSsn").ToString();
            string respTxnTime = _pageParser.GetParameter("respTxnTime").ToString();
            string settleAmt = _pageParser.GetParameter("settleAmt").ToString();
            string settleCcyType = _pageParser.GetParameter("settleCcyType").ToString();
            string settleDate = _pageParser.GetParameter("settleDate").ToString();

            this.HzBankCallbackRequest = new HZBankCallbackRequest();
            this.HzBankCallbackRequest.RespTxnSsn = respTxnSsn;
            this.HzBankCallbackRequest.RespTxnTime = respTxnTime;
            this.HzBankCallbackRequest.SettleAmt = settleAmt;
            this.HzBankCallbackRequest.SettleCcyType = settleCcyType;
            this.HzBankCallbackRequest.SettleDate = settleDate;
            this.HzBankCallbackRequest.TxnOrderId = txnOrderId;
            this.HzBankCallbackRequest.TxnOrderTime = txnOrderTime;
            this.HzBankCallbackRequest.RespCode = respCode;
            this.HzBankCallbackResponse = new HZBankCallbackResponse();
            // The reply starts as success here; Page_Load lowers it to 9999 when handling fails.
            this.HzBankCallbackResponse.RespCode = "0000";
            this.HzBankCallbackResponse.RespMsg = "成功";
        }

        /// <summary>
        /// 解析HTTP请求
        /// </summary>
        PageParser _pageParser = null;

        /// <summary>
        /// 各个页面实现此函数，以进行逻辑处理，并处理请求
        /// 此方法调用之时，所有的数据参数都已经填充完毕了.
        /// </summary>
        protected abstract bool DoRequest();

        protected virtual HZBankCallbackRequest HzBankCallbackRequest
        {
            get { return this.hzBankCallbackRequest; }
            set { this.hzBankCallbackRequest = value; }
        }

        protected virtual HZBankCallbackResponse HzBankCallbackResponse
        {
            get { return this.hzBankCallbackResponse; }
            set { this.hzBankCallbackResponse = value; }
        }
    }
}
