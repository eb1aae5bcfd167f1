/*
 * Writes Data to the HTTP response as JSON, defaulting the content type to application/json and
 * keeping the response encoding unless one is set. A null Data sends headers with an empty body.
 * DateFormat selects which converter is registered: ExpandoJsonConverter for Default,
 * ISO8601ExpandoJsonConverter for ISO8601. ExpandoJsonConverter lets JavaScriptSerializer emit an
 * ExpandoObject as a plain object of its members instead of failing or emitting a key/value list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Text;
using System.Collections.Generic;
using System.Dynamic;

namespace TordeNia.CardSystem.Report.Result
{
    /// <summary>
    /// 输出JSON格式数据的Action返回值
    /// </summary>
    public class JsonResult : ActionResult
    {
        /// <summary>
        /// 输出内容编码
        /// </summary>
        public Encoding ContentEncoding { get; set; }

        /// <summary>
        /// 输出内容类型
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// 数据对象
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// 日期格式化
        /// </summary>
        public DateFormat DateFormat { get; set; }

        public JsonResult()
        {
            // Default registers the plain Expando converter in ExecuteResult.
            DateFormat = DateFormat.Default;
        }

        /// <summary>
        /// 输出数据
        /// </summary>
        /// <param name="context"></param>
        public override void ExecuteResult(HttpContextBase context)
        {
            HttpResponseBase response = context.Response;
            if (!string.IsNullOrEmpty(ContentType))
            {
                response.ContentType = ContentType;
            }
            else
            {
                response.ContentType = "application/json";
            }
            if (ContentEncoding != null)
            {
                response.ContentEncoding = ContentEncoding;
            }

            if (Data != null)
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // Raised from the serializer's default limit, which would otherwise throw
                // InvalidOperationException on large result sets.
                serializer.MaxJsonLength = Int32.MaxValue;
                // The two checks are exclusive, so at most one Expando converter is registered;
                // any other DateFormat registers none.
                if (DateFormat == DateFormat.Default) serializer.RegisterConverters(new[] { new ExpandoJsonConverter() });
                if (DateFormat == DateFormat.ISO8601) serializer.RegisterConverters(new[] { new ISO8601ExpandoJsonConverter() });
                response.Write(serializer.Serialize(Data));
            }
        }
    }

    /// <summary>
    /// ExpandoObject转换类
    /// </summary>
    public class ExpandoJsonConverter : JavaScriptConverter
    {
        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            // Serialization only; the converter cannot read JSON back into an ExpandoObject.
            throw new NotSupportedException();
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            // ExpandoObject enumerates as name/value pairs; the serializer then writes each value
            // recursively, so nested Expandos also pass through this converter.
            return ((IEnumerable<KeyValuePair<string, object>>)(ExpandoObject)obj).ToDictionary(i => i.Key, i => i.Value);
        }

        public override IEnumerable<Type> SupportedTypes
        {
            get { yield return typeof(ExpandoObject); }
        }
    }
}
