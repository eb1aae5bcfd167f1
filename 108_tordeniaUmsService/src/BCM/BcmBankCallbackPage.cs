/*
 * Receives an asynchronous payment result notice from the bank in the request body, then verifies
 * it, deserializes it and hands successful payments to a subclass. Page_Load calls
 * ParseRequestInfo first. That method strips the signature field name from the body, passes the
 * text to BcmTradeUtil.Verify and deserializes the returned XML into a BcmPayNotifyRequest held in
 * a private field. Only a notice whose body reports TranState SUCCESS reaches DoRequest, and a
 * false result or an exception there sets the HTTP status to 500. Parse failures and other states
 * leave the response as the page default.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using tordenia.Util;
using PageParser = tordenia.Util.PageParser;
using System.Xml.Serialization;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 交通银行二码支付回调基类
    /// </summary>
    public abstract class BcmBankCallbackPage : System.Web.UI.Page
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
        BcmPayNotifyRequest bcmBankCallbackRequest;

        /// <summary>
        /// 页面对请求的处理
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Parsing errors are logged and swallowed, so the request property stays null and the
            // success check below skips DoRequest.
            try
            {
                this.ParseRequestInfo();
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error("交通银行支付结果通知中把请求内容解析成对象时出现错误。", exp);
            }

            // For example, a notice with TranState FAIL runs no handler and writes nothing, and
            // the status stays at the page default.
            if (this.BcmBankCallbackRequest != null && this.BcmBankCallbackRequest.Body.TranState == "SUCCESS")
            {
                bool handled = false;
                try
                {
                    handled = this.DoRequest();
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error("交通银行扫码支付时通知请求时出现错误。", exp);
                }
                // handled keeps its false initial value when DoRequest throws, so both a false
                // return and an exception give status 500.
                if (!handled)
                {
                    this.Response.StatusCode = 500;
                }
            }
        }

        /// <summary>
        /// 解析请求内容
        /// </summary>
        private void ParseRequestInfo()
        {
            _pageParser = new PageParser(this.Context, PageContentType.Body);
            string body = _pageParser.Parse();
            Logger.GetRoot().Info("接受到交通银行后台通知的数据："+body);
            // Replace removes every occurrence of the field name and equals sign, not only a
            // leading one, before the remaining text goes to Verify.
            body = body.Replace("RSASignData=",string.Empty);
            string responseBodyXml = BcmTradeUtil.Verify(body,"0");
            Logger.GetRoot().Info("交通银行后台通知的验签数据：" + responseBodyXml);
            try
            {
                // A deserialization failure is logged here and not rethrown, while a Verify
                // failure reaches the catch in Page_Load; in both cases the property remains null.
                this.BcmBankCallbackRequest = ObjectFactory.XmlDataDeserialize<BcmPayNotifyRequest>(responseBodyXml);
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error("交通银行支付通知时解析收到的XML数据出现的错误：" + exp);
            }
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

        protected virtual BcmPayNotifyRequest BcmBankCallbackRequest
        {
            get { return this.bcmBankCallbackRequest; }
            set { this.bcmBankCallbackRequest = value; }
        }
    }
}
