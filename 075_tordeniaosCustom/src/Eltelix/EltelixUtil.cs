/*
 * Builds and sends encrypted, signed requests in two ways. GenerateSign serializes a request to
 * JSON and hands it, with a key from Config, to a native BaseTools.dll routine. PostData
 * serializes the request and encrypts it block by block with BouncyCastle RSA/PKCS#1. It then
 * signs the Base64 ciphertext and posts cipher, accessID and sign as a form body. GetPostParamList
 * packs the same fields, plus an optional file, as HttpPostData items. GetPlateColorCode turns a
 * plate colour name into a numeric code. Both serialization paths drop null properties, which
 * changes the text that is encrypted and signed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using tordenia.os.Util;
using System.Net;
using System.IO;
using System.Runtime.Serialization;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.Custom.Eltelix
{
    [DataContract]
    public class EltelixUtil
    {
        #region 扩展方法
        const int MAX_DECRYPT_BLOCK = 128;
        /// <summary>
        /// 117 is a 128-byte RSA block minus the 11 bytes that PKCS#1 v1.5 padding needs, so each
        /// plaintext chunk fits one RSA operation.
        /// </summary>
        const int MAX_ENCRYPT_BLOCK = 117;
        /// <summary>
        /// For each output buffer, the caller passes its capacity through the ref length, and the
        /// native routine writes back how many bytes it actually filled.
        /// </summary>
        [DllImport("BaseTools.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EncryptByRsa(byte[] szPrivateKey, byte[] szReqData, int nReqDataLen, byte[] szEncyptData, ref int nEcnryDataLen, byte[] szSign, ref int nSignLen);

        /// <summary>
        /// 生成签名
        /// </summary>
        public static bool GenerateSign(Zenrerio.ZenrerioRequest request, out string data, out string encryptText, out string sign) {
            var settings = new JsonSerializerSettings();
            settings.NullValueHandling = NullValueHandling.Ignore;
            data = JsonConvert.SerializeObject(request, Formatting.None, settings);
            // This path takes its key from Config "eltelix.emq.privateKey", while PostData uses
            // EltelixConfig.GetEMQConfig.PrivateKey.
            return EncryptByRsa(Config.Get("eltelix.emq.privateKey"), data, out encryptText, out sign);
        }
        public static bool EncryptByRsa(string privateKey,string input, out string encryptText, out string sign)
        {
            // These capacities must match the 2048-byte buffers allocated below, since the native
            // side is told it may write that many bytes.
            int nEcnryDataLen = 2048;
            int nSignLen = 2048;

            var bytes1 = System.Text.Encoding.Default.GetBytes(privateKey);
            var bytes2 = System.Text.Encoding.Default.GetBytes(input);
            byte[] pByEncyptData = new byte[2048];
            byte[] szSign = new byte[2048];
            var temp = EncryptByRsa(bytes1, bytes2, bytes2.Length, pByEncyptData, ref nEcnryDataLen, szSign, ref nSignLen);
            // Both outputs are cleared before the status check, so a failed call returns false
            // with empty strings rather than unassigned values.
            encryptText = string.Empty;
            sign = string.Empty;
            // The native routine signals success only by returning 1; any other code is reported
            // as false.
            if (temp == 1)
            {
                encryptText = System.Text.Encoding.UTF8.GetString(pByEncyptData, 0, nEcnryDataLen);
                sign = System.Text.Encoding.UTF8.GetString(szSign, 0, nSignLen);
                return true;
            }
            else
                return false;
           
        }
        /// <summary>       
        /// RSA加密       
        /// </summary>       
        /// <param name="data">待加密文本</param>       
        /// <param name="privateKey">Base64编码私钥</param>       
        public static string EncryptByRsa(string data, string privateKey, string encoding = "UTF-8") {
            // The key is Base64 DER parsed by PrivateKeyFactory; a key that is not RSA fails the
            // cast and throws.
            var key = (RsaKeyParameters)PrivateKeyFactory.CreateKey(System.Convert.FromBase64String(privateKey));
            var engine = CipherUtilities.GetCipher("RSA/ECB/PKCS1Padding");
            engine.Init(true, key);

            var bytes = System.Text.Encoding.GetEncoding(encoding).GetBytes(data);
            int inputLen = bytes.Length;  //要加密的数据长度  
            int offSet = 0;
            
            int i = 0;
            var output = new MemoryStream();
            // Example: 300 input bytes are encrypted as chunks of 117, 117 and 66, and each RSA
            // output block is appended to the stream in order.
            while (inputLen - offSet > 0) {
                byte[] cache;
                //对数据分段加密  
                if (inputLen - offSet > MAX_ENCRYPT_BLOCK) {
                    cache = engine.DoFinal(bytes, offSet, MAX_ENCRYPT_BLOCK);
                } else {
                    cache = engine.DoFinal(bytes, offSet, inputLen - offSet);
                }
                output.Write(cache, 0, cache.Length);
                i++;
                // The offset comes from the chunk count rather than from adding the chunk length,
                // so it always lands on a multiple of 117.
                offSet = i * MAX_ENCRYPT_BLOCK;
            }
            byte[] encryptedData = output.ToArray();
            output.Close();

            string result = System.Convert.ToBase64String(encryptedData);
            return result;
        }
        /// <summary>
        /// 签名并加密
        /// </summary>
        public static string SignEncryptByRsa(string data, string privateKey, string hashAlgorithm = "MD5withRSA", string encoding = "UTF-8") {
            var key = (RsaKeyParameters)PrivateKeyFactory.CreateKey(System.Convert.FromBase64String(privateKey));
            // SignerUtilities resolves the algorithm name, so any value it does not recognise
            // throws here.
            var signer = SignerUtilities.GetSigner(hashAlgorithm);
            signer.Init(true, key);
            // This always uses UTF-8; unlike EncryptByRsa, the method has no encoding parameter.
            var bytes = System.Text.Encoding.UTF8.GetBytes(data);
            signer.BlockUpdate(bytes, 0, bytes.Length);
            return System.Convert.ToBase64String(signer.GenerateSignature());
        }

        /// <summary>
        /// http post 请求
        /// </summary>
        public static HttpWebResponse HttpPost(string url, string content) {
            HttpWebRequest request;
            request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // The 3000 ms timeout covers both GetRequestStream and GetResponse.
            request.Timeout = 3000;
            var bytes = System.Text.Encoding.UTF8.GetBytes(content);
            request.ContentLength = bytes.Length;
            using (Stream stream = request.GetRequestStream()) {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }
            // HttpWebRequest throws WebException for error status codes, and the caller owns the
            // returned response and must dispose it.
            return (HttpWebResponse)request.GetResponse();
        }
        /// <summary>
        /// 上报数据
        /// </summary>
        public static HttpWebResponse PostData(string url, Zenrerio.ZenrerioRequest request) {
            var settings = new JsonSerializerSettings();
            settings.NullValueHandling = NullValueHandling.Ignore;
            var data = JsonConvert.SerializeObject(request, Formatting.None, settings);

            var cipher = EncryptByRsa(data, EltelixConfig.GetEMQConfig.PrivateKey);
            // The signature covers the Base64 cipher string, not the original JSON.
            var sign =SignEncryptByRsa(cipher, EltelixConfig.GetEMQConfig.PrivateKey);
            // The Base64 values are URL-encoded, so a '+', '/' or '=' in them survives the server's
            // form decoding.
            string param = $@"cipher={System.Web.HttpUtility.UrlEncode(cipher, Encoding.UTF8)}&accessID={EltelixConfig.GetEMQConfig.AccessID}&sign={System.Web.HttpUtility.UrlEncode(sign, Encoding.UTF8)}";
            // This log line carries the plaintext JSON alongside the encoded parameters.
            Logger.GetRoot().Info($"address: {url}?{param}\r\nparams: {data}");

            return HttpPost(url, param);
        }
        /// <summary>
        /// Empty or unrecognised input maps to 1. Checks run in order and the first match wins, so
        /// a value containing both 黄 and 绿 returns 2.
        /// </summary>
        public static int GetPlateColorCode(string color) {
            if (string.IsNullOrWhiteSpace(color)) return 1;
            if (color.Contains("蓝")) return 1;
            if (color.Contains("黄")) return 2;
            if (color.Contains("白")) return 3;
            if (color.Contains("黑")) return 4;
            if (color.Contains("绿")) return 5;
            return 1;
        }
        /// <summary>
        /// 获取基础参数
        /// </summary>
        /// <param name="cipher">加密串</param>
        /// <param name="accessId">accessId</param>
        /// <param name="sign">签名</param>
        public static List<HttpPostData> GetPostParamList(string cipher, string accessId, string sign,string file = null) {
            // Items are added in a fixed order (cipher, accessID, sign), and file is appended only
            // when it is non-empty.
            var ls = new List<HttpPostData>();
            var item = new HttpPostData();
            item.Prop = "cipher";
            item.Value = cipher;
            ls.Add(item);

            item = new HttpPostData();
            item.Prop = "accessID";
            item.Value = accessId;
            ls.Add(item);

            item = new HttpPostData();
            item.Prop = "sign";
            item.Value = sign;
            ls.Add(item);

            if (!string.IsNullOrEmpty(file))
            {
                item = new HttpPostData();
                item.Prop = "file";
                item.Value = file;
                ls.Add(item);
            }

            return ls;
        }

        #endregion



    }
}
