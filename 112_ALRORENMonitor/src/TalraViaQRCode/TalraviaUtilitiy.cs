/*
 * Reads the QR-code door-opening settings from appSettings and decodes the QR payloads carried in
 * X2281ResPackage replies. ParseOpenCode is the main path: URL payloads pass through unchanged,
 * while other payloads go through DecryptString with the configured secret key and are split into
 * four fields. Encryption and decryption share one Triple DES setup in ECB mode with PKCS7
 * padding, and splitStringLen cuts or pads the key text to 24 characters. Every property re-reads
 * its setting on each access, so nothing is cached.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace ALROREN.Monitor.TalraViaQRCode
{
    public class TalraviaUtilitiy
    { 
        public static string TalraviaSecretKey
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["TalraviaSecretKey"]; }
        } 
        /// <summary>
        /// Returns the configured app id, or a fixed default when the setting is missing or empty.
        /// </summary>
        public static string TalraviaAppID
        {
            get {
                var appid= System.Configuration.ConfigurationManager.AppSettings["TalraviaAppID"];
                return string.IsNullOrEmpty(appid)?"YOUR_APP_ID":appid; }
        }

        /// <summary>
        /// 是否启用宝龙扫码开门
        /// </summary>
        public static int EnableTalraVia
        {
            // A missing setting gives null, which Convert.ToInt32 turns into 0; non-numeric text
            // throws FormatException here.
            get { return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["EnableTalraVia"]); }
        }

        /// <summary>
        /// 宝龙服务地址
        /// </summary>
        public static string TalraViaServerURL
        {
            get {
                var url= System.Configuration.ConfigurationManager.AppSettings["TalraViaServerURL"];
                // Falls back to a built-in endpoint when the setting is missing or empty.
                return string.IsNullOrEmpty(url)? "https://qrcode-server.example/api/interface.aspx":url; }
        }

        public static string EncryptString(string encryptValue, string key)
        {
            string val = "加密出错!";

            // Uses the same algorithm, mode, padding and key derivation as DecryptString, so the
            // output of one round-trips through the other.
            SymmetricAlgorithm des = SymmetricAlgorithm.Create("TripleDES");
            des.Mode = System.Security.Cryptography.CipherMode.ECB;
            // The key text is forced to 24 characters; for ASCII text that gives the 24 bytes
            // Triple DES needs, e.g. "abc" becomes "abc" followed by 21 '0' characters.
            des.Key = Encoding.UTF8.GetBytes(splitStringLen(key, 24, '0'));
            des.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            ICryptoTransform desEncrypt = des.CreateEncryptor();
            byte[] inputBlocks = Encoding.UTF8.GetBytes(encryptValue);
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, desEncrypt, CryptoStreamMode.Write);
            try
            {
                cStream.Write(inputBlocks, 0, inputBlocks.Length);
                // FlushFinalBlock writes the last PKCS7-padded block; without it the tail of the
                // input would be missing from mStream.
                cStream.FlushFinalBlock();
                val = Convert.ToBase64String(mStream.ToArray()); 
            }
            catch (Exception ex)
            {
                val = ex.ToString();
            }
            finally
            {
                cStream.Close();
                cStream.Dispose();
                mStream.Close();
                mStream.Dispose();
                des.Clear();
                desEncrypt.Dispose();
            }
            val = Convert.ToBase64String(mStream.ToArray());
            return val;
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="decryptString"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DecryptString(string decryptString, string key)
        {
            string val = "解密字符失败!";

            SymmetricAlgorithm des = SymmetricAlgorithm.Create("TripleDES");
            des.Mode = System.Security.Cryptography.CipherMode.ECB;
            des.Key = Encoding.UTF8.GetBytes(splitStringLen(key, 24, '0'));
            des.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            ICryptoTransform desDecrypt = des.CreateDecryptor();
            // Base64 parsing runs before the try, so malformed input throws FormatException to the
            // caller instead of being turned into text.
            byte[] inputBlocks = Convert.FromBase64String(decryptString); 
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, desDecrypt, CryptoStreamMode.Write);
            try
            {
                cStream.Write(inputBlocks, 0, inputBlocks.Length);
                cStream.FlushFinalBlock();
                val = Encoding.UTF8.GetString(mStream.ToArray()); 
            }
            catch (Exception ex)
            {
                // Decryption errors come back as the exception text in place of plaintext rather
                // than being thrown.
                val = ex.ToString(); 
            }
            finally
            {
                mStream.Close();
                cStream.Close();
                mStream.Dispose();
                cStream.Dispose();
                desDecrypt.Dispose();
                des.Clear();

            }
            return val;
        }


        /// <summary>
        /// 如果长度超出了就截取，如果长度不足补字符
        /// </summary>
        /// <param name="s">字符串</param>
        /// <param name="len">长度</param>
        /// <param name="b">补足的字符</param>
        /// <returns>预定长度字符串</returns>
        public static string splitStringLen(string s, int len, char b)
        {
            // Example with len 5 and pad '0': "abcdefg" becomes "abcde" and "ab" becomes "ab000";
            // null or empty input returns an unpadded empty string.
            if (string.IsNullOrEmpty(s)) return "";
            if (s.Length >= len) return s.Substring(0, len);
            return s.PadRight(len, b);
        }

        public static TalraviaOpenCode ParseOpenCode(X2281ResPackage package)
        {
            TalraviaOpenCode openCode = new TalraviaOpenCode();
            var content = package.QRCodeData; 
            // The check ignores case under the current culture, so a payload starting with HTTP
            // also counts as a URL and is kept without decryption.
            openCode.IsUrl = content.StartsWith("http", StringComparison.CurrentCultureIgnoreCase);
            if (openCode.IsUrl)
            { 
                openCode.SsmUrl = content;   
            }
            else
            {
                //解密
                string code = TalraviaUtilitiy.DecryptString(content, TalraviaUtilitiy.TalraviaSecretKey);
                // Decrypted text is split on '$'; e.g. "a$b$c$d" gives openId a, sbbh b, time c
                // and type d, and any fields after the fourth are ignored.
                string[] arr = code.Split('$');
                if (arr.Length >= 4)
                {
                    openCode.openId = arr[0];
                    openCode.sbbh = arr[1];
                    openCode.time = arr[2];
                    openCode.type = arr[3];
                }
                else
                {
                    // With fewer than four fields the result is null, so callers must check for
                    // null on the encrypted path; the URL path always returns an object.
                    openCode = null;
                }
            }
            return openCode;
        }


    }
}
