/*
 * Base page for the C2B scan-to-pay callbacks. Page_Load gathers form, query-string and raw-body
 * parameters into one table, turns that table into PayRequest through a JSON round trip, checks
 * the signature with a key from the subclass, and then hands over to DoRequest. Progress is kept
 * in PayResponse.ErrCode, and each stage runs only while it is still "SUCCESS". A Notify page
 * answers with the bare word SUCCESS or FAILED and ends the response. A Return page writes nothing
 * here. Subclasses supply PageType, GetKey and DoRequest.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Text;
using System.Web.UI;
using tordenia.Util;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// 银联主扫回调页面
    /// </summary>
    public abstract class PosC2BCallbackPage : Page
    {
        /// <summary>
        /// Request parameters keyed by name, rebuilt on every Page_Load. Each name holds one value,
        /// and the last source read wins.
        /// </summary>
        protected Hashtable _parameters;
        /// <summary>
        /// Map of XML element names to inner text, filled by GetXmlParameters and read through
        /// GetXmlParameter.
        /// </summary>
        private Hashtable _xmlMap;

        /// <summary>
        /// 业务类型
        /// </summary>
        public abstract PosC2BCallbackPageType PageType { get; }
        /// <summary>
        /// 默认编码
        /// </summary>
        protected virtual string Charset
        {
            get { return "UTF-8"; }
        }
        /// <summary>
        /// Returns the signing key for a bill number. ValidateSign uses it, and it is called only
        /// after PayRequest has been parsed.
        /// </summary>
        protected abstract string GetKey(string billNo);
        /// <summary>
        /// Does the business work for the callback. It returns false when that work fails, and the
        /// result then becomes INVALID_RESPONSE.
        /// </summary>
        protected abstract bool DoRequest();

        private PosC2BCallbackRequest payRequest;
        protected virtual PosC2BCallbackRequest PayRequest
        {
            get { return payRequest; }
            set { payRequest = value; }
        }
        private PosC2BCallbackResponse payResponse;
        protected virtual PosC2BCallbackResponse PayResponse
        {
            get { return payResponse; }
            set { payResponse = value; }
        }

        /// <summary>
        /// The stages run in a fixed order: collect parameters, parse, verify the signature,
        /// process, then reply. Each stage depends on the one before it having left ErrCode at
        /// SUCCESS.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            _parameters = new Hashtable();
            _xmlMap = new Hashtable();
            // This label is used only in log messages, to tell the two page types apart.
            string pageName = this.PageType == PosC2BCallbackPageType.Return ? "结果返回页面" : "支付结果通知";
            // HTTP POST
            if (this.Context.Request.HttpMethod == "POST")
            {
                foreach (var key in this.Context.Request.Form)
                {
                    string keyName = key as string;
                    this.SetParameter(keyName, this.Context.Request.Form[keyName]);
                }
            }
            // HTTP GET
            foreach (var key in this.Context.Request.QueryString)
            {
                string keyName = key as string;
                this.SetParameter(keyName, this.Context.Request.QueryString[keyName]);
            }
            // The body is read after the form and the query string, so a body value replaces a
            // form or query value with the same name.
            if (this.Context.Request.InputStream.Length > 0)
            {
                using (Stream stream = this.Context.Request.InputStream)
                {
                    StreamReader request = new StreamReader(stream, Encoding.UTF8);
                    // The body is split on '&' and '=' first, and each name and value is then
                    // URL-decoded on its own.
                    string content = request.ReadToEnd();
                    this.ParseContent(content);
                }
            }
            // 把请求内容解析成对象
            try
            {
                // On success this creates PayResponse with ErrCode SUCCESS. On failure the catch
                // creates a BAD_REQUEST response instead, so PayResponse is never null when the
                // checks below read it.
                this.ParseRequestInfo();
            }
            catch (Exception ex)
            {
                PayResponse = new PosC2BCallbackResponse("BAD_REQUEST", "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error(string.Format("在银联主扫{0}中把请求内容解析成对象时出现错误。", pageName), ex);
            }
            // 验证签名
            if (PayResponse.ErrCode == "SUCCESS")
            {
                try
                {
                    // A false result and an exception both give BAD_SIGN, and the processing stage
                    // is then skipped.
                    if (!this.ValidateSign())
                    {
                        PayResponse.ErrCode = "BAD_SIGN";
                        PayResponse.ErrMsg = "签名不正确";
                        Logger.GetRoot().Error(string.Format("在银联主扫{0}中签名不正确。", pageName));
                    }
                }
                catch (Exception ex)
                {
                    PayResponse.ErrCode = "BAD_SIGN";
                    PayResponse.ErrMsg = "验证签名时出现错误";
                    Logger.GetRoot().Error(string.Format("在银联主扫{0}中验证签名时出现错误。", pageName), ex);
                }
            }
            // 处理请求
            if (PayResponse.ErrCode == "SUCCESS")
            {
                try
                {
                    // If DoRequest calls Response.End or Redirect, the resulting
                    // ThreadAbortException is caught without touching ErrCode. The runtime
                    // re-raises that exception at the end of the catch, so the Notify reply below
                    // is not written.
                    if (!this.DoRequest())
                    {
                        PayResponse.ErrCode = "INVALID_RESPONSE";
                        PayResponse.ErrMsg = "处理请求时出现错误";
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    //do nothing
                }
                catch (Exception ex)
                {
                    PayResponse.ErrCode = "INVALID_RESPONSE";
                    PayResponse.ErrMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error(string.Format("在银联主扫{0}中处理请求时出现错误。", pageName), ex);
                }
            }
            // Only notify callbacks get a plain-text reply here. Response.End stops all further
            // page processing.
            if (this.PageType == PosC2BCallbackPageType.Notify)
            {
                Logger.GetRoot().Info(string.Format("在银联主扫{0}中应答：{1}", pageName, PayResponse.ErrCode));
                if (PayResponse.ErrCode == "SUCCESS")
                {
                    this.Context.Response.Write("SUCCESS");
                }
                else
                {
                    this.Context.Response.Write("FAILED");
                }
                this.Context.Response.End();
            }
        }

        /// <summary>
        /// Splits the body into name=value pairs. For "a=1&amp;&amp;b=x%3Dy&amp;c=1=2&amp;d", a
        /// gets 1 and b gets x=y. The empty segment is skipped, c is dropped because it splits into
        /// three parts, and d is dropped because it has no '='.
        /// </summary>
        private void ParseContent(string content)
        {
            string[] parameters = content.Split('&');
            foreach (string parameter in parameters)
            {
                if (string.IsNullOrEmpty(parameter))
                    continue;
                //取得单个参数字串列表
                string[] pair = parameter.Split('=');
                if (pair.Length == 2)
                {
                    //放入参数列表
                    this.SetParameter(HttpHelper.UrlDecode(pair[0], "UTF-8"), HttpHelper.UrlDecode(pair[1], "UTF-8"));
                }
            }
        }

        /// <summary>
        /// 获取指定名称的值
        /// </summary>
        protected virtual string GetParameter(string name)
        {
            // Gives null when the name is absent or its value is not a string.
            return _parameters[name] as string;
        }
        protected virtual string GetXmlParameter(string name)
        {
            return _xmlMap[name] as string;
        }
        /// <summary>
        /// 设置指定名称的值
        /// </summary>
        protected virtual void SetParameter(string name, string value)
        {
            // Null or empty names are ignored. An existing name is replaced, so Add never meets a
            // duplicate, and a null value is stored as given.
            if (!string.IsNullOrEmpty(name))
            {
                if (_parameters.Contains(name))
                {
                    _parameters.Remove(name);
                }
                _parameters.Add(name, value);
            }
        }
        protected virtual bool ValidateSign()
        {
            // The key is looked up by the bill number taken from the parsed request.
            string key = this.GetKey(this.PayRequest.BillNo);
            bool isValid = PosC2BUtil.ValidateSign(key, this.PayRequest, this.PayRequest.Sign);
            return isValid;
        }
        private void GetXmlParameters(XmlDocument xmlDoc)
        {
            // Reads the children of the root element named "xml". Nothing happens if that root is
            // missing, and when an element name repeats, the first value is kept.
            XmlNode node = xmlDoc.SelectSingleNode("xml");
            if (node != null)
            {
                Logger.GetRoot().Debug("获取应答中xml节点：\r\n" + node.OuterXml);
                XmlNodeList nodes = node.ChildNodes;
                foreach (XmlNode item in nodes)
                {
                    if (this._xmlMap[item.Name] == null)
                    {
                        this._xmlMap.Add(item.Name, item.InnerText);
                    }
                }
            }
        }
        private void ParseRequestInfo()
        {
            // billPayment holds JSON text for a nested object. It is taken out so the flat table
            // serializes cleanly, deserialized separately into PosC2BBillPayment, and then put
            // back.
            string billPayment = this.GetParameter("billPayment");
            if (this._parameters.Contains("billPayment"))
            {
                this._parameters.Remove("billPayment");
            }
            // Serializing the table and reading it back as PosC2BCallbackRequest maps each
            // parameter name onto the request member with that data-member name.
            string json = ObjectFactory.JsonSerializeWithFormat(this._parameters);
            if (string.IsNullOrEmpty(json))
            {
                throw new Exception("账单信息为空");
            }
            this.PayRequest = ObjectFactory.JsonDeserialize<PosC2BCallbackRequest>(json);
            this.PayRequest.BillPayment = ObjectFactory.JsonDeserialize<PosC2BBillPayment>(billPayment);
            // Restores the raw billPayment text so that subclasses can still read it with
            // GetParameter.
            this.SetParameter("billPayment", billPayment);
            // A fresh response marked SUCCESS is what lets the signature and processing stages
            // run.
            this.PayResponse = new PosC2BCallbackResponse();
            this.PayResponse.ErrCode = "SUCCESS";
        }
    }
}
