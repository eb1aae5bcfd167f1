/*
 * Collects the parameters of one HTTP request into a name-to-value table, or binds the request
 * body directly to a type. Parse fills the table from POST form fields, then the query string,
 * then the raw body, which is decoded as JSON or URL pairs according to ContentType; a later
 * source overwrites an earlier value of the same name. Parse<T> reads only the body and
 * deserializes it through JsonUtil. Parse or Parse<T> must run before GetParameter.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MELTERIA.Unity.Common
{
    /// <summary>
    /// HTTP请求解析类
    /// </summary>
    public class PageParser
    {
        #region 私有变量
        /// <summary>
        /// For JSON requests this holds the parsed body itself; otherwise it is built from
        /// _parameters on first read and then cached.
        /// </summary>
        private JObject _jObjectParameters = null;
        private Hashtable _parameters;

        /// <summary>
        /// UPD接收后，请求JSON时解析不指定参数而传入指定类型的实例的一个标记
        /// </summary>
        private bool _noParameter = false;
        #endregion

        #region 公有属性
        /// <summary>
        /// 请求网页的文本内容格式
        /// </summary>
        public PageContentType ContentType { get; set; }

        /// <summary>
        /// 请求的全部参数，当请求方式为JSON时请注意参数中字符串的双引号是否存在转义字符
        /// </summary>
        public virtual JObject JObjectParameters
        {
            get
            {
                if (_jObjectParameters == null && _parameters != null && _parameters.Count > 0)
                {
                    _jObjectParameters = JObject.FromObject(_parameters);
                }
                return _jObjectParameters;
            }
        }

        /// <summary>
        /// HTTP请求的上下文
        /// </summary>
        protected HttpContext Context { get; private set; }

        /// <summary>
        /// 字符集编码，在解析请求内容时，需要按此编码解析
        /// </summary>
        protected virtual string Charset
        {
            get
            {
                // A derived class may override this to decode bodies and URL pairs with another
                // encoding.
                return "UTF-8";
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化解析类
        /// </summary>
        /// <param name="context">网页上下文信息</param>
        /// <param name="contentType">网页内容格式</param>
        public PageParser(HttpContext context, PageContentType contentType)
        {
            Context = context;
            ContentType = contentType;
        }

        /// <summary>
        /// 解析网页，参数填充在<see cref="JObjectParameters"/>
        /// </summary>
        /// <param name="noParameter">标识网页请求是非POST方式时，不需要读取内置参数，仅加载传入的类型</param>
        public void Parse(bool noParameter)
        {
            // This is set before Parse so ParseJsonContent can see it, and it stays set for later
            // calls on this instance.
            _noParameter = noParameter;
            Parse();
        }
        #endregion

        #region 公有方法
        /// <summary>
        /// 解析网页，参数填充在<see cref="JObjectParameters"/>
        /// </summary>
        public void Parse()
        {
            // Each call starts a fresh table, so parameters from an earlier Parse do not carry
            // over.
            _parameters = new Hashtable();

            //把POST的参数放入
            if (Context.Request.HttpMethod == "POST")
            {
                foreach (var key in Context.Request.Form)
                {
                    string name = key as string;
                    SetParameter(name, Context.Request.Form[name]);
                }
            }

            //再把QueryString的参数放入，为保证URL信息不会被这种方式修改可能								
            foreach (var key in Context.Request.QueryString)
            {
                // SetParameter replaces existing keys, so a query-string value wins over a form
                // field of the same name.
                string name = key as string;
                SetParameter(name, Context.Request.QueryString[name]);
            }

            //Body内容，前面GET看不到的内容，要POST后才能得到的
            if (Context.Request.InputStream.Length > 0)
            {
                // The using block disposes the request stream, so this class can read the body
                // only once per request.
                using (Stream stream = Context.Request.InputStream)
                {
                    StreamReader reader = new StreamReader(stream, Encoding.GetEncoding(Charset));
                    // The body is read as raw text; URL-encoded pairs are decoded after splitting.
                    string content = reader.ReadToEnd();

                    Logger.Debug(string.Format("解析网页内容为：\r\n{0}", content.Length > 1000 ? content.Substring(0, 1000) + "......(内容太多省略)" : content));

                    // Any other ContentType leaves the body unparsed.
                    switch (ContentType)
                    {
                        case PageContentType.Json:
                            ParseJsonContent(content);
                            break;
                        case PageContentType.UrlParams:
                            ParseUrlContent(content);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 解析网页，参数封装在指定类型的实例中
        /// </summary>
        /// <typeparam name="T">参数封装的类型</typeparam>
        /// <returns>参数封装类型的实例对象</returns>
        public T Parse<T>()
        {
            _parameters = new Hashtable();

            // Form and query-string values are ignored here; only the body is bound.
            using (Stream stream = Context.Request.InputStream)
            {
                var reader = new StreamReader(stream, Encoding.GetEncoding(Charset));
                string content = reader.ReadToEnd();
                switch (ContentType)
                {
                    case PageContentType.Json:
                        return JsonUtil.JsonDeserializeWithFormat<T>(content);
                    case PageContentType.UrlParams:
                        ParseUrlContent(content);
                        // URL pairs become a table of strings, which is serialized to JSON and
                        // deserialized into T so that Json.NET maps the names onto T's members.
                        // Example: "id=5&name=a" becomes {"id":"5","name":"a"}.
                        string jsonString = JsonUtil.JsonSerializeNoFormat(_parameters);
                        return JsonUtil.JsonDeserializeWithFormat<T>(jsonString);
                }

                // Any other ContentType treats the body as JSON.
                return JsonUtil.JsonDeserializeWithFormat<T>(content);
            }
        }

        /// <summary>
        /// 返回指定名称的参数值
        /// </summary>
        /// <param name="name">参数名</param>
        /// <returns></returns>
        public object GetParameter(string name)
        {
            // Returns null for a name that was not supplied, and throws if no Parse has run,
            // because the table is then null.
            return _parameters[name];
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 设置网页请求参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        private void SetParameter(string name, object value)
        {
            // Null or empty names are ignored. An existing name is removed first because
            // Hashtable.Add throws on a duplicate key.
            if (!string.IsNullOrEmpty(name))
            {
                if (_parameters.Contains(name))
                {
                    _parameters.Remove(name);
                }
                _parameters.Add(name, value);
            }
        }

        /// <summary>
        /// 解析URL格式的请求内容
        /// </summary>
        /// <param name="content"></param>
        private void ParseUrlContent(string content)
        {
            string[] arrContent = content.Split('&');
            foreach (string nameValue in arrContent)
            {
                if (string.IsNullOrEmpty(nameValue)) continue;
                // Only pieces with exactly one '=' are kept, so "a=1" is stored while "flag" or
                // "a=b=c" is dropped. Names and values are URL-decoded after the split, so an
                // encoded '&' or '=' inside them survives.
                string[] arrNameValue = nameValue.Split('=');
                if (arrNameValue.Length == 2)
                {
                    SetParameter(HttpHelper.UrlDecode(arrNameValue[0], Charset), HttpHelper.UrlDecode(arrNameValue[1], Charset));
                }
            }
        }

        /// <summary>
        /// 解析JSON格式的请求内容
        /// </summary>
        /// <param name="content"></param>
        private void ParseJsonContent(string content)
        {
            // An empty body or "{}" leaves both the JObject and the table untouched.
            if (string.IsNullOrEmpty(content) || content == "{}") return;

            _jObjectParameters = JObject.Parse(content);

            // With the noParameter flag set, the JObject is kept but its properties are not copied
            // into the table, so GetParameter does not see them.
            if (!_noParameter)
            {
                foreach (var keyValue in _jObjectParameters)
                {
                    // Values are stored as JToken objects, not as plain strings.
                    SetParameter(keyValue.Key, keyValue.Value);
                }
            }
        }
        #endregion
    }
}
