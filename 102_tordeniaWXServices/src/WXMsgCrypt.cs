using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.WXServices
{
    /// <summary>
    /// 公众号消息加解密: the platform's AES message envelope, with the token, EncodingAESKey and AppID of the settings
    /// (the component's AppID for a third-party platform)
    /// </summary>
    public static class WXMsgCrypt
    {
        /// <summary>
        /// SHA1 of the values sorted ordinally and joined, lower-case hex
        /// </summary>
        public static string GenarateSignature(string[] values)
        {
            string raw = string.Concat(values.OrderBy(v => v, StringComparer.Ordinal));
            using (SHA1 sha = SHA1.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.ASCII.GetBytes(raw)).Select(b => b.ToString("x2")));
            }
        }

        public static WXMsgCryptErrorCode EncryptMsg(string msg, out string encryptXml)
        {
            encryptXml = string.Empty;
            string encrypt;
            try
            {
                encrypt = Cryptography.AesEncrypt(msg, WXPayUtil.EncodingAESKey, WXPayUtil.IsThirdParty ? WXPayUtil.ComponentAppId : WXPayUtil.AppID);
            }
            catch (Exception)
            {
                return WXMsgCryptErrorCode.EncryptAesError;
            }
            string timestamp = WXPayUtil.CreateTimestamp().ToString();
            string nonce = WXPayUtil.CreateNoncestr();
            string signature = GenarateSignature(new[] { WXPayUtil.ServerToken, timestamp, nonce, encrypt });
            encryptXml = string.Format("<xml><Encrypt><![CDATA[{0}]]></Encrypt><MsgSignature><![CDATA[{1}]]></MsgSignature><TimeStamp>{2}</TimeStamp><Nonce><![CDATA[{3}]]></Nonce></xml>",
                encrypt, signature, timestamp, nonce);
            return WXMsgCryptErrorCode.OK;
        }

        public static WXMsgCryptErrorCode DecryptMsg(string encrypt, ref string plainText, bool isThirdParty)
        {
            string appId = string.Empty;
            try
            {
                plainText = Cryptography.AesDecrypt(encrypt, WXPayUtil.EncodingAESKey, ref appId);
            }
            catch (FormatException)
            {
                return WXMsgCryptErrorCode.DecodeBase64Error;
            }
            catch (Exception)
            {
                return WXMsgCryptErrorCode.DecryptAesError;
            }
            string expected = isThirdParty ? WXPayUtil.ComponentAppId : WXPayUtil.AppID;
            if (appId != expected)
            {
                return WXMsgCryptErrorCode.ValidateAppIDError;
            }
            return WXMsgCryptErrorCode.OK;
        }
    }
}
