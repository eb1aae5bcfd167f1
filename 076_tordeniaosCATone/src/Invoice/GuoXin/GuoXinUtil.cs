/*
 * Helpers for the GuoXin invoice service. They read the configured service URL, produce lowercase
 * hex MD5 and SHA-256 digests of UTF-8 text and encrypt or decrypt with AES using a
 * caller-supplied key. They also build a time-based request number and copy a query reply into an
 * EInvoiceModel. Encrypt and Decrypt use the same key handling, mode and padding, so text
 * encrypted by one is restored by the other with the same key. GetQueryModel parses the JSON reply
 * with Newtonsoft.Json and throws CAException when the reply carries no data.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Park.Invoice;
using Newtonsoft.Json;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    public class GuoXinUtil
    {
        /// <summary>
        /// 获取或设置国信服务平台的URL
        /// </summary>
        public static string ServiceUrl
        {
            get
            {
                // An unset or empty setting yields an empty string, not null.
                if (!String.IsNullOrEmpty(Config.Get("guoxin.server.url")))
                {
                    return Config.Get("guoxin.server.url");
                }
                return "";
            }
        }

        #region 加密/解密
        /// <summary>
        /// 获取MD5
        /// </summary>
        /// <param name="myString"></param>
        /// <returns></returns>
        public static string GetMD5(string myString)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] fromData = System.Text.Encoding.UTF8.GetBytes(myString);
            byte[] targetData = md5.ComputeHash(fromData);
            // Each byte adds two lowercase hex digits, so the 16-byte MD5 digest becomes a
            // 32-character string; bytes 0x0A and 0xFF give "0a" and "ff".
            string byte2String = null;

            for (int i = 0; i < targetData.Length; i++)
            {
                byte2String += targetData[i].ToString("x2");
            }
            return byte2String;
        }

        /// <summary>
        /// 获取SHA-256
        /// </summary>
        /// <param name="myString">字符串</param>
        /// <returns>SHA-256</returns>
        public static string GetSHA256(string myString)
        {            
            SHA256 sha = new SHA256CryptoServiceProvider();
            byte[] fromData = System.Text.Encoding.UTF8.GetBytes(myString);
            byte[] targetData = sha.ComputeHash(fromData);
            // Same hex formatting; the 32-byte SHA-256 digest becomes 64 characters.
            string byte2String = null;

            for (int i = 0; i < targetData.Length; i++)
            {
                byte2String += targetData[i].ToString("x2");
            }
            return byte2String;
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="toEncrypt">要加密的字符串</param>
        /// <param name="key">加密秘钥</param>
        /// <returns>加密后的字符串</returns>
        public static string Encrypt(string toEncrypt, string key)
        {
            // The key's UTF-8 bytes are used as they are, so they must total 16, 24 or 32 bytes,
            // or setting Key throws; a 16-character ASCII key gives AES-128.
            byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(toEncrypt);

            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            // ECB mode takes no IV, so Decrypt needs only the key. PKCS7 pads to the 16-byte
            // block, so 5 bytes of text become one block, which is 24 Base64 characters.
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rDel.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="toDecrypt">要解密的字符串</param>
        /// <param name="key">加密秘钥</param>
        /// <returns>解密后的字符串</returns>
        public static string Decrypt(string toDecrypt, string key)
        {
            byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(key);
            // The input must be Base64 as produced by Encrypt; bad Base64 throws FormatException,
            // and a wrong key usually fails the PKCS7 padding check and throws
            // CryptographicException.
            byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rDel.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            return System.Text.Encoding.UTF8.GetString(resultArray);
        }
        #endregion

        #region 生成访问凭证
        /// <summary>
        /// 获取发票号码
        /// </summary>
        /// <returns>发票请求号码</returns>
        public static string GetInvoiceReqNo()
        {
            // "GX" followed by a 17-digit local timestamp down to the millisecond, 19 characters
            // in all; two calls in the same millisecond return the same string.
            string num = string.Format("GX{0}", DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            return num;
        }
        #endregion // 生成访问凭证

        /// <summary>
        /// 查询发票
        /// </summary>
        /// <param name="emModel">电子发票对象</param>
        /// <param name="responseContentStr">响应结果</param>
        /// <returns>电子发票对象</returns>
        public static EInvoiceModel GetQueryModel(EInvoiceModel emModel, string responseContentStr)
        {
            GuoXinResponseContentWrapper<GuoXinQueryResponseInfo> typeResult = 
                JsonConvert.DeserializeObject<GuoXinResponseContentWrapper<GuoXinQueryResponseInfo>>(responseContentStr);
            if (typeResult == null || typeResult.DATA == null)
            {
                // A reply without data (an error or pending code) is reported with its code.
                throw new CAException(string.Format("查询失败[{0}]{1}", typeResult != null ? typeResult.CODE : "", typeResult != null ? typeResult.MESSAGE : ""));
            }
            // The model passed in is filled in place and returned, so the caller's own object
            // receives the invoice code, number, PDF link and GuoXin request serial.
            emModel.EInvoiceCode = typeResult.DATA.FP_DM;//发票代码
            emModel.EInvoiceNumber = typeResult.DATA.FP_HM;//发票号码
            emModel.URL = typeResult.DATA.PDF_URL; //电子发票PDF文件
            emModel.OtherEInvoiceID = typeResult.DATA.FPQQLSH; //【发票请求流水号】(国信发票流水)
            return emModel;
        }
    }
}
