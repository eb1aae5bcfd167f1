using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using tordenia.Util;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 杉德支付工具: gateway address and timeout from the settings, the public request parameters to sign
    /// (every non-empty field but sign, by its wire name), their RSA signature, a random nonce and query-code texts.
    /// </summary>
    public class SandPayUtil
    {
        private static readonly Random random = new Random();

        /// <summary>杉德支付网关地址 (setting sandpay.prepay.url)</summary>
        public static string SandPrePayUrl
        {
            get
            {
                string url = Config.Get("sandpay.prepay.url");
                return string.IsNullOrEmpty(url) ? "https://openapi.sandpay.com.cn/gateway/api" : url;
            }
        }

        /// <summary>请求超时, milliseconds (setting sandpay.timeout in seconds; 5 s when unset or not a number)</summary>
        public static int GetQrcodeTimeOut
        {
            get
            {
                int timeout;
                return (int.TryParse(Config.Get("sandpay.timeout"), out timeout) ? timeout : 5) * 1000;
            }
        }

        public static string Nonce(int length)
        {
            const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
            lock (random)
            {
                return new string(Enumerable.Range(0, length).Select(i => chars[random.Next(chars.Length)]).ToArray());
            }
        }

        public static Dictionary<string, string> BuildC2BRequestParams(SandPayRequest request)
        {
            var result = new Dictionary<string, string>();
            foreach (PropertyInfo p in request.GetType().GetProperties())
            {
                DataMemberAttribute dm = p.GetCustomAttribute<DataMemberAttribute>();
                string name = dm != null && !string.IsNullOrEmpty(dm.Name) ? dm.Name : p.Name;
                object value = p.GetValue(request);
                if (name == "sign" || value == null || value.ToString() == string.Empty) continue;
                result[name] = value.ToString();
            }
            return result;
        }

        /// <summary>
        /// RSA (SHA1withRSA) or RSA2 (SHA256withRSA) signature of the "k=v&amp;..." text in key order, Base64;
        /// the private key as Base64 PKCS#8
        /// </summary>
        public static string RsaSign(Dictionary<string, string> data, string privateKey, string charset, string signType)
        {
            string content = string.Join("&", data.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
            ISigner signer = SignerUtilities.GetSigner("RSA2".Equals(signType, StringComparison.OrdinalIgnoreCase) ? "SHA256withRSA" : "SHA1withRSA");
            signer.Init(true, PrivateKeyFactory.CreateKey(Convert.FromBase64String(privateKey)));
            byte[] bytes = Encoding.GetEncoding(charset).GetBytes(content);
            signer.BlockUpdate(bytes, 0, bytes.Length);
            return Convert.ToBase64String(signer.GenerateSignature());
        }

        /// <summary>交易状态查询的结果说明</summary>
        public static string GetQueryMsg(string subCode)
        {
            return string.Format("交易状态为{0}", subCode);
        }
    }
}
