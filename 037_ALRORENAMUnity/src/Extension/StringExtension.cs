/*
 * String extensions that turn text into Base64 through UTF-8 and back, and remove single quotes
 * from SQL text.
 */
using System;
using System.Text;

namespace ALROREN.AM.Unity.Extension
{
    public static class StringExtension
    {
        public static string ToBase64String(this string text)
        {
            var byteArray = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(byteArray);
        }

        public static string FromBase64String(this string base64String)
        {
            // Input that is not valid Base64 makes Convert.FromBase64String throw FormatException.
            var byteArray = Convert.FromBase64String(base64String);
            var text = Encoding.UTF8.GetString(byteArray);
            return text;
        }

        /// <summary>
        /// 过滤SQL中的特殊字符
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static string FilterSQLForbiddenChar(this string sql)
        {
            // Null or empty input returns an empty string. Otherwise only ' characters are
            // removed, so "it's" becomes "its".
            if (string.IsNullOrEmpty(sql)) return string.Empty;     
            var result = string.Empty;
            result = sql.Replace("'", "");
            return result;
        }
    }
}
