using System;
using System.Text;

namespace MELTERIA.Unity.Extension
{
    public static class StringExtension
    {
        /// <summary>
        /// To the base64 string.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string ToBase64String(this string text)
        {
            var textBytes = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(textBytes);
        }

        /// <summary>
        /// Froms the base64 string.
        /// </summary>
        /// <param name="base64String">The base64 string.</param>
        /// <returns></returns>
        public static string FromBase64String(this string base64String)
        {
            var base64Bytes = Convert.FromBase64String(base64String);
            var text = Encoding.UTF8.GetString(base64Bytes);
            return text;
        }

        public static string FilterSQLForbiddenChar(this string sql)
        {
            // Null and empty input both give an empty string.
            if (string.IsNullOrEmpty(sql)) return string.Empty;
            string res = string.Empty;
            //过滤单引号
            res = sql.Replace("'", "");//插入修改语句有'包围的字符串
            return res;
        }
    }
}
