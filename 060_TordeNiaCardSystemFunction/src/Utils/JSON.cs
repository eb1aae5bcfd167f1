/*
 * Wraps Json.NET to turn JSON text into plain .NET shapes and to turn objects back into JSON.
 * Untyped Decode parses the text, then ParseToObject walks the result recursively, turning objects
 * into Hashtables, arrays into ArrayLists and date-shaped strings into DateTime. Encode writes
 * dates with the shared DateTimeFormat.
 */
using System;
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace TordeNia.CardSystem.Function.Utils
{
    /// <summary>
    /// 对象与JSON字符直接转换
    /// </summary>
    public class JSON
    {
        /// <summary>
        /// 转换时间显示格式
        /// </summary>
        public static string DateTimeFormat = "yyyy'-'MM'-'dd' 'HH':'mm':'ss";

        /// <summary>
        /// 转换中间处理方法
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static object ParseToObject(Object value)
        {
            if (value == null)
                return null;

            // Dispatches on the runtime type name; a value that matches no case and no later check
            // comes back unchanged.
            switch (value.GetType().ToString())
            {
                case "System.String":              
                {
                    // Only strings of exactly 19 chars, with '-' at index 4, 'T' at 10 and ':' at
                    // 13, become DateTime.
                    var objStr = value.ToString();
                    //补充特殊时间处理
                    if (objStr.Length == 19 && objStr[10] == 'T' && objStr[4] == '-' && objStr[13] == ':')
                    {
                        value = Convert.ToDateTime(value);
                    }
                    return value;
                }
                case "Newtonsoft.Json.Linq.JObject":
                {
                    var jo = value as JObject;
                    var ht = new Hashtable();
                    if (jo != null)
                        foreach (var item in jo)
                        {
                            // Each property value is converted recursively, so nested objects
                            // become nested Hashtables.
                            ht[item.Key] = ParseToObject(item.Value);
                        }
                    value = ht;
                    return value;
                }
            }
            if (value is IList)
            {
                var ja = value as IList;
                var at = new ArrayList();
                // Items are copied into a new ArrayList and replaced there by their converted
                // forms, so the source list keeps its items.
                at.AddRange(ja);
                var i = 0;
                var l = at.Count;
                while (i < l)
                {
                    at[i] = ParseToObject(at[i]);
                    i++;
                }
                value = at;
                return value;
            }
            if (typeof(JValue) == value.GetType())
            {
                var jv = (JValue)value;
                // A JValue is unwrapped, and its inner value goes through the same rules.
                value = ParseToObject(jv.Value);
            }
            return value;
        }

        /// <summary>
        /// JSON格式字符串反序列化
        /// </summary>
        /// <param name="json">已JSON格式化的字符串</param>
        /// <returns></returns>
        public static object Decode(string json)
        {
            if (string.IsNullOrEmpty(json))
                return "";

            var o = JsonConvert.DeserializeObject(json);
            // A document that is itself a quoted string holding JSON is parsed a second time, but
            // only once.
            if (o.GetType() == typeof(String))
                o = JsonConvert.DeserializeObject(o.ToString());
            return ParseToObject(o);
        }

        /// <summary>
        /// JSON格式字符串反序列化
        /// </summary>
        /// <param name="json">JSON格式字符串</param>
        /// <param name="type">对象类型</param>
        /// <returns>object</returns>
        public static object Decode(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }

        /// <summary>
        /// 把对象转成JSON格式字符串
        /// </summary>
        /// <param name="o">要转换的对象</param>
        /// <returns></returns>
        public static string Encode(object o)
        {
            // Strings are returned as given, without JSON quotes.
            if (o != null && o.GetType() == typeof(String))
                return o.ToString();

            // Dates appear as year-month-day, a space, then 24-hour time; because DateTimeFormat
            // is a shared static field, changing it changes every later Encode.
            var dtc = new IsoDateTimeConverter{DateTimeFormat = DateTimeFormat};
            return JsonConvert.SerializeObject(o,dtc);
        }
    }
}
