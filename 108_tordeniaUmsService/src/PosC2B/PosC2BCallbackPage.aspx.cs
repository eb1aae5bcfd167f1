/*
 * Serves as a base page for callbacks from a scan-to-pay service. It gathers request values into
 * one table and turns them into a PosC2BCallbackRequest. It then checks the signature and hands
 * the request to the subclass. Each stage runs only while PayResponse.ErrCode is still "SUCCESS",
 * so the first failure sets the code that is reported. Subclasses provide PageType, GetKey for the
 * signing key and DoRequest for the business handling. Notify pages answer with plain text, while
 * Return pages go on to render.
 */
using System;
using System.IO;
using System.Collections;
using System.Web.UI;
using tordenia.Util;
using System.Xml;
using System.Text;

namespace tordenia.UmsService.PosC2B
{
    public abstract class PosC2BCallbackPage : Page
    {
        protected Hashtable _parameters;
        private Hashtable _xmlMap;
        public abstract PosC2BCallbackPageType PageType { get; }
        protected virtual PosC2BCallbackRequest PayRequest { get; set; }
        protected virtual PosC2BCallbackResponse PayResponse { get; set; }
        protected virtual string Charset { get { return "UTF-8"; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Fresh tables on every load keep values from leaking between requests.
            _parameters = new Hashtable();
            _xmlMap = new Hashtable();
            var logname = this.PageType == PosC2BCallbackPageType.Return ? "结果返回页面" : "支付结果通知";
            string name;
            // Form fields are read only on POST, then query string values, then body pairs.
            // Because SetParameter replaces an existing name, a later source overrides an earlier
            // one.
            if (this.Context.Request.HttpMethod == "POST")
            {
                foreach (var key in this.Context.Request.Form)
                {
                    name = (string)key;
                    this.SetParameter(name, this.Context.Request.Form[name]);
                }
            }
            foreach (var key in this.Context.Request.QueryString)
            {
                name = (string)key;
                this.SetParameter(name, this.Context.Request.QueryString[name]);
            }
            // The body is split first and each name and value is URL-decoded afterwards, so an
            // encoded '&' or '=' stays inside its value.
            if (this.Context.Request.InputStream.Length > 0)
            {
                var stream = this.Context.Request.InputStream;
                try {
                    var reader = new StreamReader(stream, System.Text.Encoding.UTF8);
                    var content = reader.ReadToEnd();
                    ParseContent(content);
                }finally {
                    // The input stream is disposed once read, so the body can be read only this
                    // once.
                    if(stream!=null) ((IDisposable)stream).Dispose();
                }
            }
             // If parsing throws, PayResponse becomes BAD_REQUEST. That skips the signature and
             // DoRequest stages below.
             try
            {
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                PayResponse = new PosC2BCallbackResponse("BAD_REQUEST", "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error(string.Format("在银联主扫{0}中把请求内容解析成对象时出现错误。", logname), ex);
            }
            // The signature is checked only when parsing succeeded. A false result and an
            // exception both end as BAD_SIGN.
            if (this.PayResponse.ErrCode == "SUCCESS")
            {
                try
                {
                    if (!ValidateSign())
                    {
                        PayResponse.ErrCode = "BAD_SIGN";
                        PayResponse.ErrMsg = "验证签名失败";
                    }
                }
                catch (Exception ex)
                {
                    PayResponse.ErrCode = "BAD_SIGN";
                    PayResponse.ErrMsg = "验证签名时出现错误";
                    Logger.GetRoot().Error(string.Format("在银联主扫{0}中验证签名时出现错误。", logname), ex);
                }
            }
            if (this.PayResponse.ErrCode == "SUCCESS")
            {
                // Response.End or Redirect inside DoRequest raises ThreadAbortException. The empty
                // handler below keeps that exception out of the general catch, so it does not mark
                // the reply INVALID_RESPONSE.
                try
                {
                    if (!DoRequest())
                    {
                        PayResponse.ErrCode = "INVALID_RESPONSE";
                        PayResponse.ErrMsg = "处理请求时出现错误";
                    }
                }
                catch (System.Threading.ThreadAbortException) { }
                catch (Exception ex)
                {
                    PayResponse.ErrCode = "INVALID_RESPONSE";
                    PayResponse.ErrMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error(string.Format("在银联主扫{0}中处理请求时出现错误。", logname), ex);
                }
            }
            // Only notification pages write the bare SUCCESS/FAILED answer. A Return page falls
            // through and renders its markup.
            if (this.PageType == PosC2BCallbackPageType.Notify)
            {
                Logger.GetRoot().Info(string.Format("在银联主扫{0}中应答：{1}", logname, PayResponse.ErrCode));
                if (this.PayResponse.ErrCode == "SUCCESS")
                    this.Context.Response.Write("SUCCESS");
                else
                    this.Context.Response.Write("FAILED");
                // Ending the response stops the page so that no markup follows the one-word
                // answer.
                this.Context.Response.End();
            }
        }

        /// <summary>
        /// A segment is kept only when it splits into exactly two parts. Empty segments from
        /// "&amp;&amp;" are skipped, while "flag" or "a=b=c" are silently dropped.
        /// </summary>
        private void ParseContent(string content)
        {
            var kvs = content.Split(new char[]{'&'});
            foreach(var kv in kvs)
            {
                if(string.IsNullOrEmpty(kv)) continue;
                var keyVal = kv.Split(new char[]{'='});
                if(keyVal.Length==2){
                    this.SetParameter(HttpHelper.UrlDecode(keyVal[0], "UTF-8"), HttpHelper.UrlDecode(keyVal[1], "UTF-8"));
                }
            }
        }

        /// <summary>
        /// Returns the key used to verify the signature for the given bill number.
        /// </summary>
        protected abstract string GetKey(string billNo);

        protected virtual string GetParameter(string name)
        {
            return _parameters[name] as string;
        }

        protected virtual string GetXmlParameter(string name)
        {
            return _xmlMap[name] as string;
        }

        /// <summary>
        /// A null or empty name is ignored. A repeated name keeps only the newest value.
        /// </summary>
        protected virtual void SetParameter(string name, string value)
        {
            if (!String.IsNullOrEmpty(name))
            {
                if (_parameters.Contains(name)) { _parameters.Remove(name); }
                _parameters.Add(name, value);
            }
        }

        protected abstract bool DoRequest();

        protected virtual bool ValidateSign()
        {
            // The key lookup depends on PayRequest, so this must run after ParseRequestInfo has
            // set it.
            var key = GetKey(PayRequest.BillNo);
            bool validResult = PosC2BUtil.ValidateSign(key, PayRequest, PayRequest.Sign);
            return validResult;
        }

        /// <summary>
        /// Copies each child element of the root "xml" node into _xmlMap by element name. For
        /// duplicate names, the first occurrence wins.
        /// </summary>
        private void GetXmlParameters(XmlDocument xmlDoc)
        {
            var xmlNode = xmlDoc.SelectSingleNode("xml");
            if (xmlNode != null)
            {
                Logger.GetRoot().Debug(string.Concat("获取应答中xml节点：\r\n", xmlNode.OuterXml));
                var xmlNodeList = xmlNode.ChildNodes;
                foreach (XmlNode node in xmlNodeList)
                {
                    if (this._xmlMap[node.Name] == null)
                    {
                        this._xmlMap.Add(node.Name, node.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// billPayment holds nested JSON of its own. It is taken out so the remaining flat
        /// parameters serialize into the request object, then deserialized separately. Afterwards
        /// it is put back so GetParameter still returns it.
        /// </summary>
        private void ParseRequestInfo()
        {
            var billPayment = this.GetParameter("billPayment");
            if (this._parameters.Contains("billPayment"))
                this._parameters.Remove("billPayment");
            var json = ObjectFactory.JsonSerializeWithFormat(this._parameters);
            if (string.IsNullOrEmpty(json))
                throw new Exception("账单信息为空");
            PayRequest = ObjectFactory.JsonDeserialize<PosC2BCallbackRequest>(json);
            PayRequest.BillPayment = ObjectFactory.JsonDeserialize<PosC2BBillPayment>(billPayment);
            SetParameter("billPayment", billPayment);
            PayResponse = new PosC2BCallbackResponse();
            // ErrCode becomes SUCCESS only after both deserializations have completed without
            // throwing.
            PayResponse.ErrCode = "SUCCESS";
        }
    }
}
