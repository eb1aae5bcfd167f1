using System;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.os.Util
{
    /// <summary>
    /// Members of tordenia.os.Util's SecurityUtil and ObjectFactory that only the customers' integrations call and
    /// that those classes lack (written from their callers; C# extension members, so the calls stand as written).
    /// </summary>
    public static class UtilCustomMembers
    {
        extension(SecurityUtil)
        {
            /// <summary>
            /// MD5 of the text's UTF-8 bytes as 32 lower-case hex digits (the signatures the platforms check).
            /// </summary>
            public static string MD5Encrypt32(string text)
            {
                using (MD5 md5 = MD5.Create())
                {
                    byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                    return BitConverter.ToString(bytes).Replace("-", "").ToLower();
                }
            }

            /// <summary>
            /// Base64 of the text's UTF-8 bytes.
            /// </summary>
            public static string Base64Code(string text)
            {
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));
            }

            /// <summary>
            /// 3DES(CBC, PKCS7) decryption of a Base64 text, key and vector as UTF-8 text: the reverse of EncryptBy3Des.
            /// </summary>
            public static string DecryptBy3Des(string text, string key, string iv)
            {
                using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider())
                {
                    des.Mode = CipherMode.CBC;
                    des.Padding = PaddingMode.PKCS7;
                    des.Key = Encoding.UTF8.GetBytes(key);
                    des.IV = Encoding.UTF8.GetBytes(iv);
                    byte[] data = Convert.FromBase64String(text);
                    using (ICryptoTransform t = des.CreateDecryptor())
                    {
                        return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
                    }
                }
            }

            /// <summary>
            /// SHA256withRSA check of a Base64 signature over the data's UTF-8 bytes with a Base64 (X.509) public key.
            /// </summary>
            public static bool RsaVerify(string data, string publicKey, string sign)
            {
                try
                {
                    var key = Org.BouncyCastle.Security.PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
                    var signer = Org.BouncyCastle.Security.SignerUtilities.GetSigner("SHA256withRSA");
                    signer.Init(false, key);
                    byte[] bytes = Encoding.UTF8.GetBytes(data ?? string.Empty);
                    signer.BlockUpdate(bytes, 0, bytes.Length);
                    return signer.VerifySignature(Convert.FromBase64String(sign));
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        extension(HttpHelper)
        {
            /// <summary>
            /// The body of a Web API request as text.
            /// </summary>
            public static string GetHttpContent(System.Net.Http.HttpRequestMessage request)
            {
                return request.Content.ReadAsStringAsync().Result;
            }
        }

        extension(ClientSyncCommunicatorRequestType)
        {
            // Request types the console's sync communicator raises and the customers' communicators test, which
            // 011's enum (Undefined 0, OutCharge 1, CenterCharge 2, OriginalData 3) lacks; numbered after its members.
            public static ClientSyncCommunicatorRequestType InOutCharge => (ClientSyncCommunicatorRequestType)4;
            public static ClientSyncCommunicatorRequestType DoorSet => (ClientSyncCommunicatorRequestType)5;
            public static ClientSyncCommunicatorRequestType CarOutDetail => (ClientSyncCommunicatorRequestType)6;
            // the same request (a car-out detail with its charge) under another name
            public static ClientSyncCommunicatorRequestType InOutChargeInfo => (ClientSyncCommunicatorRequestType)6;
        }

        extension(ResResult)
        {
            /// <summary>
            /// A ResResult read back from its JSON form (ErrCode, ErrMsg, Success, Data).
            /// </summary>
            public static ResResult Create(Newtonsoft.Json.Linq.JObject jObject)
            {
                ResResult result = new ResResult();
                if (jObject["ErrCode"] != null) result.ErrCode = jObject["ErrCode"].ToObject<int>();
                if (jObject["ErrMsg"] != null) result.ErrMsg = jObject["ErrMsg"].ToString();
                if (jObject["Success"] != null) result.Success = jObject["Success"].ToObject<bool>();
                result.Data = jObject["Data"];
                return result;
            }
        }

        private static readonly Random random = new Random();

        extension(ObjectFactory)
        {
            /// <summary>
            /// A string of the given number of random decimal digits.
            /// </summary>
            public static string GenerateRandomNumbers(int length)
            {
                StringBuilder sb = new StringBuilder(length);
                lock (random)
                {
                    for (int i = 0; i < length; i++)
                        sb.Append((char)('0' + random.Next(10)));
                }
                return sb.ToString();
            }
        }
    }
}
