/*
 * Produces a Base64 HMAC-SHA1 signature. The UTF-8 bytes of seed form the key and the UTF-8 bytes
 * of data are hashed, giving 20 bytes and so a 28-character string.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ALROREN.Center.Comm.Packets
{

    public class Sha1Encryption
    {
        /// <summary>
        /// 将消息体和密钥进行加密
        /// </summary>
        /// <param name="data">消息体</param>
        /// <param name="seed">密钥</param>
        /// <returns>签名字符串</returns>
        public string Encode(string data, string seed)
        {
            var keyBytes = Encoding.UTF8.GetBytes(seed);
            var sha1 = new HMACSHA1(keyBytes);

            var dataBytes = Encoding.UTF8.GetBytes(data);
            var hashBytes = sha1.ComputeHash(dataBytes);
            var signature = Convert.ToBase64String(hashBytes);

            return signature;

        }
    }
}
