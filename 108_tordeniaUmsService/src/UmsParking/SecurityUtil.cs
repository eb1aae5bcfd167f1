/*
 * Computes the message MAC for the parking interface. Data and key are taken as UTF-8 bytes, run
 * through HMAC with MD5 and Base64-encoded; EncodeMac then also URL-encodes the result. The HMAC
 * is built by hand over a 64-byte block, using the private Md5 helper for both the inner and outer
 * hash. EncodeMacNoUrlConvert returns the raw Base64 form for callers that compare against
 * unencoded signatures.
 */
using System;
using System.Text;
using sun.misc;
using System.Security.Cryptography;
using tordenia.Util;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    ///  银联签名工具
    /// </summary>
    public class SecurityUtil
    {
        public static string EncodeMac(string data, string key)
        {
            // Order matters: URL encoding is applied to the finished Base64 text, so each '=' of
            // padding becomes %3D.
            string rxstr = EncodeMacNoUrlConvert(data, key);
            rxstr = DealForUrl(rxstr);
            return rxstr;
        }
        public static string EncodeMacNoUrlConvert(string data, string key)
        {
            // A null data or key fails with a plain Exception. Empty strings are accepted and
            // signed.
            if (data == null || key == null)
            {
                throw new Exception("reqxml == null || key == null");
            }
            //把字符串转换成Byte数组
            byte[] inputb = GetHmacMd5Bytes(System.Text.Encoding.UTF8.GetBytes(key), System.Text.Encoding.UTF8.GetBytes(data));

            //BASE64 编码
            string signature = new BASE64Encoder().encode(inputb);
            
            // An MD5 digest is 16 bytes, which Base64 always renders as 24 characters ending in
            // "==".
            return signature;
        }
        #region Md5

        private static byte[] Md5(byte[] str)
        {
            MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();
            return md5CSP.ComputeHash(str);
        }

        /// <summary>
        /// HMAC with a 64-byte block: result = MD5((K xor 0x5c repeated) followed by MD5((K xor
        /// 0x36 repeated) followed by data)). The output is 16 bytes.
        /// </summary>
        private static byte[] GetHmacMd5Bytes(byte[] key, byte[] data)
        {
            int len = 64;

            byte[] ipad = new byte[len];
            byte[] opad = new byte[len];

            int i;
            for (i = 0; i < 64; i++)
            {
                ipad[i] = 0x36;
                opad[i] = 0x5c;
            }

            byte[] actual_key = key; /* Actual key.  */
            byte[] key_with = new byte[len]; /* key with zeroes or hashed.  */
            // A key over 64 bytes is first replaced by its 16-byte MD5. A shorter key is copied
            // as-is and the rest of the block stays zero; for example, a 10-byte key leaves bytes
            // 10 to 63 at zero.
            if (key.Length > len)
            {
                actual_key = Md5(key);
            }
            for (i = 0; i < actual_key.Length; i++)
            {
                key_with[i] = actual_key[i];
            }

            if (actual_key.Length < len)
            {
                for (i = actual_key.Length; i < key_with.Length; i++)
                    key_with[i] = 0;
            }

            byte[] k_ipad = new byte[len];
            for (int j = 0; j < len; j++)
            {
                k_ipad[j] = (byte)(key_with[j] ^ ipad[j]);
            }

            //在待验证数据前拼接（key_ipad 与K 做异或运算）
            byte[] k_ipad_all = new byte[k_ipad.Length + data.Length];

            for (int j = 0; j < k_ipad.Length; j++)
            {
                k_ipad_all[j] = k_ipad[j];
            }
            for (int j = 0; j < data.Length; j++)
            {
                // Data is placed right after the 64 padded key bytes, so the buffer is 64 +
                // data.Length long.
                k_ipad_all[j + key_with.Length] = data[j];
            }

            byte[] inner_output = Md5(k_ipad_all);

            byte[] k_opad = new byte[len];
            for (int k = 0; k < len; k++)
            {
                k_opad[k] = (byte)(key_with[k] ^ opad[k]);
            }

            byte[] k_opad_all = new byte[k_opad.Length + inner_output.Length];
            for (int k = 0; k < k_opad.Length; k++)
            {
                k_opad_all[k] = k_opad[k];
            }
            for (int k = 0; k < inner_output.Length; k++)
            {
                // The 16-byte inner digest follows the 64 outer-pad bytes, giving an 80-byte
                // buffer for the final MD5.
                k_opad_all[k + key_with.Length] = inner_output[k];
            }

            byte[] outter_output = Md5(k_opad_all);

            return outter_output;
        }

        #endregion

        /// <summary>
        /// 转化操作
        /// </summary>
        /// <param name="reqhash"></param>
        /// <returns></returns>
        private static string DealForUrl(string reqhash)
        {
            //转换
            string toUrl = HttpHelper.UrlEncode(reqhash);

            // Only a lowercase "%3d" escape is rewritten to "%3D"; any other escape keeps the case
            // HttpHelper produced.
            return toUrl.Replace("%3d", "%3D");
        }
    }


}
