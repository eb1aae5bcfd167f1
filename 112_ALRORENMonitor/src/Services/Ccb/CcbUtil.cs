/*
 * Helpers for a QR-code entry check: a configurable service URL, a lowercase MD5 hex digest, and a
 * checksum test on scanned QR text built on a 31-multiplier string hash.
 */
using ALROREN.AM.Unity;
using System;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ALROREN.Monitor.Services.Ccb
{
    public class CcbUtil
    {
        /// <summary>
        /// Read from app settings on every access; a missing or empty value falls back to a
        /// built-in address.
        /// </summary>
        public static string Url
        {
            get
            {
                var url = ConfigurationManager.AppSettings["TorbeVio.SecretKey"];
                return string.IsNullOrEmpty(url)
                    ? "http://203.0.113.10:8090/CCBIS/B2CMainPlat_00_SLHZ"
                    : url;
            }
        }

        /// <summary>
        /// BitConverter gives dash-separated uppercase hex pairs, which are joined and lowercased
        /// into 32 characters.
        /// </summary>
        public static string MD5Encrypt32(string text)
        {
            var pwd = ""; //初始化密文
            var md5 = new MD5CryptoServiceProvider(); //实例化一个md5对像
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            var bytes = Encoding.UTF8.GetBytes(text);
            bytes = md5.ComputeHash(bytes);
            md5.Clear();
            pwd = BitConverter.ToString(bytes);
            pwd = pwd.Replace("-", "");
            return pwd.ToLower();
        }

        public static bool ParseOpenCode(string qrcodeData)
        {
            if (string.IsNullOrEmpty(qrcodeData))
                return false;
            // The text must start with CT, so an IndexOf result of -1 or any later position
            // rejects it.
            var index = qrcodeData.IndexOf("CT", StringComparison.Ordinal);
            if (index != 0)
            {
                Logger.Error("非建行二维码，不允许通行");
                return false;
            }
                

            try
            {
                // Characters 6 to 17 are hashed, the decimal text of that hash is hashed again,
                // and its last digit must equal character 18. Text shorter than 19 characters
                // throws in Substring and returns false through the catch.
                var dateStr = qrcodeData.Substring(6, 12);
                var hash = Hash(dateStr.ToArray(), 0);
                var str = Convert.ToString(Hash(Convert.ToString(hash).ToArray(), 0));
                str = str.Substring(str.Length - 1,1);
                if (str != qrcodeData.Substring(18,1))
                {
                    Logger.Error("hashcode校验不通过，二维码数据：" + qrcodeData);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("解析XuHui二维码时出现错误：", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Folds the characters as h = 31*h + c from 0; for example, "12" gives 49, then 31*49+50 =
        /// 1569. Overflow wraps, so results can be negative, and a non-zero seed or an empty array
        /// returns the seed unchanged.
        /// </summary>
        public static int Hash(char[] value, int hash)
        {
            var h = hash;
            if (h != 0 || value.Length <= 0)
                return h;
            for (var i = 0; i < value.Length; i++)
            {
                h = 31 * h + value[i];
            }
            hash = h;
            return h;
        }
    }
}
