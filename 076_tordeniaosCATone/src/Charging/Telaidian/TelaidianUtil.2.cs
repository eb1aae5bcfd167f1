using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.os.CATone.Charging.Telaidian
{
    /// <summary>
    /// Helpers for talking to the charging operator: bearer-token POSTs, AES-style CBC encryption
    /// of the payload, HMAC-MD5 signatures and per-timestamp sequence numbers.
    /// </summary>
    public class TelaidianUtil
    {
        /// <summary>
        /// Maps a timestamp to the last sequence handed out for it. Entries are never removed, so
        /// it grows by one entry per distinct timestamp seen.
        /// </summary>
        private static Dictionary<string, string> _timeStamps = new Dictionary<string, string>(3);

        /// <summary>
        /// Post请求
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="token"></param>
        /// <param name="data"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string CreatePostHttpResponse(string posturl, string token, string data, int timeout = 10000)
        {
            WebHeaderCollection hcKeys = new WebHeaderCollection();
            hcKeys.Add("Authorization", string.Format("Bearer {0}", token));
            Logger.GetRoot().Debug(string.Format("url: {0}, data: {1}", posturl, data));

            // The token travels only in the Authorization header, never in the body. A null
            // response is logged and turned into a null return rather than an exception.
            HttpWebResponse response = HttpHelper.CreatePostHttpResponse(posturl, data, timeout, "application/json", null, null, hcKeys, null);
            if (response == null)
            {
                Logger.GetRoot().Error("无应答内容。");
                return null;
            }

            return HttpHelper.GetResponseString(response);
        }


        /// <summary>
        /// 数据解密。
        /// </summary>
        /// <param name="data">密文</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">偏移量</param>
        /// <returns></returns>
        public static string DecryptData(string data, string key, string iv)
        {
            // Key and IV are the UTF-8 bytes of the given strings, so their character length must
            // give a valid key size and exactly 16 bytes of IV for the 128-bit block.
            byte[] bKeys = Encoding.UTF8.GetBytes(key);
            byte[] bIvs = Encoding.UTF8.GetBytes(iv);

            // Throws FormatException on non-base64 input; this sits outside the try, so it reaches
            // the caller.
            byte[] bData = Convert.FromBase64String(data);//将密文由base64转成二进制

            string sResult = null;
            Rijndael myRijndael = Rijndael.Create();
            myRijndael.BlockSize = 128; //128个比特。
            myRijndael.Padding = PaddingMode.PKCS7;
            myRijndael.Mode = CipherMode.CBC;
            // Any failure inside, such as a wrong key or bad padding, is swallowed and the method
            // returns null.
            try
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    using (CryptoStream cStream = new CryptoStream(stream, myRijndael.CreateDecryptor(bKeys, bIvs), CryptoStreamMode.Write))
                    {
                        cStream.Write(bData, 0, bData.Length);
                        cStream.FlushFinalBlock();

                        // Read only after FlushFinalBlock, so the last block has had its PKCS7
                        // padding removed.
                        sResult = Encoding.UTF8.GetString(stream.ToArray());
                    }
                }
            }
            catch
            {
            }
            myRijndael.Clear();

            return sResult;
        }

        /// <summary>
        /// 数据加密。
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public static string EncryptData(string data, string key, string iv)
        {
            byte[] bKeys = Encoding.UTF8.GetBytes(key);
            byte[] bIvs = Encoding.UTF8.GetBytes(iv);
            byte[] bData = Encoding.UTF8.GetBytes(data);

            string sResult = null;
            // No block size, padding or mode is set here; the Rijndael defaults apply, and output
            // only matches DecryptData while those defaults are a 128-bit block, PKCS7 and CBC.
            Rijndael myRijndael = Rijndael.Create();

            try
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    using (CryptoStream cStream = new CryptoStream(stream, myRijndael.CreateEncryptor(bKeys, bIvs), CryptoStreamMode.Write))
                    {
                        cStream.Write(bData, 0, bData.Length);
                        // The final block must be flushed before reading the stream, or the padded
                        // last block is missing from the output.
                        cStream.FlushFinalBlock();

                        sResult = Convert.ToBase64String(stream.ToArray());
                    }
                }
            }
            catch
            {
            }

            myRijndael.Clear();

            return sResult;
        }


        /// <summary>
        /// 签名（字符串表达式Hash生成，或者返回）。
        /// </summary>
        /// <param name="signMsg">数据</param>
        /// <param name="key">密钥</param>
        /// <returns></returns>
        public static string Sign(string signMsg, string key)
        {
            // HMAC-MD5 gives 16 bytes, so the result is always 32 hex characters.
            StringBuilder sbMD5 = new StringBuilder(32);
            using (HMACMD5 hmacmd5 = new HMACMD5())
            {
                hmacmd5.Key = Encoding.GetEncoding("utf-8").GetBytes(key);
                byte[] arrOut = hmacmd5.ComputeHash(Encoding.GetEncoding("utf-8").GetBytes(signMsg));
                for (int i = 0; i < arrOut.Length; i++)
                {
                    // "x" drops a leading zero, so each byte is padded to two digits, e.g. 0x0A
                    // becomes "0a". The string is upper-cased at the end.
                    sbMD5.Append(arrOut[i].ToString("x").PadLeft(2, '0'));
                }
            }

            return sbMD5.ToString().ToUpper();
        }

        /// <summary>
        /// 签名（特来电请求报文签名生成，或者返回）。
        /// </summary>
        /// <param name="data">请求数据格式（OperatorID + Data +TimeStamp + Seq）MD5密钥认证标志。</param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Sign(TelaidianResquest data, string key)
        {
            // The field order OperatorID, Data, TimeStamp, Seq is part of the signature; changing
            // it changes every signature.
            string sMsg = data.OperatorID + data.Data + data.TimeStamp + data.Seq;

            return Sign(sMsg, key);
        }

        /// <summary>
        /// 签名（特来电应答报文签名生成，或者返回）。
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Sign(TelaidianResponse data, string key)
        {
            // Responses are signed over ErrCode, ErrMsg and Data in that order. Null fields count
            // as empty strings.
            string sMsg = string.Concat(data.ErrCode, data.ErrMsg, data.Data);

            return Sign(sMsg, key);
        }


        /// <summary>
        /// 签名验证（对比签名和加密后的签名是否相等）。
        /// </summary>
        /// <param name="data">请求数据格式（OperatorID + Data +TimeStamp + Seq）MD5密钥认证标志。</param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool ValidateSign(TelaidianResquest data, string key)
        {
            string sMsg = data.OperatorID + data.Data + data.TimeStamp + data.Seq;

            // An exact, case-sensitive string compare, so Sig must be upper-case hex.
            return Sign(sMsg, key) == data.Sig;
        }

        /// <summary>
        /// 获取特来电请求的号段。在一个同一时间戳内递增。可同时处理多个时间戳的数据。
        /// </summary>
        /// <param name="timeStamp">Unix时间戳,精确到毫秒。</param>
        /// <returns></returns>
        public static string GetSeq(string timeStamp)
        {
            lock (_timeStamps)
            {
                string seq = "0001";

                // The first call for a timestamp gets "0001"; later calls get the stored value
                // plus one, e.g. "0007" then "0008". Past 9999 the result has five digits.
                if (_timeStamps.ContainsKey(timeStamp))
                {
                    int iseq = Convert.ToInt32(_timeStamps[timeStamp]) + 1;
                    seq = iseq.ToString().PadLeft(4, '0');
                }
                _timeStamps[timeStamp] = seq;

                return seq;
            }
        }
    }
}
