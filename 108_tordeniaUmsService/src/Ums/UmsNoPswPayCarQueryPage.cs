/*
 * Handles an incoming car in-park status query as a page that always answers with JSON. Page_Load
 * collects parameters from the POST form, the query string and a URL-encoded body into one table,
 * turns that table into the request object and starts a response with code 00. It then checks the
 * signature and calls DoRequest. Each stage runs only while the code is still 00, and any
 * exception turns it into 999. Subclasses supply GetKey for the signing key and DoRequest to fill
 * in the response.
 */
using System.Collections;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Xml;
using tordenia.Util;
namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 银联总部无感支付车辆场内状态查询基类页面
    /// </summary>
    public abstract class UmsNoPswPayCarQueryPage : Page
    {
        /// <summary>
        /// Merged request parameters, keyed by name. When a name repeats, the later source wins.
        /// </summary>
        protected Hashtable _parameters;    //请求参数
        /// <summary>
        /// Filled only by GetXmlParameters and read by GetXmlParameter.
        /// </summary>
        private Hashtable _xmlMap;            //xml参数

        /// <summary>
        /// Built from _parameters by ParseRequestInfo. It stays null if that step throws.
        /// </summary>
        private UmsNoPswPayCarQueryRequest _NoPswPayRequest;

        /// <summary>
        /// Created by ParseRequestInfo, or by the catch block below it when parsing fails. Every
        /// later step reads its ErrCode to decide whether to go on.
        /// </summary>
        private UmsNoPswPayCarQueryResponse _NoPswPayResponse;

        /// <summary>
        /// 获取字符编码
        /// </summary>
        protected virtual string Charset
        {
            get
            {
                return "UTF-8";
            }
        }

        protected virtual UmsNoPswPayCarQueryRequest NoPswPayRequest
        {
            get { return _NoPswPayRequest; }
            set { _NoPswPayRequest = value; }
        }

        protected virtual UmsNoPswPayCarQueryResponse NoPswPayResponse
        {
            get { return _NoPswPayResponse; }
            set { _NoPswPayResponse = value; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Both tables are rebuilt on each load so no values carry over between requests.
            _parameters = new Hashtable();
            _xmlMap = new Hashtable();

            //获取请求的参数
            if (Context.Request.HttpMethod == "POST")
            {
                // Sources are read in the order form, query string, body. SetParameter replaces
                // existing keys, so with a=1 in the query and a=2 in the body, a ends up as 2.
                foreach (string key in Context.Request.Form)
                {
                    SetParameter(key, Context.Request.Form[key]);
                }
            }
            foreach (string key in Context.Request.QueryString)
            {
                SetParameter(key, Context.Request.QueryString[key]);
            }

            //获取请求体中的参数
            if (Context.Request.InputStream.Length > 0)
            {
                // The using block disposes the request input stream once the body has been read.
                using (Stream stream = Context.Request.InputStream)
                {
                    StreamReader sr = new StreamReader(stream, Encoding.UTF8);
                    // ParseContent splits the body on & and = and then URL-decodes each name and value.
                    string resQueryString = sr.ReadToEnd();
                    Logger.GetRoot().Info(string.Format("在银联总部无感支付车辆场内状态查询请求：{0}", resQueryString));
                    ParseContent(resQueryString);
                }
            }

            #region 处理请求

            try
            {
                //解析请求信息
                this.ParseRequestInfo();
            }
            catch (System.Exception ex)
            {
                // ParseRequestInfo may throw before it has created a response. This catch supplies
                // one, so the ErrCode checks below never meet a null response, and its code 999
                // skips signature checking and DoRequest.
                NoPswPayResponse = new UmsNoPswPayCarQueryResponse("999", "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error("在银联总部无感支付车辆场内状态查询中把请求内容解析成对象时出现错误。", ex);
            }

            // ParseRequestInfo sets 00 on success. Any other value means an earlier stage failed.
            if (NoPswPayResponse.ErrCode == "00")
            {
                try
                {
                    //验证签名
                    if (!this.ValidateSign())
                    {
                        NoPswPayResponse.ErrCode = "999";
                        NoPswPayResponse.ErrMsg = "签名验证失败";
                        Logger.GetRoot().Info("在银联总部无感支付车辆场内状态查询中签名验证失败。");
                    }
                }
                catch (System.Exception ex)
                {
                    NoPswPayResponse.ErrCode = "999";
                    NoPswPayResponse.ErrMsg = "验证签名时出现错误";
                    Logger.GetRoot().Error("在银联总部无感支付车辆场内状态查询中验证签名时出现错误。", ex);
                }
            }

            // Checked again because signature validation may have changed the code to 999.
            if (NoPswPayResponse.ErrCode == "00")
            {
                try
                {
                    //处理请求
                    this.DoRequest();
                }
                catch (System.Exception ex)
                {
                    NoPswPayResponse.ErrCode = "999";
                    NoPswPayResponse.ErrMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error("在银联总部无感支付车辆场内状态查询中处理请求时出现错误。", ex);
                }
            }
            #endregion

            // The response is serialized whatever its code, so the caller always gets a JSON
            // answer, including for parse or signature errors.
            string jsonResult = ObjectFactory.JsonSerializeWithFormat(NoPswPayResponse);
            Logger.GetRoot().Info(string.Format("在银联总部无感支付车辆场内状态查询中应答：{0}", jsonResult));
            this.Context.Response.Write(jsonResult);
            // Ends the response so that nothing else from the page is written after the JSON.
            this.Context.Response.End();
        }

        /// <summary>
        /// 设置请求参数
        /// </summary>
        private void ParseContent(string content)
        {
            // Empty pieces, as from a trailing or doubled &, are skipped below.
            string[] parms = content.Split('&');
            foreach (string parm in parms)
            {
                if (string.IsNullOrEmpty(parm))
                {
                    continue;
                }
                string[] kv = parm.Split(new char[] { '=' }, 2);
                // A pair with no = is dropped without notice; only the first = separates name and value.
                if (kv.Length == 2)
                {
                    SetParameter(HttpHelper.UrlDecode(kv[0], "UTF-8"), HttpHelper.UrlDecode(kv[1], "UTF-8"));
                }
            }
        }

        /// <summary>
        /// 获取参数值
        /// </summary>
        /// <param name="name">参数名称</param>
        protected virtual string GetParameter(string name)
        {
            return _parameters[name] as string;
        }

        /// <summary>
        /// 获取从银商银联服务器返回的XML参数值
        /// </summary>
        /// <param name="name">参数名称</param>
        protected virtual string GetXmlParameter(string name)
        {
            return _xmlMap[name] as string;
        }

        /// <summary>
        /// 设置参数值
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="value">参数值</param>
        protected virtual void SetParameter(string name, string value)
        {
            // Null or empty names are ignored. The value itself may be null.
            if (!string.IsNullOrEmpty(name))
            {
                // Removing first keeps Add from throwing on a duplicate key and lets the newest
                // value replace the old one.
                if (_parameters.Contains(name))
                {
                    _parameters.Remove(name);
                }
                _parameters.Add(name, value);
            }
        }

        /// <summary>
        /// 获取密钥
        /// </summary>
        /// <param name="parkCode"></param>
        /// <returns></returns>
        protected abstract string GetKey(string parkCode);
        
        /// <summary>
        /// 验证签名
        /// </summary>
        protected virtual bool ValidateSign()
        {
            // The key depends on the park code taken from the request, so ParseRequestInfo must
            // have filled NoPswPayRequest first.
            string key = GetKey(NoPswPayRequest.ParkCode);
            bool issuccess = UmsTradeUtil.ValidateSign(key, this.NoPswPayRequest, this.NoPswPayRequest.Sign);
            return issuccess;
        }
        /// <summary>
        /// 获取xml结构的参数键值对
        /// </summary>
        private void GetXmlParameters(XmlDocument xmlDoc)
        {
            // Only direct children of a top-level xml node are read. Any other document adds
            // nothing.
            XmlNode xml = xmlDoc.SelectSingleNode("xml");
            if (xml != null)
            {
                Logger.GetRoot().Debug("获取应答中xml节点：\r\n" + xml.OuterXml);
                XmlNodeList list = xml.ChildNodes;
                foreach (XmlNode node in list)
                {
                    // Keeps the first occurrence of each element name. For
                    // <xml><a>1</a><a>2</a></xml>, a maps to 1.
                    if (_xmlMap[node.Name] == null)
                    {
                        _xmlMap.Add(node.Name, node.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// 解析请求报文
        /// </summary>
        private void ParseRequestInfo()
        {
            //转换
            string jsonRequest = ObjectFactory.JsonSerializeWithFormat(this._parameters);
            // Serializes the parameter table to JSON and deserializes it into the request type.
            // Parameter names act as the JSON keys that map onto the request's members.
            this.NoPswPayRequest = ObjectFactory.JsonDeserialize<UmsNoPswPayCarQueryRequest>(jsonRequest);

            this.NoPswPayResponse = new UmsNoPswPayCarQueryResponse();
            // 00 marks success so far. Later stages overwrite it only when they fail.
            NoPswPayResponse.ErrCode = "00";//设置默认的代码。在对处理出现错误的地方进行赋值
        }

        /// <summary>
        /// 处理请求（组装返回数据报文）
        /// </summary>
        protected abstract bool DoRequest();
    }
}
