/*
 * Collects request parameters from an HttpContext into a name-to-value table and a JObject. Parse
 * must run before GetParameter, since Parse creates the table. It reads the body once, decodes it
 * for the returned text, and parses it as JSON, as &-separated pairs or as one pair per line,
 * depending on ContentType. Then POST form fields and finally query string values are applied.
 * Each later SetParameter replaces an earlier value of the same name, so query string values win
 * over form and body values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Collections;
using System.IO;
using Newtonsoft.Json.Linq;

namespace tordenia.Util
{
    public class PageParser
    {
        #region 属性

        public PageContentType ContentType { get; set; }

        protected HttpContext Context { get; private set; }

        /// <summary>
        /// 获取传递过来的参数，如果既有application/json，又有GET/POST的参数，则以指定的内容类型为准
        /// </summary>
        public virtual JObject JObjectParameters
        {
            get
            {
                return _jObjectParameters;
            }
        }
        
        /// <summary>
        /// Encoding used to read the body and to decode values; subclasses may override it.
        /// </summary>
        protected virtual string Charset
        {
            get { return "UTF-8"; }
        }

        /// <summary>
        /// Stays null until some parameter is set. A JSON body replaces it with the parsed object,
        /// and form and query values are then added to it as strings. It is not reset between Parse
        /// calls.
        /// </summary>
        private JObject _jObjectParameters = null;
        #endregion

        /// <summary>
        /// String keys are case-sensitive here, and the table is recreated on every Parse.
        /// </summary>
        private Hashtable _parameters;

        #region 构造

        public PageParser(HttpContext context, PageContentType contentType)
        {
            this.Context = context;
            this.ContentType = contentType;
        }

        #endregion

        #region 解析

        /// <summary>
        /// 解析传递过来的参数，如果既有application/json，又有GET/POST的参数，则以指定的内容类型为准
        /// </summary>
        /// <returns>指定页面内容类型的内容</returns>
       public string Parse()
        {
            string content = "";
            _parameters = new Hashtable();
            // Only a non-empty body is parsed, and the using block disposes the request input
            // stream afterwards.
            if (Context.Request.InputStream.Length > 0)
            {
                using (Stream stream = Context.Request.InputStream)
                {
                    var reader = new StreamReader(stream, System.Text.Encoding.GetEncoding(Charset));
                    // The returned content and a JSON body are decoded whole (a JSON body's
                    // URL-encoded values, such as a signature, come out plain); form and key-value
                    // bodies are split raw and each key and value decoded after the split.
                    string raw = reader.ReadToEnd();
                    content = HttpHelper.UrlDecode(raw, Charset);
                    // Logs at most the first 1000 characters of the decoded body.
                    Logger.GetRoot().Info(string.Format("解析网页内容为：\r\n{0}", content.Length > 1000 ? content.Substring(0, 1000) + "......(内容太多省略)" : content));
                    switch (ContentType)
                    {
                        case PageContentType.Json:
                            ParseJsonContent(content);
                            break;
                        case PageContentType.UrlParams:
                            ParseUrlContent(raw);
                            break;
                        case PageContentType.KeyValue:
                            ParseKeyValueContent(raw);
                            break;
                    }
                }
            }

            if (Context.Request.HttpMethod == "POST")
            {
                foreach (var key in Context.Request.Form)
                {
                    string keyStr = (string)key;
                    SetParameter(keyStr, Context.Request.Form[keyStr], true);
                }
            }

            foreach (var key in Context.Request.QueryString)
            {
                string keyStr = (string)key;
                SetParameter(keyStr, Context.Request.QueryString[keyStr], true);
            }
            return content;
        }
        #endregion

        /// <summary>
        /// 获取指定名称的参数
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public object GetParameter(string name)
        {
            // Returns null for an unknown name, and JSON body values come back as JToken. It
            // throws if Parse has not run, because the table is only created there.
            return _parameters[name];
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="needAddJson">是否需要添加到jObjectName中</param>
        private void SetParameter(string name, object value, bool needAddJson = true)
        {
            // Empty names are ignored. A repeated name replaces the earlier value in the table
            // and, when needAddJson is set, in the JObject, where it is stored as its ToString
            // text.
            if (!string.IsNullOrEmpty(name))
            {
                if (_parameters.Contains(name))
                {
                    _parameters.Remove(name);
                }
                _parameters.Add(name, value);
                if (needAddJson)
                {
                    if (_jObjectParameters == null)
                    {
                        _jObjectParameters = new JObject();
                    }
                    _jObjectParameters[name] = value.ToString();
                }
            }
        }


        #region 方法
        private void ParseUrlContent(string content)
        {
            // Pairs are split on every '=', so only items with exactly one '=' are kept. In
            // a=1&b=x=y only a survives, while a= keeps a with an empty value.
            string[] contents = content.Split('&');
            foreach (var item in contents)
            {
                if (string.IsNullOrEmpty(item))
                {
                    continue;
                }
                var keyValue = item.Split('=');
                if (keyValue.Length == 2)
                {
                    SetParameter(HttpHelper.UrlDecode(keyValue[0], Charset), HttpHelper.UrlDecode(keyValue[1], Charset));
                }
            }
        }

        private void ParseKeyValueContent(string content)
        {
            // One pair per line, split at the first '=', so values may contain '=': sign=ab==
            // gives ab==. Lines where '=' is the first or last character are dropped.
            string[] contents = content.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in contents)
            {
                if (string.IsNullOrEmpty(item))
                {
                    continue;
                }
                int index = item.IndexOf('=');
                if (index > 0 && index < item.Length - 1)
                {
                    SetParameter(HttpHelper.UrlDecode(item.Substring(0, index), Charset), HttpHelper.UrlDecode(item.Substring(index + 1), Charset));
                }
            }
        }

        private void ParseJsonContent(string content)
        {
            // An empty or {} body leaves the JObject untouched. Otherwise the JObject is replaced
            // by the parsed object, whose values go into the table as JToken without being written
            // back.
            if (string.IsNullOrEmpty(content) || content == "{}")
            {
                return;
            }
            _jObjectParameters = JObject.Parse(content);
            foreach (var item in _jObjectParameters)
            {
                SetParameter(item.Key, item.Value, false);
            }
        }
        #endregion
    }
}
