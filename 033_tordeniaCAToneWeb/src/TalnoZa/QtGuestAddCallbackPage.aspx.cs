/*
 * Base page for the visitor-appointment result callback. Page_Load parses orderNo and success from
 * the GET query into QtRequest and hands control to the subclass's DoRequest. It then writes the
 * returned FkToBpmResponse as compact JSON and ends the response. Subclasses supply only DoRequest
 * and read the request through QtRequest.
 */
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;

namespace tordenia.CATone.Web.TalnoZa
{
    public abstract class QtGuestAddCallbackPage : System.Web.UI.Page
    {
        private PageParser _pageParser = null;

        private FkToBpmRequest qtRequest;

        protected FkToBpmRequest QtRequest
        {
            get { return qtRequest; }
            set { qtRequest = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                // A parse failure writes "error" and is logged, and the page then goes on to call
                // DoRequest.
                Response.Write("error");
                Logger.GetRoot().Error("示例集团访客预约结果通知中把请求内容解析成对象时出现错误。", ex);
            }

            FkToBpmResponse response = new FkToBpmResponse();
            try
            {
                response = DoRequest();
                
            }
            catch (Exception ex)
            {
                // When DoRequest throws, a Result carrying false and the exception message is
                // written. Response.End then stops the page, so the default response below is not
                // added.
                Response.Write(ObjectFactory.JsonSerializeWithoutFormat<Result>(new Result(false, ex.Message)));
                Logger.GetRoot().Error("示例集团通知访客预约结果时出现错误。", ex);
                Context.Response.End();
            }
            Response.Write(ObjectFactory.JsonSerializeWithoutFormat<FkToBpmResponse>(response));
            Context.Response.End();
        }

        private void ParseRequestInfo()
        {
            _pageParser = new PageParser(Context, PageContentType.Get);
            _pageParser.Parse();

            string orderNo= _pageParser.GetParameter("orderNo").ToString();
            // Convert.ToBoolean accepts only "True" or "False" text (any case, surrounding spaces
            // allowed). Other text such as "1" throws FormatException, which Page_Load catches.
            bool success = Convert.ToBoolean(_pageParser.GetParameter("success").ToString());

            QtRequest = new FkToBpmRequest
            {
                OrderNo = orderNo,
                Success = success
            };
        }

        protected abstract FkToBpmResponse DoRequest();

        /// <summary>
        /// 获取编码
        /// </summary>
        protected virtual string Charset
        {
            get
            {
                return "UTF-8";
            }
        }
    }
}
