/*
 * Supplies two independent SHA-256 hex encoders: one uses .NET's SHA256, the other calls Java's
 * MessageDigest through IKVM. For the same text both hash the UTF-8 bytes and produce lowercase
 * hex. The controller and detail lookups resolve CarService from ObjectFactory on every call and
 * pass its result straight through. GetBasePic reads a whole image file and returns it as Base64.
 */
using System;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using System.Text;
using RestSharp;
using tordenia.os.Util;
using Newtonsoft.Json;
using tordenia.os.Park.Car;
using tordenia.os.Park.Order;
using System.IO;
using ikvm.extensions;


namespace tordenia.os.Custom.Teltara
{
    /// <summary>
    /// Static helpers for the Teltara integration: SHA-256 hex digests, controller lookups through
    /// CarService and image files as Base64.
    /// </summary>
    public class TeltaraUtil
    {
        /// <summary>
        /// sha256加密
        /// </summary>
        /// <param name="signData"></param>
        /// <returns></returns>
        public static string EncryptSha256(string signData)
        {
            // Any failure, such as a null input, is rethrown as a plain Exception that carries
            // only the original message, so the inner stack trace is lost.
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(signData);

                byte[] hashValue = SHA256.Create().ComputeHash(bytes);

                StringBuilder stringBuilder = new StringBuilder();
                // "x2" writes two lowercase hex digits per byte, so byte 0x0A becomes "0a" and the
                // 32-byte hash becomes 64 characters.
                foreach (byte num in hashValue)
                    stringBuilder.Append(num.ToString("x2"));
                return stringBuilder.ToString();
            }
            catch (Exception e)
            {
                throw new Exception("Sha256加密失败:" + e.Message);
            }
        }

        public static string GetInControllerNo(string carNumber)
        {
            // Nothing is cached; each call asks ObjectFactory for the service again.
            CarService carService = ObjectFactory.GetService<CarService>();
            string controlerNo = carService.GetInControllerNo(carNumber);
            return controlerNo;
        }
        public static CarOutDetailModel GetCarInDetailModel(string carNumber)
        {
            CarService carService = ObjectFactory.GetService<CarService>();
            // Returns whatever CarService finds for this plate, including null if the service
            // returns null.
            CarOutDetailModel carOutDetailModel = carService.GetCarOutDetailByLicensePlate(carNumber);
            return carOutDetailModel;
        }

        public static string GetOutControllerNo(string carNumber, string type)
        {
            CarService carService = ObjectFactory.GetService<CarService>();
            string controlerNo = carService.GetOutControllerNo(carNumber, type);
            return controlerNo;
        }

        /// <summary>
        /// 获取文件Base64
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static string GetBasePic(string file)
        {
            // Both checks run before any read, so a blank path or a missing file throws a plain
            // Exception with a message instead of an IO exception.
            if (string.IsNullOrWhiteSpace(file))
            {
                throw new Exception("图片路径为空");
            }
            FileInfo fi = new FileInfo(file);
            if (!fi.Exists)
            {
                throw new Exception("图片文件不存在");
            }
            // The whole file is held in memory, and Base64 grows it by about a third: every 3
            // bytes become 4 characters.
            byte[] bt = File.ReadAllBytes(file);
            return Convert.ToBase64String(bt);
        }

        /// <summary>
        /// 将byte序列转换为16进制字符串
        /// </summary>
        /// <param name="data">序列</param>
        /// <param name="toLowerCase">是否转换为小写</param>
        /// <returns>16进制字符串</returns>
        public static string ByteArrayToHexString(byte[] data, bool toLowerCase = true)
        {
            // BitConverter gives "0A-FF"; removing the dashes gives "0AFF", which is lowered to
            // "0aff" by default.
            var hex = BitConverter.ToString(data).Replace("-", string.Empty);
            return toLowerCase ? hex.ToLower() : hex.ToUpper();
        }

        /// <summary>计算字符串的Sha256
        /// <para>默认为UTF-8编码</para>
        /// </summary>
        /// <param name="data"><paramref name="data"/></param>
        /// <returns>16进制值</returns>
        public static string Sha256Hex(string data)
        {
            java.security.MessageDigest digest = null;
            string hash = "";
            try
            {
                digest = java.security.MessageDigest.getInstance("SHA-256");
                // getBytes("UTF-8") is the IKVM string extension, which gives the same bytes that
                // EncryptSha256 hashes.
                digest.update(data.getBytes("UTF-8"));
                hash = Byte2Hex(digest.digest());
            }
            catch (java.security.NoSuchAlgorithmException ex)
            {
                // Both caught exceptions only print a trace, and hash then stays "", so callers
                // receive an empty string instead of an exception.
                ex.printStackTrace();
            }
            catch (java.io.UnsupportedEncodingException ex)
            {
                ex.printStackTrace();
            }
            return hash;
        }

        /// <summary>将byte[]转为各种进制的字符串
        /// </summary>
        /// <param name="bytes">byte[] 对象 </param>
        /// <return> 进制字符串 </return>
        private static string Byte2Hex(byte[] bytes)
        {
            java.lang.StringBuffer buf = new java.lang.StringBuffer();
            string tempStr = null;
            for (int i = 0; i < bytes.Length; i++)
            {
                // Integer.toHexString drops leading zeros: 0x0A gives "a", which the check below
                // pads to "0a" so that every byte takes exactly two characters.
                tempStr = java.lang.Integer.toHexString(bytes[i] & 0XFF);
                if (tempStr.length() == 1)
                {
                    buf.append("0");
                }
                buf.append(tempStr);
            }
            return buf.toString();
        }
    }
}
