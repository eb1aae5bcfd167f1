/*
 * Defines small response objects that each write one kind of HTTP reply through ExecuteResult: a
 * file download, a bare status code with optional text, a script, JSON, or a redirect. Most of
 * them clear the response first and finish with Response.End, which in ASP.NET stops the request,
 * so nothing after ExecuteResult runs. JsonResult neither clears nor ends the response, and
 * RedirectResult leaves ending to Response.Redirect. JsonResult picks one of the two expando
 * converters by its DateFormat value, which controls how DateTime values appear in the output.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
namespace TordeNia.Web.Result
{
    /// <summary>
    /// Chooses the converter that JsonResult registers: Default keeps the serializer's own DateTime
    /// output, while ISO8601 turns DateTime members of expando objects into text.
    /// </summary>
    public enum DateFormat
    {
        Default,
        ISO8601
    }
    public abstract class ActionResult
    {
        public abstract void ExecuteResult(HttpContextBase context);
    }

    public class FileStreamResult : ActionResult
    {
        public System.IO.Stream FileStream { get; private set; }
        public string FileName { get; set; }
        public string ContentType { get; set; }

        public FileStreamResult(System.IO.Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("fileStream");
            }

            FileStream = stream;
        }

        public override void ExecuteResult(HttpContextBase context)
        {
            var res = context.Response;
            res.Clear();
            if (!string.IsNullOrEmpty(ContentType))
            {
                res.ContentType = ContentType;
            }
            else
            {
                // Without an explicit ContentType the download is labelled application/json.
                res.ContentType = "application/json";
            }

            // The header carries only the file name, with no inline or attachment type in front of
            // it.
            context.Response.AddHeader("content-disposition", string.Format("filename={0}", FileName));
            WriteFile(context.Response);
            res.End();
        }

        /// <summary>
        /// Copies the source stream to the response in 4096-byte blocks until Read returns zero.
        /// The using block then disposes the source, so one instance can be executed only once.
        /// </summary>
        private void WriteFile(HttpResponseBase response)
        {
            System.IO.Stream s = response.OutputStream;
            using (var st = FileStream)
            {
                var bytes = new byte[1024 * 4];
                while (true)
                {
                    var i = st.Read(bytes, 0, 1024 * 4);
                    if (i == 0)
                    {
                        break;
                    }
                    s.Write(bytes, 0, i);
                }
            }
        }
    }

    /// <summary>
    /// A 404 HTTP result.
    /// </summary>
    public class HttpNotFoundResult : HttpStatusCodeResult
    {
        public HttpNotFoundResult()
            : this(null)
        {

        }

        /// <summary>
        /// statusDescription ends up as the body text written by HttpStatusCodeResult.
        /// </summary>
        public HttpNotFoundResult(string statusDescription)
            : base(404, statusDescription)
        {

        }
    }
    /// <summary>
    /// An ActionResult that returns a configurable HTTP status code
    /// </summary>
    public class HttpStatusCodeResult : ActionResult
    {
        public HttpStatusCodeResult(int statusCode)
            : this(statusCode, null)
        {
        }
        public HttpStatusCodeResult(int statusCode, string message)
        {
            StatusCode = statusCode;
            Message = message;
        }

        public override void ExecuteResult(HttpContextBase context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            // Clearing drops any output already buffered, so the reply holds only the status and
            // the optional message.
            context.Response.Clear();
            context.Response.StatusCode = StatusCode;
            if (Message != null)
            {
                // The message goes into the body as plain text, not into the HTTP status
                // description.
                context.Response.Write(Message);
            }
            context.Response.End();
        }

        /// <summary>Gets the HTTP status code result to be sent to the client browser.</summary>
        /// <returns>The HTTP status code result to be sent to the client.</returns>
        public int StatusCode { get; private set; }

        public string Message { get; private set; }
    }
    /// <summary>
    /// A 507 HTTP result signalling an unauthorized request.
    /// </summary>
    public class HttpUnauthorizedResult : HttpStatusCodeResult
    {
        public HttpUnauthorizedResult()
            : this(null)
        {

        }

        public HttpUnauthorizedResult(string statusDescription)
            : base(507, statusDescription)
        {

        }
    }
    /// <summary>
    /// Sends a JavaScript back to the client.
    /// </summary>
    public class JavaScriptResult : ActionResult
    {
        public override void ExecuteResult(HttpContextBase context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            HttpResponseBase response = context.Response;
            response.Clear();
            response.ContentType = "application/x-javascript";

            // A null Script still sends an empty reply with the script content type.
            if (Script != null)
            {
                response.Write(Script);
            }
            response.End();
        }

        /// <summary>
        /// The JavaScript to send to the client.
        /// </summary>
        public string Script { get; set; }
    }
    /// <summary>
    /// JsonResult 返回json作为ContentType
    /// </summary>
    public class JsonResult : ActionResult
    {
        public JsonResult()
        {
            DateFormat = DateFormat.Default;
        }
        public Encoding ContentEncoding { get; set; }
        public string ContentType { get; set; }
        /// <summary>
        /// JsonResult.Data中，DateTime类型有转换源服务器当前时区问题，
        /// JavaScriptResult无此问题，暂时无法找出JsonResult中转换的原因
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// 解决JSON序列化日期格式要输出为new Date()的问题
        /// </summary>
        public DateFormat DateFormat { get; set; }

        public override void ExecuteResult(HttpContextBase context)
        {
            var res = context.Response;
            if (!string.IsNullOrEmpty(ContentType))
            {
                res.ContentType = ContentType;
            }
            else
            {
                res.ContentType = "application/json";
            }
            // The response keeps its own encoding when ContentEncoding is null.
            if (ContentEncoding != null)
            {
                res.ContentEncoding = ContentEncoding;
            }
            // With null Data the reply has only its content type and no body.
            if (Data != null)
            {
                var jsSerialize = new JavaScriptSerializer();
                // Raising the limit to int.MaxValue lifts the serializer's default cap on output
                // length, which would otherwise throw for large data.
                jsSerialize.MaxJsonLength = int.MaxValue;
                //测试发现，前台调用dateFormat，data.date为对象，正常情况为字符格式
                //仍然有报表页面前端要求为new Date()格式的
                if (DateFormat == DateFormat.Default)
                    jsSerialize.RegisterConverters(new ExpandoJsonConverter[] { new ExpandoJsonConverter() });
                // Each converter applies only to ExpandoObject values. Other objects, and DateTime
                // values outside expandos, still get the serializer's own \/Date(...)\/ output.
                if (DateFormat == DateFormat.ISO8601)
                    jsSerialize.RegisterConverters(new ISO8601ExpandoJsonConverter[] { new ISO8601ExpandoJsonConverter() });
                res.Write(jsSerialize.Serialize(Data));
            }
        }


    }
    /// <summary>
    /// 不知道做后台转义为json格式后到前台使用json2.parse再eval转为对象，时间会有所不同
    /// </summary>
    public class ExpandoJsonConverter : JavaScriptConverter
    {
        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            // Only serialization is supported; reading JSON back through this converter throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Copies the expando's members into a plain dictionary, which the serializer writes as a
        /// JSON object with one property per member and the values unchanged.
        /// </summary>
        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            var dict = ((IEnumerable<KeyValuePair<string, object>>)obj).ToDictionary(i => i.Key, i => i.Value);
            return dict;
        }
        public override IEnumerable<Type> SupportedTypes
        {
            get
            {
                yield return typeof(ExpandoObject);
            }
        }
    }
    /// <summary>
    /// 不知道做后台转义为json格式后到前台使用json2.parse再eval转为对象，时间会有所不同
    /// </summary>
    public class ISO8601ExpandoJsonConverter : JavaScriptConverter
    {
        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            var dict = ((IEnumerable<KeyValuePair<string, object>>)obj).ToDictionary(i => i.Key, i => i.Value);
            // The keys are copied to a list first because assigning dict[key] while enumerating
            // Keys would invalidate the enumerator.
            foreach (var key in dict.Keys.ToList())
            {
                if (dict[key] is DateTime)
                {
                    var dt = (DateTime)dict[key];
                    // 'T' is not a format specifier, so it is copied literally. The text carries
                    // no time zone or offset, keeps whole seconds and drops fractions.
                    dict[key] = dt.ToString("yyyy-MM-ddTHH:mm:ss");
                }
            }
            return dict;
        }
        public override IEnumerable<Type> SupportedTypes
        {
            get
            {
                yield return typeof(ExpandoObject);
            }
        }
    }
    public class RedirectResult : ActionResult
    {
        private string _url;
        public RedirectResult(string url)
        {
            _url = url;
        }
        public override void ExecuteResult(HttpContextBase context)
        {
            // Response.Redirect with one argument ends the response after sending the redirect, so
            // nothing after this call runs.
            context.Response.Redirect(_url);
        }
    }
}
