/*
 * Wraps Json.NET with one date convention: dates are written and read as "yyyy-MM-dd HH:mm:ss"
 * through an IsoDateTimeConverter, in place of the default ISO 8601 form. The two serializers
 * differ only in indentation. A fresh serializer is built on every call, so no settings are shared
 * between calls.
 */
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELTERIA.Unity.Common
{
    /// <summary>
    /// JSON辅助类
    /// </summary>
    public class JsonUtil
    {
        /// <summary>
        /// 格式化后的JSON字符串
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="t">要格式化的对象实例</param>
        /// <returns></returns>
        public static string JsonSerializeWithFormat<T>(T t)
        {
            // A null object yields an empty JSON object rather than the literal null, so callers
            // still get object text they can parse.
            if (t == null)
            {
                return "{}";
            }
            var timeConverter = new IsoDateTimeConverter {DateTimeFormat = "yyyy-MM-dd HH:mm:ss"};
            
            var jsonSerializerSettings = new JsonSerializerSettings();
            jsonSerializerSettings.Converters.Add(timeConverter);

            JsonSerializer serializer = JsonSerializer.Create(jsonSerializerSettings);
            var stringWriter = new StringWriter();
            var jsonTextWriter = new JsonTextWriter(stringWriter) {Formatting = Formatting.Indented};
            serializer.Serialize(jsonTextWriter, t);

            var result = stringWriter.GetStringBuilder().ToString();

            jsonTextWriter.Close();
            stringWriter.Close();

            return result;
        }

        /// <summary>
        /// 非格式化的JSON字符串
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="t">要格式化的对象实例</param>
        /// <returns></returns>
        public static string JsonSerializeNoFormat<T>(T t)
        {
            if (t == null)
            {
                return "{}";
            }

            var timeConverter = new IsoDateTimeConverter {DateTimeFormat = "yyyy-MM-dd HH:mm:ss"};

            var jsonSerializerSettings = new JsonSerializerSettings();
            jsonSerializerSettings.Converters.Add(timeConverter);

            JsonSerializer serializer = JsonSerializer.Create(jsonSerializerSettings);
            var stringWriter = new StringWriter();
            // Formatting.None gives single-line output with no whitespace; PageParser.Parse<T>
            // uses this form when it round-trips URL parameters.
            var jsonTextWriter = new JsonTextWriter(stringWriter) {Formatting = Formatting.None};
            serializer.Serialize(jsonTextWriter, t);

            var result = stringWriter.GetStringBuilder().ToString();

            jsonTextWriter.Close();
            stringWriter.Close();

            return result;
        }

        /// <summary>
        /// 将JSON字符串解析成对应类型的实例
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="jsonString">要解析的参数</param>
        /// <returns></returns>
        public static T JsonDeserializeWithFormat<T>(string jsonString)
        {
            // Date strings in the input are read with the same pattern used for writing, so output
            // from the two serializers above reads back here.
            var timeConverter = new IsoDateTimeConverter {DateTimeFormat = "yyyy-MM-dd HH:mm:ss"};

            var jsonSerializerSettings = new JsonSerializerSettings();
            jsonSerializerSettings.Converters.Add(timeConverter);

            JsonSerializer serializer = JsonSerializer.Create(jsonSerializerSettings);

            // A null jsonString makes the StringReader constructor throw ArgumentNullException.
            var stringReader = new StringReader(jsonString);
            var jsonTextReader = new JsonTextReader(stringReader);

            // T sets the target shape, and the properties of a JSON object map onto T's members by
            // name.
            return serializer.Deserialize<T>(jsonTextReader);
        }
    }
}
