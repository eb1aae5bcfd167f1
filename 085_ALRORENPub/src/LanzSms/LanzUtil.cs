/*
 * Gives SMS code a SHA-1 helper that turns text into a 40-character uppercase hex digest, and two
 * string result constants. Sha1 forwards to SHA1 with UTF-8 encoding.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace ALROREN.Pub.LanzSms
{
    /// <summary>
    /// Lanz短信工具类
    /// </summary>
    public class LanzUtil
    {
        public const String Fail = "0x04533007";
        public const String Success = "0";


        /// <summary>
        /// SHA1加密
        /// </summary>
        /// <param name="content">待加密的字符串</param>
        /// <returns>返回长度为40的十六进制字符串</returns>
        public static string Sha1(string content)
        {
            // The same text hashes differently under another encoding whenever it contains
            // non-ASCII characters.
            return SHA1(content, Encoding.UTF8);
        }

        /// <summary>
        /// SHA1加密
        /// </summary>
        /// <param name="content">待加密的字符串</param>
        /// <param name="encode">字符串编码格式</param>
        /// <returns>返回长度为40的十六进制字符串</returns>
        public static string SHA1(string content, System.Text.Encoding encode)
        {
            try
            {
                System.Security.Cryptography.SHA1 sha1 = new SHA1CryptoServiceProvider();
                byte[] bytes_in = encode.GetBytes(content);
                byte[] bytes_out = sha1.ComputeHash(bytes_in);
                sha1.Dispose();
                // BitConverter gives uppercase pairs joined by dashes: 20 bytes become 59
                // characters, and removing the 19 dashes leaves 40.
                string result = BitConverter.ToString(bytes_out);
                result = result.Replace("-", "");
                return result;
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception whose message is prefixed. The original
                // exception is not attached as InnerException, so its type and stack trace are
                // lost.
                throw new Exception("SHA1加密出错：" + ex.Message);
            }

        }
    }
}
