/*
 * Entry page for card-free, password-free payment. Page_Load gathers form, query-string and
 * raw-body parameters, and ParseRequestInfo uses the TransId to pick the request and response
 * types. The signature is then checked with a key from the subclass, and DoRequest runs. Progress
 * is kept in NoPswPayResponse.ErrCode: "00" lets the next stage run, and "999" marks failure.
 * Every path ends by writing the response object as JSON and ending the HTTP response. Subclasses
 * supply GetKey and DoRequest and can read the parsed request and change the response.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Text;
using tordenia.Util;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 深圳银联无感支付入口Web页面
    /// </summary>
    public abstract class UmsSzNoPswPayEnterPage : Page
    {
        /// <summary>
        /// Request parameters keyed by name. Each name holds one value, and the last source read
        /// (form, then query, then body) wins.
        /// </summary>
        protected Hashtable _parameters;
        /// <summary>
        /// Map of XML element names to inner text, filled by GetXmlParameters.
        /// </summary>
        private Hashtable _xmlMap;
        /// <summary>
        /// 默认编码
        /// </summary>
        protected virtual string Charset
        {
            get { return "UTF-8"; }
        }

        /// <summary>
        /// Returns the signing key for the merchant code taken from the parsed request.
        /// </summary>
        protected abstract string GetKey(string merCode);
        /// <summary>
        /// Page_Load marks the reply 999 only if this throws; a false result leaves ErrCode as it
        /// is.
        /// </summary>
        protected abstract bool DoRequest();

        private UmsSzNoPswPayRequestBase noPswPayRequest;
        protected virtual UmsSzNoPswPayRequestBase NoPswPayRequest
        {
            get { return noPswPayRequest; }
            set { noPswPayRequest = value; }
        }
        private UmsSzNoPswPayResponseBase noPswPayResponse;
        protected virtual UmsSzNoPswPayResponseBase NoPswPayResponse
        {
            get { return noPswPayResponse; }
            set { noPswPayResponse = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            _parameters = new Hashtable();
            _xmlMap = new Hashtable();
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
            // The whole raw body is logged before parsing.
            if (this.Context.Request.InputStream.Length > 0)
            {
                using (Stream stream = this.Context.Request.InputStream)
                {
                    StreamReader request = new StreamReader(stream, Encoding.UTF8);
                    string content = request.ReadToEnd();
                    Logger.GetRoot().Info(string.Format("在深圳银联无感支付入口获取请求：{0}",content));
                    this.ParseContent(content);
                }
            }
            // 把请求内容解析成对象
            try
            {
                // A missing TransId or a deserialization error lands in the catch. The reply then
                // echoes the TransId as received, which may be null.
                this.ParseRequestInfo();
            }
            catch (Exception ex)
            {
                NoPswPayResponse = new UmsSzNoPswPayResponseBase("999", "把请求内容解析成对象时出现错误");
                NoPswPayResponse.TransId = this.GetParameter("TransId");
                Logger.GetRoot().Error("在深圳银联无感支付入口把请求内容解析成对象时出现错误。", ex);
            }
            // 验证签名
            if (NoPswPayResponse.ErrCode == "00")
            {
                try
                {
                    // A false result and an exception both give 999, so DoRequest is skipped.
                    if (!this.ValidateSign())
                    {
                        NoPswPayResponse.ErrCode = "999";
                        NoPswPayResponse.ErrMsg = "签名不正确";
                        Logger.GetRoot().Error("在深圳银联无感支付入口签名不正确。");
                    }
                }
                catch (Exception ex)
                {
                    NoPswPayResponse.ErrCode = "999";
                    NoPswPayResponse.ErrMsg = "验证签名时出现错误";
                    Logger.GetRoot().Error("在深圳银联无感支付入口验证签名时出现错误。", ex);
                }
            }
            // 处理请求
            if (NoPswPayResponse.ErrCode == "00")
            {
                try
                {
                    this.DoRequest();
                }
                catch (Exception ex)
                {
                    NoPswPayResponse.ErrCode = "999";
                    NoPswPayResponse.ErrMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error("在深圳银联无感支付入口处理请求时出现错误。", ex);
                }
            }
            // The reply is written in every case, including failures, as the serialized response
            // object, and Response.End stops the page there.
            string json = ObjectFactory.JsonSerializeWithFormat(NoPswPayResponse);
            Logger.GetRoot().Info(string.Format("在深圳银联无感支付入口中应答：{0}",json));
            this.Context.Response.Write(json);
            this.Context.Response.End();
        }
        /// <summary>
        /// Splits the body into name=value pairs. For "TransId=40801&amp;&amp;x=a=b&amp;y", only
        /// TransId is kept: the empty segment is skipped, x splits into three parts and y has no
        /// '='.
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
            // Null or empty names are ignored. A repeated name replaces the earlier value, so Add
            // never meets a duplicate.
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
            // The key is chosen by the merchant code of the parsed request, which exists only if
            // parsing succeeded.
            string key = this.GetKey(this.NoPswPayRequest.MerCode);
            bool isValid = UmsSzTradeUtil.ValidateSign(key, this.NoPswPayRequest, this.NoPswPayRequest.Sign);
            return isValid;
        }
        private void GetXmlParameters(XmlDocument xmlDoc)
        {
            // Reads the children of the root element "xml". Nothing happens if that root is
            // missing, and the first value is kept for a repeated element name.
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
            // Without a TransId there is no way to pick a request type, so this throws and
            // Page_Load answers 999.
            string transId = this.GetParameter("TransId");
            if (string.IsNullOrEmpty(transId))
            {
                throw new Exception("业务代码不存在");
            }
            // All parameters are turned into JSON once, and the chosen request type is read from
            // it by data-member name.
            string json = ObjectFactory.JsonSerializeWithFormat(this._parameters);
            // 根据服务代码解析请求
            switch (transId)
            {
                // Each supported TransId sets the reply's TransId to the matching value: 40801 to
                // 40802, 40701 to 40702 and 40601 to 40602. Only 40801 uses the car-query response
                // type.
                case "40801": //无车牌-无密码-有优惠-入场
                    NoPswPayRequest = ObjectFactory.JsonDeserialize<UmsSzNoPswPayCarQueryRequest>(json);
                    NoPswPayResponse = new UmsSzNoPswPayCarQueryResponse();
                    NoPswPayResponse.TransId = "40802";
                    NoPswPayResponse.ErrCode = "00";
                    break;
                case "40701": //无车牌-无密码-无优惠-入场
                    NoPswPayRequest = ObjectFactory.JsonDeserialize<UmsSzNoPswPayCarQueryRequest>(json);
                    NoPswPayResponse = new UmsSzNoPswPayResponseBase();
                    NoPswPayResponse.TransId = "40702";
                    NoPswPayResponse.ErrCode = "00";
                    break;
                case "40601": //无车牌-无密码-无优惠-出场
                    NoPswPayRequest = ObjectFactory.JsonDeserialize<UmsSzNoPswPayCarQueryRequest>(json);
                    NoPswPayResponse = new UmsSzNoPswPayResponseBase();
                    NoPswPayResponse.TransId = "40602";
                    NoPswPayResponse.ErrCode = "00";
                    break;
                // An unknown TransId is read into the base request and answered with 999
                // "unsupported", echoing its own TransId. Because ErrCode is not 00, the signature
                // check and DoRequest are skipped.
                default:
                    NoPswPayRequest = ObjectFactory.JsonDeserialize<UmsSzNoPswPayRequestBase>(json);
                    NoPswPayResponse = new UmsSzNoPswPayResponseBase("999", "不支持的请求");
                    NoPswPayResponse.TransId = NoPswPayRequest.TransId;
                    break;
            }
        }
    }
}
