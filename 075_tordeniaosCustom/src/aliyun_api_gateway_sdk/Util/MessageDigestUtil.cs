using System;
using System.Security.Cryptography;

namespace tordenia.os.Custom.aliyun_api_gateway_sdk.Util
{
    /// <summary>
    /// Digest helper of the API-gateway client (the class was missing; written from its callers): Content-MD5 values.
    /// </summary>
    public class MessageDigestUtil
    {
        /// <summary>
        /// Base64 of the MD5 of the bytes, as the Content-MD5 header carries it.
        /// </summary>
        public static string Base64AndMD5(byte[] bytes)
        {
            using (MD5 md5 = MD5.Create())
                return Convert.ToBase64String(md5.ComputeHash(bytes ?? new byte[0]));
        }
    }
}
