/*
 * Serves an ASP.NET WebForms endpoint for the no-password-payment in-lot vehicle status query,
 * leaving the key lookup and the actual query to a subclass. Page_Load gathers parameters from the
 * POST form, the query string and a urlencoded body into one table. It turns that table into a
 * request object through a JSON round trip, checks the signature with the subclass key, then calls
 * DoRequest. Each stage runs only while the response code is still 00, and a failure switches it
 * to 999 with a message. The response object is written back as JSON at the end, whichever stage
 * failed.
 */
using tordenia.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Xml;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 处理无感支付车辆场内状态查询（用于上海银联北京总部测试。）
    /// </summary>
    public abstract class UmsNoPswPayCarQueryPage : System.Web.UI.Page
    {
        /// <summary>
        /// 参数集合
        /// </summary>
        protected Hashtable _parameters;

        /// <summary>
        /// XML参数集合
        /// </summary>
        private Hashtable _xmlMap;

        /// <summary>
        /// 完整的请求参数
        /// </summary>
        private UmsNoPswPayCarQueryRequest _request;

        /// <summary>
        /// 完整的应答参数
        /// </summary>
        private UmsNoPswPayCarQueryResponse _response;

        /// <summary>
        /// 获取密钥
        /// </summary>
        /// <returns></returns>
        protected abstract string GetKey(string parkCode);

        /// <summary>
        /// 处理请求
        /// </summary>
        /// <returns></returns>
        protected abstract bool DoRequest();

        /// <summary>
        /// 要使用的编码格式
        /// </summary>
        protected virtual string Charset { get { return "UTF-8"; } }

        /// <summary>
        /// 中国银联无感支付请求
        /// </summary>
        protected virtual UmsNoPswPayCarQueryRequest NoPswPayRequest
        {
            get { return this._request; }
            set { this._request = value; }
        }

        /// <summary>
        /// 中国银联无感支付应答
        /// </summary>
        protected virtual UmsNoPswPayCarQueryResponse NoPswPayResponse
        {
            get { return this._response; }
            set { this._response = value; }
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender">事件的发起者</param>
        /// <param name="e">页面加载参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            this._parameters = new Hashtable();
            this._xmlMap = new Hashtable();
            // Form values are read only for POST; query-string values come next and body values
            // last, and since SetParameter replaces existing names, the later source wins for a
            // repeated name.
            if (this.Context.Request.HttpMethod == "POST")
            {
                //参数的类型是【application/x-www-form-urlencoded】时，从表单中的参数集合中获取参数信息。
                foreach (Object key in this.Context.Request.Form)
                {
                    string name = (string)key;
                    SetParameter(name, this.Context.Request.Form[name]);
                }
            }

            foreach (Object key in this.Context.Request.QueryString)
            {
                string name = (string)key;
                SetParameter(name, this.Context.Request.QueryString[name]);
            }

            if (this.Context.Request.InputStream.Length > 0)
            {
                //请求的参数是在流里面。
                using (System.IO.Stream stream = this.Context.Request.InputStream)
                {
                    System.IO.StreamReader reader = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8);
                    string content = reader.ReadToEnd();
                    // The body is split on '&' and '=' first and each name and value is
                    // URL-decoded afterwards, so an encoded '&' or '=' stays inside its value.
                    Logger.GetRoot().Info(string.Format("在银联总部无感支付车辆场内状态查询请求：{0}", content));
                    ParseContent(content);
                }
            }

            try
            {
                // A parse failure leaves NoPswPayResponse set to code 999 by the catch, so the
                // later stages are skipped.
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                this.NoPswPayResponse = new UmsNoPswPayCarQueryResponse("999", "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error("在银联总部无感支付车辆场内状态查询中把请求内容解析成对象时出现错误。", ex);
            }

            // Signature checking runs only after a successful parse; a false result and an
            // exception both end as code 999, with different messages.
            if (this.NoPswPayResponse.ErrCode == "00")
            {
                try
                {
                    if (!ValidateSign())
                    {
                        this.NoPswPayResponse.ErrCode = "999";
                        this.NoPswPayResponse.ErrMsg = "签名验证失败";
                        Logger.GetRoot().Error("在银联总部无感支付车辆场内状态查询中签名验证失败。");
                    }
                }
                catch (Exception ex)
                {
                    this.NoPswPayResponse.ErrCode = "999";
                    this.NoPswPayResponse.ErrMsg = "验证签名时出现错误";
                    Logger.GetRoot().Error("在银联总部无感支付车辆场内状态查询中验证签名时出现错误。", ex);
                }
            }

            if (this.NoPswPayResponse.ErrCode == "00")
            {
                try
                {
                    // The bool returned by DoRequest is ignored; the subclass reports its outcome
                    // by filling NoPswPayResponse, and only an exception here turns the code into
                    // 999.
                    DoRequest();
                }
                catch (Exception ex)
                {
                    this.NoPswPayResponse.ErrCode = "999";
                    this.NoPswPayResponse.ErrMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error("在银联总部无感支付车辆场内状态查询中处理请求时出现错误。", ex);
                }
            }


            string json = ObjectFactory.JsonSerializeWithFormat(this.NoPswPayResponse);
            Logger.GetRoot().Info(string.Format("在银联总部无感支付车辆场内状态查询中应答：{0}", json));
            this.Context.Response.Write(json);
            // Ending the response stops further page output, so only the JSON reaches the client.
            this.Context.Response.End();
        }

        /// <summary>
        /// 解析内容为参数信息。
        /// </summary>
        /// <param name="content">内容</param>
        private void ParseContent(string content)
        {
            string[] arr = content.Split('&');
            foreach (var item in arr)
            {
                // Empty segments, such as those from a trailing or doubled '&', are skipped.
                if (string.IsNullOrEmpty(item))
                {
                    continue;
                }

                // Items without '=' are skipped; only the first '=' separates name and value, so
                // a value may itself contain '=', for example "a=b=c".
                string[] kvs = item.Split(new char[] { '=' }, 2);
                if (kvs.Length != 2)
                {
                    continue;
                }

                this.SetParameter(HttpHelper.UrlDecode(kvs[0], "UTF-8"), HttpHelper.UrlDecode(kvs[1], "UTF-8"));
            }
        }

        /// <summary>
        /// 获取参数信息
        /// </summary>
        /// <param name="name">参数名</param>
        /// <returns></returns>
        protected virtual string GetParameter(string name)
        {
            // Returns null when the name is absent or its stored value is null.
            return this._parameters[name] as string;
        }

        /// <summary>
        /// 获取XML的参数信息
        /// </summary>
        /// <param name="name">XML的参数名</param>
        /// <returns></returns>
        protected virtual string GetXmlParameter(string name)
        {
            return this._xmlMap[name] as string;
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="value">参数值</param>
        protected virtual void SetParameter(string name, string value)
        {
            // Null or empty names are dropped; removing before adding makes the last value for a
            // name win instead of Hashtable.Add throwing on a duplicate.
            if (!string.IsNullOrEmpty(name))
            {
                if (this._parameters.Contains(name))
                {
                    this._parameters.Remove(name);
                }
                this._parameters.Add(name, value);
            }
        }

        /// <summary>
        /// 验证签名
        /// </summary>
        /// <returns></returns>
        protected virtual bool ValidateSign()
        {
            // The key is looked up by the park code carried in the request, so a null request
            // throws here and Page_Load reports a signature-check error.
            string key = GetKey(NoPswPayRequest.ParkCode);
            bool result = UmsTradeUtil.ValidateSign(key,NoPswPayRequest, NoPswPayRequest.Sign);
            return result;
        }

        /// <summary>
        /// 获取XML的参数
        /// </summary>
        /// <param name="xmlDoc">XML文档</param>
        private void GetXmlParameters(XmlDocument xmlDoc)
        {
            XmlNode node = xmlDoc.SelectSingleNode("xml");
            if (node != null)
            {
                Logger.GetRoot().Debug("获取应答中xml节点：\r\n" + node.OuterXml);
                XmlNodeList nodes = node.ChildNodes;
                foreach (XmlNode child in nodes)
                {
                    //不应该存在重复的参数名字。
                    if (this._xmlMap[child.Name] == null)
                    {
                        this._xmlMap.Add(child.Name, child.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// 解析请求信息
        /// </summary>
        private void ParseRequestInfo()
        {
            // The Hashtable is round-tripped through JSON so that the deserializer, not
            // hand-written code, matches parameter names to the request type's members.
            string json = ObjectFactory.JsonSerializeWithFormat(_parameters);
            this.NoPswPayRequest = ObjectFactory.JsonDeserialize<UmsNoPswPayCarQueryRequest>(json);
            this.NoPswPayResponse = new UmsNoPswPayCarQueryResponse();
            // Setting 00 here is what lets the signature and processing stages in Page_Load run.
            this.NoPswPayResponse.ErrCode = "00";
        }
    }
}
