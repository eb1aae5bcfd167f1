/*
 * AES-style symmetric encryption and message signing for the Telaidian charging exchange. Key and
 * IV strings are turned into bytes with UTF-8, and ciphertext travels as Base64. Errors inside the
 * crypto stream are caught, and the method then returns null. Each Sign overload concatenates
 * fields in a fixed order and passes the text to the string overload of Sign.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.os.CATone.Charging.Telaidian
{
    public partial class TelaidianUtil
    {


        /// <summary>
        /// 数据解密。
        /// </summary>
        /// <param name="data">密文</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">偏移量</param>
        /// <returns></returns>
        public static string DecryptData(string data, string key, string iv)
        {
            // The UTF-8 byte length of key must be a valid Rijndael key size, and iv must match
            // the 128-bit block, so 16 bytes. Otherwise creating the decryptor throws inside the
            // try and the method returns null.
            byte[] bKeys = Encoding.UTF8.GetBytes(key);
            byte[] bIvs = Encoding.UTF8.GetBytes(iv);

            // This conversion is outside the try, so input that is not Base64 throws a
            // FormatException to the caller.
            byte[] bData = Convert.FromBase64String(data);//将密文由base64转成二进制

            string sResult = null;
            Rijndael myRijndael = Rijndael.Create();
            myRijndael.BlockSize = 128; //128个比特。
            myRijndael.Padding = PaddingMode.PKCS7;
            myRijndael.Mode = CipherMode.CBC;
            try
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    using (CryptoStream cStream = new CryptoStream(stream, myRijndael.CreateDecryptor(bKeys, bIvs), CryptoStreamMode.Write))
                    {
                        cStream.Write(bData, 0, bData.Length);
                        // Writes the final block and removes the PKCS7 padding before the buffer
                        // is read. Wrong padding makes this throw, and the result is then null.
                        cStream.FlushFinalBlock();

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
            // Block size, mode and padding are left at the Rijndael defaults.
            Rijndael myRijndael = Rijndael.Create();

            try
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    using (CryptoStream cStream = new CryptoStream(stream, myRijndael.CreateEncryptor(bKeys, bIvs), CryptoStreamMode.Write))
                    {
                        cStream.Write(bData, 0, bData.Length);
                        cStream.FlushFinalBlock();

                        // Base64 output is the same format DecryptData expects as input.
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
        /// 签名（特来电请求报文签名生成，或者返回）。
        /// </summary>
        /// <param name="data">请求数据格式（OperatorID + Data +TimeStamp + Seq）MD5密钥认证标志。</param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Sign(TelaidianResquest data, string key)
        {
            // Plain concatenation with no separators. OperatorID "A", Data "x", TimeStamp "20" and
            // Seq "1" give "Ax201".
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
            // string.Concat treats null parts as empty. ErrCode, ErrMsg and Data are joined in
            // that fixed order.
            string sMsg = string.Concat(data.ErrCode, data.ErrMsg, data.Data);

            return Sign(sMsg, key);
        }
    }
}
