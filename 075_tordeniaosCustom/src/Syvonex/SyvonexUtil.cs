/*
 * Provides helpers for the Syvonex interface: plate-colour coding, a form-encoded HTTP POST, and
 * building encrypted, signed form bodies. PostData serializes a request to JSON without nulls,
 * then encrypts it in chunks with the server's RSA public key through the Java security API. It
 * signs the resulting Base64 cipher text with the local private key and joins cipher, access ID
 * and sign, plus an optional Base64 image, as form fields. Both crypto helpers return an empty
 * string on failure instead of throwing.
 */
using tordenia.os.Util;
using ikvm.extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Text;
using java.security;
using java.security.spec;

namespace tordenia.os.Custom.Syvonex
{
    public class SyvonexUtil
    {
        /// <summary>
        /// Colours are tested in the order blue, yellow, white, black, green, and the first match
        /// wins. For example, "黄绿" contains 黄 and returns 2. Null, blank or unmatched text falls
        /// back to 1, the same code as blue.
        /// </summary>
        public static int GetPlateColorCode(string color)
        {
            if (string.IsNullOrWhiteSpace(color))
                return 1;

            if (color.Contains("蓝"))
                return 1;

            if(color.Contains("黄"))
                return 2;

            if (color.Contains("白"))
                return 3;

            if (color.Contains("黑"))
                return 4;

            if (color.Contains("绿"))
                return 5;

            return 1;
        }

        /// <summary>
        /// The body is sent as UTF-8 form data. Any failure, including connection errors and HTTP
        /// error statuses, is swallowed, so an empty string means either an error or an empty
        /// reply.
        /// </summary>
        public static string HttpPost(string url, string datas)
        {
            string returnString = string.Empty;
            try
            {
                System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                byte[] postdatabyte = System.Text.Encoding.UTF8.GetBytes(datas);
                // ContentLength is the UTF-8 byte count, not the character count, so multi-byte
                // characters are counted correctly.
                httpWebRequest.ContentLength = postdatabyte.Length;
                using (System.IO.Stream reqstream = httpWebRequest.GetRequestStream())
                {
                    reqstream.Write(postdatabyte, 0, postdatabyte.Length);
                    reqstream.Close();
                }
                System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
                System.IO.Stream myResponseStream = httpWebResponse.GetResponseStream();
                using (System.IO.StreamReader myStreamReader = new System.IO.StreamReader(myResponseStream, System.Text.Encoding.UTF8))
                {
                    returnString = myStreamReader.ReadToEnd();
                }
            }
            catch (Exception)
            {
            }
            return returnString;
        }

        #region 青梅竹马接口使用的数据传输格式   
        public static string PostData<T>(T request) {
            var settings = new JsonSerializerSettings();
            // Null properties are omitted from the JSON, so only set fields are encrypted.
            settings.NullValueHandling = NullValueHandling.Ignore;
            var orgData = JsonConvert.SerializeObject(request, Formatting.None, settings);

            Logger.GetRoot().Debug("RSA加密原始数据："+orgData);
            var cipher = rsaEncryptPublicKey(orgData, SyvonexConfig.ServerPublicKey);
            // An empty cipher is how rsaEncryptPublicKey reports failure; this turns it into an
            // exception for the caller.
            if (String.IsNullOrWhiteSpace(cipher))
                throw new Exception("RSA加密失败");

            Logger.GetRoot().Debug(string.Format("RSA加密原始数据：{0}\r，加密后数据：{1}", orgData, cipher));
            // The signature covers the Base64 cipher text, not the original JSON.
            var sign = Sign(cipher, SyvonexConfig.PrivateKey);
            Logger.GetRoot().Debug(string.Format("加签后数据：{0}", sign));

            // Values are inserted as they are, without URL encoding.
            return string.Format("cipher={0}&accessID={1}&sign={2}", cipher, SyvonexConfig.AccessID, sign);
        }

