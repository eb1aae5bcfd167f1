/*
 * Builds an MD5 signature from the public properties of any object. Non-null property values are
 * collected by name, and string values are optionally URL-encoded, with the whole value
 * upper-cased whenever it contains a percent escape. The pairs are then ordered by name using the
 * ordinal comparer, joined as key=value& and suffixed with the configured request key. The result
 * is hashed to lowercase hex. The log line shows the same text with the key masked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using tordenia.os.Util;

namespace tordenia.os.Custom.Altevik
{
    public class AltevikHelper
    {
        /// <summary>
        /// 获取签名
        /// </summary>
        public static string GetSign(object obj, bool isEncode = true)
        {
            // A null object has no properties to read, so it is rejected before any reflection is
            // done.
            if (obj == null)
                throw new ArgumentNullException();

            var t = obj.GetType();
            var properties = t.GetProperties();
            var sorted = new Dictionary<string, object>();
            //ASCII码排序
            foreach (var property in properties)
            {
                var propertyValue = property.GetValue(obj, null);
                // Null-valued properties are skipped entirely, so an unset property contributes
                // neither its name nor an empty value to the signed text.
                if (propertyValue != null)
                {
                    // Only properties declared as string are encoded. Numbers and other types are
                    // appended later through their default ToString.
                    if (string.Equals(property.PropertyType.Name, "String"))
                    {
                        var value = propertyValue.ToString();
                        if (isEncode)
                        {
                            value = HttpUtility.UrlEncode(propertyValue.ToString());
                            if (!string.IsNullOrEmpty(value))
                            {
                                if ((value).Contains('%'))
                                {
                                    // ToUpper applies to the whole value, not just the escapes.
                                    // For example, "a b/c" encodes to "a+b%2fc" and becomes
                                    // "A+B%2FC", while "ab" stays "ab".
                                    value = value.ToUpper();
                                }
                            }
                            sorted.Add(property.Name, value);
                        }
                        else
                        {

                            sorted.Add(property.Name, value);
                        }
                    }
                    else
                    {
                        sorted.Add(property.Name, propertyValue);
                    }
                }
            }
            // Ordinal order compares character codes, so uppercase names sort before lowercase
            // ones: "Zone" comes before "amount".
            var sortedDic = sorted.OrderBy(x => x.Key, new CaseInsensitiveComparer());
            var sb = new StringBuilder();
            foreach (var item in sortedDic)
            {
                sb.Append(item.Key);
                sb.Append("=");
                sb.Append(item.Value);
                sb.Append("&");
            }
            // The text is captured before the request key is appended, so only the masked form
            // reaches the log.
            var logText = sb.ToString();
            sb.Append(string.Format("requestKey={0}", AltevikConfig.RequestKey));

            Logger.GetRoot().Info(logText + "requestKey=***");
            // For properties b=2 and a="x", the hashed text is "a=x&b=2&requestKey=" followed by
            // the configured key.
            var sign = GetMd5Hash(sb.ToString());
            return sign;
        }

        /// <summary>
        /// 获取Md5 Hash值
        /// </summary>
        public static string GetMd5Hash(string input)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

                StringBuilder sBuilder = new StringBuilder();

                for (int i = 0; i < data.Length; i++)
                {
                    // The "x2" format gives two lowercase hex digits per byte, so the 16-byte MD5
                    // digest becomes 32 characters.
                    sBuilder.Append(data[i].ToString("x2"));
                }

                return sBuilder.ToString();
            }
        }
    }

    /// <summary>
    /// 自定义比较器
    /// ASCII码排序
    /// </summary>
    public class CaseInsensitiveComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return string.Compare(x, y, StringComparison.Ordinal);
        }
    }
}
