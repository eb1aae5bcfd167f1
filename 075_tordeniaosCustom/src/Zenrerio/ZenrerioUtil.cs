/*
 * Builds an encrypted, signed payload through a native RSA routine, and maps plate colour names to
 * numeric codes. GenerateSign serializes the request to compact JSON with null properties omitted.
 * It then passes that JSON and the private key from config to the string overload of EncryptByRsa.
 * That overload converts both strings to bytes and calls the native entry point with 2048-byte
 * output buffers. It then decodes the reported length of each buffer as UTF-8 text. Its out
 * parameters are empty strings unless the native call returns 1.
 */
using System;
using System.Linq; 
using System.Text;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    [DataContract]
    public class ZenrerioUtil
    {
        /// <summary>
        /// Both output lengths are passed by reference: the caller sends the buffer capacity in,
        /// and the native code reports the number of bytes it wrote back through the same variable.
        /// </summary>
        [DllImport("BaseTools.dll",  EntryPoint = "EncryptByRsa", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EncryptByRsa(byte[] szPrivateKey, byte[] szReqData, int nReqDataLen, byte[] szEncyptData,
            ref int nEcnryDataLen, byte[] szSign, ref int nSignLen);

        /// <summary>
        /// 生成签名
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static bool GenerateSign(ZenrerioRequest request, out string data, out string encryptText, out string sign)
        {
            //序列化Json不处理空属性
            Newtonsoft.Json.JsonSerializerSettings jsonSettings = new Newtonsoft.Json.JsonSerializerSettings();
            jsonSettings.NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore;

            // data receives the exact JSON string that is encrypted, so the out value and the
            // encrypted content match character for character.
            data = JsonConvert.SerializeObject(request, Newtonsoft.Json.Formatting.None, jsonSettings);
            return EncryptByRsa(Config.Get("zenrerio.emq.privateKey"), data, out encryptText, out sign);
        }

        /// <summary>
        /// 调用sdk接口加密
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool EncryptByRsa(string privateKey, string input, out string encryptText, out string sign)
        {
            // These start as the 2048-byte capacities of the buffers below. After the native call
            // they hold the used lengths that bound the UTF-8 decoding.
            int encryptTextLength = 2048;
            int signLength = 2048;

            // The key and payload are encoded with Encoding.Default, while the results below are
            // decoded as UTF-8.
            byte[] privateKeyText = System.Text.Encoding.Default.GetBytes(privateKey);
            byte[] dataText = System.Text.Encoding.Default.GetBytes(input);

            byte[] encryptTextBytes = new byte[2048];
            byte[] signBytes = new byte[2048];

            int error = EncryptByRsa(privateKeyText, dataText, dataText.Length, encryptTextBytes, ref encryptTextLength
                , signBytes, ref signLength);
            encryptText = string.Empty;
            sign = string.Empty;
            // Only a return value of 1 counts as success. Any other value leaves both outputs as
            // empty strings and returns false.
            if (error == 1)
            {
                encryptText = Encoding.UTF8.GetString(encryptTextBytes,0, encryptTextLength);
                sign = Encoding.UTF8.GetString(signBytes, 0, signLength);
                return true;
            }
            return false;
        }


        /// <summary>
        /// 车牌颜色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static int GetPlateColorCode(string color)
        {
            // 1：蓝色；2：黄色；3：白色；4：黑色；5：绿色
            if (string.IsNullOrWhiteSpace(color))
            {
                // Null, empty or whitespace input gives 1, the same code used for text that
                // matches no colour.
                return 1;
            }
            else if (color.Contains("蓝"))
            {
                // The checks run in the order blue, yellow, white, black, green, and the first
                // substring match wins, so "黄绿" returns 2.
                return 1;
            }
            else if (color.Contains("黄"))
            {
                return 2;
            }
            else if (color.Contains("白"))
            {
                return 3;
            }
            else if (color.Contains("黑"))
            {
                return 4;
            }
            else if (color.Contains("绿"))
            {
                return 5;
            }
            else
            {
                return 1;
            }
        }
    }
}
