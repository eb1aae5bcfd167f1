/*
 * Receives an AllinPay payment-result notification posted as a form, copies every form field into
 * a dictionary, fills an AllinPayCallbackData from fixed keys, and hands control to the subclass's
 * DoRequest. Page_Load parses first. It writes "success" and ends the response only when a
 * callback object was built and DoRequest returned true. Any exception or false result writes
 * "error" instead. Subclasses read the parsed values through AllinPayCallback and the raw fields
 * through Data.
 */
using System;
using System.Collections.Generic;
using tordenia.Util;

namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// 通联支付结果通知页面
    /// </summary>
    public abstract class AllinPayCallbackPage : System.Web.UI.Page
    {
        #region --- abstract/virtual methods ---

        /// <summary>
        /// 执行具体业务处理，返回false时将被视为出错
        /// </summary>
        /// <returns></returns>
        protected abstract bool DoRequest();

        #endregion

        #region   properities

        /// <summary>
        /// 请求时的字符编码
        /// </summary>
        protected virtual string Charset
        {
            get
            {
                return "UTF-8";
            }
        }

        /// <summary>
        /// Assigned only at the end of ParseRequestInfo, so it stays null when parsing threw or the
        /// sign field was absent. Page_Load then answers "error" without calling DoRequest.
        /// </summary>
        protected virtual AllinPayCallbackData AllinPayCallback { get; set; }

        protected virtual Dictionary<string, string> Data {get; set;}

        #endregion        

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //把请求内容解析成对象
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                this.Response.Write("error");
                Logger.GetRoot().Error("通联支付结果通知中把请求内容解析成对象时出现错误。", ex);
            }

            try
            {
                if (this.AllinPayCallback == null || !this.DoRequest())
                {
                    Response.Write("error");
                    return;
                }
            }
            catch (Exception ex)
            {
                Response.Write("error");
                Logger.GetRoot().Error("通联支付时通知请求时出现错误。", ex);
                return;
            }


            // Response.End stops the request right after the success text; the error paths only
            // return.
            this.Context.Response.Write("success");
            this.Context.Response.End();           
        }

        private void ParseRequestInfo()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            for (int i = 0; i < Request.Form.Count; i++)
            {
                dic.Add(Request.Form.Keys[i],Request.Form[i].ToString());
            }

            if (dic.ContainsKey("sign") == false)
            {
                this.Response.Write("error");
                return;
            }

            var h5PayCallback = new AllinPayCallbackData();
            h5PayCallback.Appid = dic["appid"];
            h5PayCallback.Trxcode = dic["trxcode"];
            h5PayCallback.Trxid = dic["trxid"];
            // A missing key such as trxamt throws KeyNotFoundException, and a non-numeric amount
            // throws FormatException; both are caught and logged in Page_Load. Example: trxamt
            // "100" becomes 100.
            h5PayCallback.Trxamt = Convert.ToInt64(dic["trxamt"].ToString());
            h5PayCallback.Paytime = dic["paytime"];
            h5PayCallback.Trxstatus = dic["trxstatus"];
            h5PayCallback.Cusid = dic["cusid"];
            h5PayCallback.Cusorderid=dic["cusorderid"];
            h5PayCallback.Sign = dic["sign"];

            this.AllinPayCallback = h5PayCallback;
            this.Data = dic;
        }
    }
}
