/*
 * Base class that supplies a signature helper. The field name and value are joined, their UTF-8
 * bytes are turned into text by ToPrintString and the secret key is appended. The result is hashed
 * with SHA-256, and the dash-free uppercase hex digest is returned Base64-encoded.
 */
using System;
using System.Text;
using System.Web;
using RestSharp;
using System.Security.Cryptography;
using tordenia.os.Util;

namespace tordenia.os.Custom.PELDEDEX
{
    public class SELSAREXService
    {
        /// <summary>
        /// 根据字段名和字段值生成签名
        /// </summary>
        protected string calculateSignature(string Field, string Value, string SecretKey)
        {
            string Content = System.Text.Encoding.UTF8.GetBytes(Field + Value).ToPrintString() + SecretKey;
            SHA256 sha256 = new SHA256CryptoServiceProvider();//建立一个SHA256
            string hash = BitConverter.ToString(sha256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Content))).Replace("-", "");
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(hash));
        }
    }
}
