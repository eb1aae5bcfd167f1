/*
 * Signs text with HMAC-SHA1, keyed by the UTF-8 bytes of seed over the UTF-8 bytes of data. The
 * 20-byte digest is returned as a 28-character Base64 string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace NORLALIX.Business.SDK.CaCenter
{
    /// <summary>
    /// Sha1加密签名处理
    /// </summary>
    public class Sha1Encryption
    {
        /// <summary>
        /// 使用Sha1进行数据计算
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="seed">种子</param>
        /// <returns>字符串</returns>
        public string Encode(string data, string seed)
        {
            var seeds = System.Text.Encoding.UTF8.GetBytes(seed);
            var hmacsha1 = new HMACSHA1(seeds);

            var datas = System.Text.Encoding.UTF8.GetBytes(data);
            var rets = hmacsha1.ComputeHash(datas);

            return Convert.ToBase64String(rets);
        }
    }
}
