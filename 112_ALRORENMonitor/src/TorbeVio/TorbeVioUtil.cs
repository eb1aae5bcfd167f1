/*
 * Reads partner settings from app configuration, with each one falling back to a fixed default
 * when missing, and decodes door-opening QR codes. ParseOpenCode checks the scheme prefix and, for
 * the Z prefix, runs the payload through GZDecompress. It then decrypts with AES in ECB mode,
 * using SecretKey read as hex, and splits the plaintext on '#' into card number, expiry timestamp
 * and a usage field. EncryptString and DecryptString are a separate TripleDES pair keyed by a
 * 24-character padded key, exchanging Base64 text.
 */
using ALROREN.AM.Unity;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ALROREN.Monitor.TorbeVio
{
    public class TorbeVioUtil
    {
        /// <summary>
        /// 旭辉接口：密钥
        /// </summary>
        public static string SecretKey
        {
            get
            {
                // ParseOpenCode passes this value to StrToHexByte as a hex string. It must
                // therefore hold 32, 48 or 64 hex digits to give a valid AES key of 16, 24 or 32
                // bytes. The setting is read again on every access.
                string value = ConfigurationManager.AppSettings["TorbeVio.SecretKey"];
                if (string.IsNullOrEmpty(value))
                {
                    return "YOUR_SECRET_KEY";
                }

                return value;
            }
        }

        /// <summary>
        /// talnetra：AppID
        /// </summary>
        public static string TalraviaAppID
        {
            get
            {
                string value = ConfigurationManager.AppSettings["TalraviaAppID"];
                if (string.IsNullOrEmpty(value))
                {
                    return "YOUR_APP_ID";
                }

                return value;
            }
        }

        /// <summary>
        /// 是否启用宝龙
        /// </summary>
        public static int EnableTalraVia
        {
            get
            {
                // A missing setting reads as 0, because Convert.ToInt32 of a null string returns
                // 0; non-numeric text throws FormatException on each read.
                return Convert.ToInt32(ConfigurationManager.AppSettings["EnableTalraVia"]);
            }
        }

        /// <summary>
        /// 宝龙服务
        /// </summary>
        public static string TalraViaServerURL
        {
            get
            {
                string value = ConfigurationManager.AppSettings["TalraViaServerURL"];
                if (string.IsNullOrEmpty(value))
                {
                    return "https://partner.example/api/interface.aspx";
                }

                return value;
            }
        }

        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="encryptValue">需要加密的字符串</param>
        /// <param name="key">KEY</param>
        /// <returns>返回加密后的字符串</returns>

        public static string EncryptString(string encryptValue, string key)
        {
            string resust = "加密出错!";

            // ECB mode uses no IV, so only the key has to match on the decrypting side.
            SymmetricAlgorithm rm = SymmetricAlgorithm.Create("TripleDES");
            rm.Mode = CipherMode.ECB;
            // The key text is padded with '0' or cut to 24 characters, so "abc" becomes "abc" plus
            // 21 zeros. ASCII text then encodes to the 24 bytes TripleDES takes, while a non-ASCII
            // character encodes to more than one byte.
            rm.Key = Encoding.UTF8.GetBytes(splitStringLen(key, 24, '0'));
            rm.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rm.CreateEncryptor();

            Byte[] toEncryptArray = Encoding.UTF8.GetBytes(encryptValue);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, cTransform, CryptoStreamMode.Write);

            try
            {
                cs.Write(toEncryptArray, 0, toEncryptArray.Length);
                // FlushFinalBlock writes the last block with its PKCS7 padding; without it the
                // final partial block would never reach ms.
                cs.FlushFinalBlock();
                resust = Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                resust = ex.ToString();
            }
            finally
            {
                cs.Close();
                cs.Dispose();
                ms.Close();
                ms.Dispose();
                rm.Clear();
                cTransform.Dispose();
            }
            resust = Convert.ToBase64String(ms.ToArray());
            return resust;
        }
        /// <summary>
        /// 字符串解密
        /// </summary>
        /// <param name="decryptString">需要解密字符串</param>
        /// <param name="key">密钥</param>
        /// <returns></returns>
        public static string DecryptString(string decryptString, string key)
        {
            string resust = "解密字符失败!";
            SymmetricAlgorithm rm = SymmetricAlgorithm.Create("TripleDES");
            rm.Mode = CipherMode.ECB;
            rm.Key = Encoding.UTF8.GetBytes(splitStringLen(key, 24, '0'));
            rm.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rm.CreateDecryptor();
            // Base64 decoding happens before the try, so malformed input throws to the caller
            // instead of being caught.
            Byte[] toEncryptArray = Convert.FromBase64String(decryptString);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, cTransform, CryptoStreamMode.Write);

            try
            {
                cs.Write(toEncryptArray, 0, toEncryptArray.Length);
                cs.FlushFinalBlock();
                resust = Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                // A decryption failure, such as a wrong key or bad padding, returns the
                // exception's text as the result instead of throwing.
                resust = ex.ToString();
            }
            finally
            {
                ms.Close();
                cs.Close();
                ms.Dispose();
                cs.Dispose();
                cTransform.Dispose();
                rm.Clear();
            }
            return resust;
        }

        public static string splitStringLen(string s, int len, char b)
        {
            // Null or empty input gives an empty string. Shorter strings are right-padded with b,
            // and longer ones keep only their first len characters; a 30-character key with len 24
            // keeps 24.
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }


            if (s.Length < len)
            {
                return s.PadRight(len, b);
            }

            return s.Substring(0, len);
        }

        /// <summary>
        /// 旭辉开门二维码解析
        /// </summary>
        /// <param name="qrcodeData"></param>
        /// <returns></returns>
        public static TorbeVioQRCode ParseOpenCode(string qrcodeData)
        {
            if (string.IsNullOrEmpty(qrcodeData))
            {
                return null;
            }

            // A prefix counts only when it starts the string exactly: IndexOf must return 0. Text
            // where the prefix appears later, or not at all, is rejected just below.
            int is_a = qrcodeData.IndexOf("PRIDAVAN-A://");
            int is_z = qrcodeData.IndexOf("PRIDAVAN-Z://");
            if (is_a != 0 && is_z != 0)
            {
                return null;
            }

            string content = qrcodeData.Substring(9);

            TorbeVioQRCode qrcode = null;
            /*
             * 解密结果格式：二维码卡号#有效时间#开门二维码次数
             */
            try
            {
                // Only the Z form is compressed; GZDecompress returns the decompressed bytes as
                // Base64, the form the decryption step expects.
                if (is_z == 0)
                {
                    content = TorbeVioUtil.GZDecompress(content);
                }

                string decryptStr = TorbeVioUtil.DecryptHexByAesEcbPKCS5(content, TorbeVioUtil.SecretKey);
                // The plaintext layout is card#timestamp#field; any fields after the third are
                // ignored.
                string[] vals = decryptStr.Split('#');
                if (vals.Length < 3)
                {
                    Logger.Error(string.Format("旭辉二维码解密结果不符合定义：{0} => {1}", qrcodeData, decryptStr));
                    return null;
                }

                // vals[1] must parse as a long. If parsing or the conversion throws after this
                // object exists, the catch logs it and still returns the partly filled object,
                // whose ExpireDate keeps its default.
                qrcode = new TorbeVioQRCode();
                //二维码卡号
                qrcode.CardNo = vals[0];
                //有效时间
                qrcode.ExpireDate = DateUtil.FromTimestampToLocal(long.Parse(vals[1]));
                //开门二维码次数（主要用来标记二维码是属于单次使用，还是可以重复使用
                //旭辉二维码分为 只能使用1次的和不限次数的二维码；
                //通过有效时间和KEY解出的二维码卡号 需要根据 二维码卡号 去CA系统里面查询读取信息
                //然后通过二维码 内部提供的识别规则解析出是那种开门方式（红外/近点）
                qrcode.TextExt = vals[2];
            }
            catch (Exception exp)
            {
                // A failure in decompression or decryption happens before qrcode is assigned, so
                // after logging, null is returned.
                Logger.Error("解析旭辉二维码时出现错误：", exp);
            }

            return qrcode;
        }

        /// <summary>
        /// Gzip解压
        /// </summary>
        /// <param name="encodedData"></param>
        /// <returns></returns>
        public static string GZDecompress(string encodedData)
        {
            byte[] bytes = null;
            if (encodedData.Length % 4 != 0)
            {
                // Restores stripped '=' padding: a 10-character string has remainder 2 and gets
                // two '=' to reach 12.
                bytes = Convert.FromBase64String(encodedData.PadRight(encodedData.Length + (4 - encodedData.Length % 4), '='));
            }
            else
            {
                bytes = Convert.FromBase64String(encodedData);
            }

            return TorbeVioUtil.ReadGzip(bytes);
        }

        public static string ReadGzip(byte[] bytes, string encoding = "UTF-8")
        {
            string value = null;
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                //还原的memorystream对象
                using (MemoryStream result = new MemoryStream())
                {
                    using (GZipStream compressionStream = new GZipStream(ms, CompressionMode.Decompress))
                    {
                        //开始解压,解压后的数据会存放在还原对象（目标对象）
                        compressionStream.CopyTo(result);
                        // The decompressed bytes come back as Base64 text, the input form
                        // DecryptHexByAesEcbPKCS5 takes, so GZDecompress can hand them straight
                        // on.
                        value = Convert.ToBase64String(result.ToArray());
                    }
                }
            }
            return value;
        }

        public static byte[] WriteGzip(string str,string encoding = "GB2312")
        {
            byte[] original = Encoding.UTF8.GetBytes(str);
            using (MemoryStream ms = new MemoryStream())
            {
                // leaveOpen is true so that closing cs, which writes the gzip trailer, leaves ms
                // readable for ToArray. The text is encoded as UTF-8 before compression.
                GZipStream cs = new GZipStream(ms, CompressionMode.Compress, true);
                cs.Write(original, 0, original.Length);
                cs.Close();

                return ms.ToArray();
            }
        }

        public static string DecryptHexByAesEcbPKCS5(string sign, string key)
        {
            if (string.IsNullOrEmpty(sign))
                return null;

            // sign must be Base64 ciphertext; null or empty input has already returned null above.
            byte[] normalSignBuffer = Convert.FromBase64String(sign);

            // RijndaelManaged defaults to a 128-bit block, which is AES. A wrong key or damaged
            // data typically fails the PKCS7 padding check, and TransformFinalBlock throws
            // CryptographicException.
            var rDel = new RijndaelManaged
            {
                Key = StrToHexByte(key),
                Mode = System.Security.Cryptography.CipherMode.ECB,
                Padding = System.Security.Cryptography.PaddingMode.PKCS7
            };
            ICryptoTransform cTransform = rDel.CreateDecryptor();

            byte[] resultArray = cTransform.TransformFinalBlock(normalSignBuffer, 0, normalSignBuffer.Length);

            return Encoding.UTF8.GetString(resultArray);
        }

        private static byte[] StrToHexByte(string hexString)
        {
            // Spaces are removed first, so "0A 1B" and "0A1B" both give bytes 0x0A,0x1B; each pair
            // of characters is parsed in base 16.
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += " ";
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }
    }
}
