/*
 * Produces the platform request signature in one static call.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.os.Custom.Valvotor
{
    /// <summary>
    /// 平台接口签名：数据按 charset 编码，用厂商私钥(XML 形式)做 SHA1withRSA 签名，结果为 Base64
    /// </summary>
    public class ValvotorUtil
    {
        public static string Sign(string data, string privateKey, string charset)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                // The key must be in .NET's RSA XML form; FromXmlString throws on any other form.
                // An unknown charset name makes Encoding.GetEncoding throw.
                rsa.FromXmlString(privateKey);
                byte[] sign = rsa.SignData(Encoding.GetEncoding(charset).GetBytes(data), new SHA1CryptoServiceProvider());
                return Convert.ToBase64String(sign);
            }
        }
    }
}
