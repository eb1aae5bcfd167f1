using System;
using System.Collections;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.WXServices
{
    /// <summary>
    /// SHA1 签名: "k=v" pairs with non-empty values, keys in ordinal order, joined by '&amp;', SHA1 as lower-case hex
    /// </summary>
    public class Sha1Util
    {
        public static string GetSha1PaySign(Hashtable parameters)
        {
            var keys = parameters.Keys.Cast<object>().Select(k => k.ToString()).OrderBy(k => k, StringComparer.Ordinal);
            string query = string.Join("&", keys.Where(k => parameters[k] != null && parameters[k].ToString() != "")
                .Select(k => k + "=" + parameters[k]));
            using (SHA1 sha = SHA1.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(query)).Select(b => b.ToString("x2")));
            }
        }
    }

    /// <summary>
    /// 字符串截取: at most length characters (null stays null)
    /// </summary>
    internal class StringUtil
    {
        public static string SubString(string text, int length)
        {
            if (text == null || text.Length <= length) return text;
            return text.Substring(0, length);
        }
    }
}
