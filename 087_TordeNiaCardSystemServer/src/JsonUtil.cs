/*
 * Converts objects to and from JSON text with Newtonsoft.Json. DateTime values are always written
 * and read in the "yyyy-MM-dd HH:mm:ss" pattern through an IsoDateTimeConverter. The two serialize
 * methods differ only in the writer's Formatting: one writes indented text and the other a single
 * line. Both turn a null argument into the empty object "{}" rather than "null". Each call builds
 * its own settings and serializer, so the calls share no state.
 */
using System.IO;
using Newtonsoft.Json;
using TordeNia.Common.Log;
using Newtonsoft.Json.Converters;

namespace TordeNia.CardSystem.Server
{

    /// <summary>
    /// JSON工具类
    /// </summary>
    public class JsonUtil
    {
        /// <summary>
        /// JSON序列化（转换为JSON字符串）
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="t">对象</param>
        /// <returns>JSON字符串</returns>
        public static string JsonSerializeWithFormat<T>(T t)
        {
            // A null value yields the text "{}", so callers never receive the literal "null" from
            // this method.
            if (t == null)
            {
                return "{}";
            }

            // The pattern has no fraction or time-zone part, so milliseconds and any offset on a
            // DateTime are dropped when it is written.
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.Converters.Add(timeConverter);
            JsonSerializer jsonSerializer = JsonSerializer.Create(settings);
            StringWriter sw = new StringWriter();
            JsonTextWriter jsonTextWriter = new JsonTextWriter(sw);
            jsonTextWriter.Formatting = Formatting.Indented;
            jsonSerializer.Serialize(jsonTextWriter, t);
            string jsonString = sw.GetStringBuilder().ToString();

            jsonTextWriter.Close();
            sw.Close();

            return jsonString;
        }

        /// <summary>
        /// JSON序列化（转换为JSON字符串）
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="t">对象</param>
        /// <returns>JSON字符串</returns>
        public static string JsonSerializeNoFormat<T>(T t)
        {
            if (t == null)
            {
                return "{}";
            }

            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.Converters.Add(timeConverter);
            JsonSerializer jsonSerializer = JsonSerializer.Create(settings);
            StringWriter sw = new StringWriter();
            JsonTextWriter jsonTextWriter = new JsonTextWriter(sw);
            // Formatting.None puts the value on one line without whitespace, which is the compact
            // form of the method above.
            jsonTextWriter.Formatting = Formatting.None;
            jsonSerializer.Serialize(jsonTextWriter, t);
            string jsonString = sw.GetStringBuilder().ToString();

            jsonTextWriter.Close();
            sw.Close();

            return jsonString;
        }

        /// <summary>
        /// JSON反序列化（从文本流中还原为对象）
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="jsonString">要反序列化的json文本</param>
        /// <returns>对象</returns>
        public static T JsonDeserializeWithFormat<T>(string jsonString)
        {
            // This uses the same pattern as both serializers, so date values they produced read
            // back into DateTime fields.
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.Converters.Add(timeConverter);
            JsonSerializer jsonSerializer = JsonSerializer.Create(settings);
            // jsonString must not be null, because StringReader rejects null with an
            // ArgumentNullException.
            StringReader sr = new StringReader(jsonString);
            JsonTextReader jsonTextReader = new JsonTextReader(sr);

            return jsonSerializer.Deserialize<T>(jsonTextReader);
        }
    }
}
