/*
 * Holds the Jy upload settings and the string encryption used with them. The host address, app
 * key, app ID and ID each read a jy key and fall back to a built-in value when the key is empty.
 * Intervals are returned in seconds, while timeouts are multiplied by 1000 into milliseconds.
 * Encrypt puts the MD5 digest of the UTF-8 plaintext in front of it, encrypts the result with DES
 * in CBC mode using a key and IV taken from one Base64 string, and returns Base64; CombineBytes
 * joins the two byte arrays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.Jy
{
    public class JyConfig
    {
        public const string SUCCESS = "200";
        public const string FAIL = "500";        
        /// <summary>
        /// 上传主机地址
        /// </summary>
        public static string UploadHostAddress
        {
            get
            {
                // A null or empty setting selects the built-in host, which ends with a slash. A
                // configured value is returned unchanged, and no slash is added to it.
                if (!string.IsNullOrEmpty(Config.Get("jy.upload.host.address")))
                {
                    return Config.Get("jy.upload.host.address");
                }

                return "https://api.parking-platform.example/public/v1/parkingPortal/";
            }
        }

        /// <summary>
        /// 加密key，暂时写在程序中
        /// </summary>
        public static string AppKey
        {
            get
            {
                // Only a null or empty value falls back to the default. Any other value, including
                // whitespace, is returned as the key.
                if (!string.IsNullOrEmpty(Config.Get("jy.appkey")))
                {
                    return Config.Get("jy.appkey");
                }
                return "YOUR_APP_KEY";
            }
        }           
        /// <summary>
        /// 固定停车场id
        /// </summary>
        public static string AppId
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("jy.appid")))
                {
                    return Config.Get("jy.appid");
                }
                return "YOUR_APP_ID";
            }
        }

        public static string Id
        {
            get
            {
                // Uses the same empty-check fallback as AppId, under its own jy.id key.
                if (!string.IsNullOrEmpty(Config.Get("jy.id")))
                {
                    return Config.Get("jy.id");
                }
                return "YOUR_ID";
            }
        }

        /// <summary>
        /// 同步剩余车位车辆数量等时间间隔
        /// </summary>
        public static int UpdateParkingCountInterval
        {
            get
            {
                try
                {
                    // No empty check comes first. An unset or non-numeric value makes Int32.Parse
                    // throw, and the catch returns 60 seconds.
                    return Int32.Parse(Config.Get("jy.upload.parkingportal.interval"));
                }
                catch (Exception)
                {
                    return 60;
                }
            }
        }

        /// <summary>
        /// 车辆入场调用时间间隔
        /// </summary>
        public static int UploadVehicleInInterval
        {
            get
            {
                try
                {
                    // Defaults to 10 seconds by the same parse-or-catch path; the exit interval
                    // below follows the same rule.
                    return Int32.Parse(Config.Get("jy.upload.vehiclein.interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// 车辆出场调用时间间隔
        /// </summary>
        public static int UploadVehicleOutInterval
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("jy.upload.vehicleout.interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 发送停车场信息超时时间
        /// </summary>
        public static int UploadParkingCountTimeout
        {
            get
            {
                try
                {
                    // Configured in seconds and returned in milliseconds: "15" gives 15000. An
                    // empty or non-numeric value gives the 10-second default, 10000.
                    if (!string.IsNullOrEmpty(Config.Get("jy.upload.parkingportal.timeout")))
                    {
                        return Int32.Parse(Config.Get("jy.upload.parkingportal.timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10*1000;
            }
        }
        /// <summary>
        /// 发送车辆入场超时时间
        /// </summary>
        public static int UploadVehicleInTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("jy.upload.vehiclein.timeout")))
                    {
                        return Int32.Parse(Config.Get("jy.upload.vehiclein.timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10*1000;
            }
        }
        /// <summary>
        /// 发送车辆出场超时时间
        /// </summary>
        public static int UploadVehicleOutTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("jy.upload.vehicleout.timeout")))
                    {
                        return Int32.Parse(Config.Get("jy.upload.vehicleout.timeout")) * 1000;
                    }
                }
                catch
                {
                }
                // The same 10000 milliseconds as the other two timeouts, written as a literal
                // instead of 10*1000.
                return 10000;
            }
        }

        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="content"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Encrypt(string content, string key)
        {
            // Null and empty plaintext are both rejected with a plain Exception before the key is
            // handled.
            if (string.IsNullOrEmpty(content))
            {
                throw new Exception("明文为空!");
            }
            //向量
            byte[] iv = new byte[8];
            //密钥
            byte[] DESKey = new byte[8];
            DESCryptoServiceProvider myDES = new DESCryptoServiceProvider();
            myDES.Mode = CipherMode.CBC; //设置使用的模式为CBC
            myDES.Padding = PaddingMode.PKCS7; //设置填充方式，常用的是PKCS7  
            // The key must be Base64 that decodes to at least 16 bytes. Bytes 0 to 7 become the
            // DES key, bytes 8 to 15 become the IV, and any later bytes are ignored. Shorter data
            // makes Buffer.BlockCopy throw, and text that is not Base64 makes FromBase64String
            // throw FormatException.
            byte[] base64 = System.Convert.FromBase64String(key);
            Buffer.BlockCopy(base64, 0, DESKey, 0, 8); //设置key
            Buffer.BlockCopy(base64, 8, iv, 0, 8); //设置向量
            byte[] inputByteArray = Encoding.UTF8.GetBytes(content);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // The 16-byte MD5 digest of the plaintext is placed in front of it, so a receiver who
            // decrypts can split off the first 16 bytes and compare them with a digest of the
            // rest. For "abc" the data is 16 + 3 = 19 bytes, PKCS7 pads it to 24, and the Base64
            // result is 32 characters.
            byte[] md5DecryptInfo = md5.ComputeHash(inputByteArray, 0, inputByteArray.Length);
            byte[] data = CombineBytes(md5DecryptInfo, inputByteArray);
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, myDES.CreateEncryptor(DESKey, iv), CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                    cs.FlushFinalBlock();
                    // The buffer is read after FlushFinalBlock has written the padded last block
                    // and before the CryptoStream is disposed, so the returned Base64 covers the
                    // whole ciphertext.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }       
        /// <summary>
        /// Returns a new array holding bytes1 followed by bytes2; for example, 16 and 3 bytes give
        /// 19. Neither input is changed, and a null argument throws when its Length is read.
        /// </summary>
        private static byte[] CombineBytes(byte[] bytes1, byte[] bytes2)
        {
            int length = bytes1.Length + bytes2.Length;
            byte[] buffer = new byte[length];
            //将bytes1复制到缓冲区   
            bytes1.CopyTo(buffer, 0);
            //将bytes2复制到缓冲区   
            bytes2.CopyTo(buffer, bytes1.Length);
            return buffer;
        }
    }
}