        public static string PostData<T>(T request, string file)
        {
            var settings = new JsonSerializerSettings();
            settings.NullValueHandling = NullValueHandling.Ignore;
            var orgData = JsonConvert.SerializeObject(request, Formatting.None, settings);

            Logger.GetRoot().Debug("RSA加密原始数据：" + orgData);
            // This is the same encrypt-and-sign sequence as the single-argument overload.
            var cipher = rsaEncryptPublicKey(orgData, SyvonexConfig.ServerPublicKey);
            if (String.IsNullOrWhiteSpace(cipher))
                throw new Exception("RSA加密失败");

            Logger.GetRoot().Debug(string.Format("RSA加密原始数据：{0}\r，加密后数据：{1}", orgData, cipher));
            var sign = Sign(cipher, SyvonexConfig.PrivateKey);
            Logger.GetRoot().Debug(string.Format("加签后数据：{0}", sign));

            // The file path is converted to a Base64 image string and appended as a fourth form
            // field.
            return string.Format("cipher={0}&accessID={1}&sign={2}&file={3}", cipher, SyvonexConfig.AccessID, sign, ImageConvertUtil.ImageToBase64String(file));
        }

        /**
         * 使用公钥给数据进行RSA加密
         * @param data
         * @param serverPublicKey
         * @return
         */
        public static String rsaEncryptPublicKey(String data, String serverPublicKey)
        {
            try
            {
                // serverPublicKey must be a Base64 X.509 SubjectPublicKeyInfo key. A bad key
                // throws, is caught below, and yields "".
                byte[] keyBytes = Convert.FromBase64String(serverPublicKey);
                X509EncodedKeySpec keySpec = new X509EncodedKeySpec(keyBytes);
                KeyFactory keyFactory = KeyFactory.getInstance("RSA");
                PublicKey publicKey = keyFactory.generatePublic(keySpec);
                // "RSA" on its own selects the provider's default mode and padding, which in
                // standard Java is ECB with PKCS#1 v1.5.
                javax.crypto.Cipher cipher = javax.crypto.Cipher.getInstance(keyFactory.getAlgorithm());
                cipher.init(javax.crypto.Cipher.ENCRYPT_MODE, publicKey);
                // 待加密的数据
                byte[] plainText = data.getBytes("UTF-8");
                // 需要的长度
                int length = plainText.Length;
                // 偏移量
                int offSet = 0;
                // 生成的byte数组
                java.io.ByteArrayOutputStream outStream = new java.io.ByteArrayOutputStream();
                byte[] result;
                // 对数据分段加密
                while (length - offSet > 0)
                {
                    // 117 bytes is the PKCS#1 v1.5 plaintext limit for a 1024-bit key (128 − 11).
                    // For example, 300 bytes become chunks of 117, 117 and 66, giving three
                    // 128-byte blocks, 384 bytes in total.
                    if (length - offSet > 117)
                    {
                        result = cipher.doFinal(plainText, offSet, 117);
                    }
                    else
                    {
                        result = cipher.doFinal(plainText, offSet, length - offSet);
                    }
                    outStream.write(result);
                    // The offset always advances by 117, even after a shorter last chunk; that
                    // pushes length − offSet to zero or below and ends the loop.
                    offSet += 117;
                }
                // 关闭流
                outStream.close();
                // 获得加密后的Byte数组
                byte[] encryptedText = outStream.toByteArray();
                // The concatenated cipher blocks are returned as one Base64 string.
                return Convert.ToBase64String(encryptedText);
            }
            catch (Exception e)
            {
                // The error is only printed, and control falls through to return "".
                e.printStackTrace();
            }
            return "";
        }

        /**
        * 加签
        *
        * @param content
        * @param privateKey
        * @return
        */
        public static String Sign(String content, String privateKey)
        {
            try
            {
                // privateKey must be Base64 PKCS#8. The signature is SHA1withRSA over the UTF-8
                // bytes of content.
                PKCS8EncodedKeySpec priPkcs8 = new PKCS8EncodedKeySpec(Convert.FromBase64String(privateKey));
                KeyFactory keyf = KeyFactory.getInstance("RSA");
                java.security.PrivateKey priKey = keyf.generatePrivate(priPkcs8);

                java.security.Signature signature = java.security.Signature.getInstance("SHA1WithRSA");

                signature.initSign(priKey);
                signature.update(content.getBytes("UTF-8"));

                byte[] signed = signature.sign();
                return Convert.ToBase64String(signed);
            }
            catch (Exception e)
            {
                e.printStackTrace();
            }
            // Failure returns "", and PostData does not check this value, so an empty sign goes
            // into the form.
            return "";
        }
        #endregion       

    }
}
