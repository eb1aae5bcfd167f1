using System;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;

namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// 微信支付V3 请求签名: SHA256withRSA with the merchant's PKCS#8 private key (Base64, PEM armour allowed), Base64 result
    /// </summary>
    public class V3Sign
    {
        public static string sign(string data, string privateKey, string charset)
        {
            string body = privateKey.Replace("-----BEGIN PRIVATE KEY-----", "").Replace("-----END PRIVATE KEY-----", "")
                .Replace("\r", "").Replace("\n", "").Trim();
            AsymmetricKeyParameter key = PrivateKeyFactory.CreateKey(Convert.FromBase64String(body));
            ISigner signer = SignerUtilities.GetSigner("SHA256withRSA");
            signer.Init(true, key);
            byte[] bytes = Encoding.GetEncoding(charset).GetBytes(data);
            signer.BlockUpdate(bytes, 0, bytes.Length);
            return Convert.ToBase64String(signer.GenerateSignature());
        }
    }
}
