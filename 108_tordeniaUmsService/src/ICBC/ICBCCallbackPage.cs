/*
 * Base page for the bank's asynchronous payment notification. Page_Load reads biz_content from
 * URL-encoded parameters, deserializes it as JSON into IcbcNotifyRequest and takes AreaId from
 * Attach. It calls the subclass's DoRequest only when ReturnCode is "0". If DoRequest throws, the
 * local response is marked with ReturnCode -1 and a failure message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.Util;
using PageParser = tordenia.Util.PageParser;

namespace tordenia.UmsService.ICBC
{
    public abstract class ICBCCallbackPage : Page
    {
        protected virtual string Charset
        {
            get { return "UTF-8"; }
        }

        private ICBCC2BNotifyRequests icbcNotifyRequest;

        protected virtual ICBCC2BNotifyRequests IcbcNotifyRequest
        {
            get { return icbcNotifyRequest; }
            set { icbcNotifyRequest = value; }
        }

        private int areaId;

        protected virtual int AreaId
        {
            get { return areaId; }
            set { areaId = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ICBCC2BNotifyResponse response = new ICBCC2BNotifyResponse();

            try
            {
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("工商银行支付结果通知中把请求内容解析成对象时出现错误。", ex);
            }
            if (IcbcNotifyRequest != null && IcbcNotifyRequest.ReturnCode == "0")
            {
                try
                {
                    response = DoRequest();
                }
                catch (Exception ex)
                {
                    response.ReturnCode = -1;
                    response.ReturnMsg = "失败";
                    Logger.GetRoot().Error("工商银行聚合支付通知请求时出现错误。", ex);
                }
            }
        }

        private PageParser _pageParser = null;
        private void ParseRequestInfo()
        {
            _pageParser = new PageParser(Context, PageContentType.UrlParams);
            _pageParser.Parse();

            // Empty or whitespace biz_content throws, leaving IcbcNotifyRequest null so Page_Load
            // skips DoRequest.
            string strContent = _pageParser.GetParameter("biz_content").ToString();
            if (string.IsNullOrWhiteSpace(strContent))
                throw new Exception("返回的biz_content为空");

            Logger.GetRoot().Info(string.Format("线上POS聚合支付非埋名消费下单结果的异步通知：{0}", strContent));

            IcbcNotifyRequest = new ICBCC2BNotifyRequests();
            IcbcNotifyRequest = ObjectFactory.JsonDeserialize<ICBCC2BNotifyRequests>(strContent);
            // Attach must be an integer when present. A non-numeric value makes Convert.ToInt32
            // throw, which Page_Load logs, but IcbcNotifyRequest is already set. DoRequest
            // therefore still runs, with AreaId left at 0.
            if (!string.IsNullOrWhiteSpace(IcbcNotifyRequest.Attach))
            {
                AreaId = Convert.ToInt32(IcbcNotifyRequest.Attach);
            }
        }

        /// <summary>
        /// Handles a successful notification. Its result replaces the default response built in
        /// Page_Load.
        /// </summary>
        protected abstract ICBCC2BNotifyResponse DoRequest();

    }
}
