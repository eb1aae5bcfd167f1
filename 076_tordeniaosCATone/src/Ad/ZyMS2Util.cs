/*
 * Signs text with SM2 over an SM3 digest, and builds a URL-encoded parameter string sorted by key.
 * The two static helpers share no state. Sign returns the signature as Base64. Both return an
 * empty string when they catch an exception, so callers have to test for empty output.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.CATone.Ad
{
    public class ZyMS2Util
    {
        
        public static string Sign(string plainText, string prvKey)
        {
            try
            {
                ISigner sig = (ISigner)SignerUtilities.GetSigner("SM3withSM2");
                // The hex text is used directly as the private scalar, paired with the sm2p256v1
                // domain built on the next two lines.
                var Number = new BigInteger(prvKey, 16);//16进制私钥
                X9ECParameters p = ECNamedCurveTable.GetByName("sm2p256v1");
                ECDomainParameters parameters = new ECDomainParameters(p.Curve, p.G, p.N, p.H);
                ECPrivateKeyParameters userPriKey = new ECPrivateKeyParameters(Number, parameters);
                sig.Init(true, (ICipherParameters)userPriKey);
                byte[] bytesPlainText =  System.Text.Encoding.UTF8.GetBytes(plainText);
                sig.BlockUpdate(bytesPlainText, 0, bytesPlainText.Length);//签名
                byte[] signByte = sig.GenerateSignature();
                return Convert.ToBase64String(signByte); 
            }
            catch (Exception e)
            {
                // Errors such as a key that is not valid hex are logged, not thrown.
                Logger.GetRoot().Error("使用国密SM算法进行签名时出现错误：", e);
                return string.Empty;
            }
        }

        public static string Format(Dictionary<string, string> p)
        {
            StringBuilder sb = new StringBuilder();
            SortedDictionary<string, string> sPara = new SortedDictionary<string, string>(p);
            try
            {
                foreach (KeyValuePair<string, string> temp in sPara)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append("&");
                    }
                    string key = temp.Key;
                    string value = temp.Value;
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        continue;
                    }
                    // The whole encoded value is uppercased, so both the escape hex digits and the
                    // value's own letters become uppercase.
                    sb.Append(key).Append("=").Append(HttpUtility.UrlEncode(value, System.Text.Encoding.UTF8).ToUpper());
                }
                var retStr = sb.ToString();
                // UrlEncode writes spaces as + and leaves * alone, so the value "a b*" goes to
                // "a+b*", then "A+B*", then "A%20B%2A".
                retStr = retStr.Replace("+", "%20").Replace("*", "%2A");// 处理URL转换规则
                return retStr;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
