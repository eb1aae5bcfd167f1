using System.Collections;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.UmsService
{
    /// <summary>
    /// 系统交易结果码: what the acquirers' reply codes (XxxResCode.ToSystemCode) map to
    /// </summary>
    public class UmsResCode
    {
        public const int SUCCESS = 0;
        public const int Doing = 1;
        public const int DuplicateSubmition = 2;
        public const int ERROR = 999;
    }

    /// <summary>
    /// 交易结果码 (成功/失败)
    /// </summary>
    public class ResCode
    {
        public const int SUCCESS = UmsResCode.SUCCESS;
        public const int ERROR = UmsResCode.ERROR;
    }

    /// <summary>
    /// 全局结果码
    /// </summary>
    public class CommonService
    {
        public const int GLOBAL_RESULT_OK = UmsResCode.SUCCESS;
        public const int GLOBAL_RESULT_REPEAT_TRADE = UmsResCode.DuplicateSubmition;
        public const int GLOBAL_RESULT_UNKNOW_ERROR = UmsResCode.ERROR;
    }

    /// <summary>
    /// tordenia.os.Util.SecurityUtil with the two digests the adapters also call
    /// </summary>
    internal class SecurityUtil : tordenia.os.Util.SecurityUtil
    {
        /// <summary>
        /// MD5 of the text in the given encoding, as lower-case hex
        /// </summary>
        public static string MD5EncryptToString(string text, Encoding encoding)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(encoding.GetBytes(text));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// SHA-256 of the table's key=value pairs, keys in ordinal order, joined by '&amp;'
        /// </summary>
        public static string GetSha2(Hashtable keyValues, Encoding encoding, bool useBitConverter)
        {
            var keys = keyValues.Keys.Cast<object>().Select(k => k.ToString()).OrderBy(k => k, System.StringComparer.Ordinal);
            string query = string.Join("&", keys.Select(k => k + "=" + keyValues[k]));
            return GetSha2(query, encoding, useBitConverter);
        }
    }
}
