// Replacement for the WeChat message-crypt sample's Cryptography (not served): AES-256-CBC of the platform's messages,
// key = Base64(EncodingAESKey + "="), IV = first 16 key bytes; plain = 16 random bytes, 4-byte big-endian length, message, appid.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.WXServices
{
    public class Cryptography
    {
        public static string AesDecrypt(string input, string encodingAESKey, ref string appid)
        {
            byte[] key = Convert.FromBase64String(encodingAESKey + "=");
            byte[] iv = new byte[16];
            Array.Copy(key, iv, 16);
            byte[] plain;
            using (var aes = new RijndaelManaged { KeySize = 256, BlockSize = 128, Mode = CipherMode.CBC, Padding = PaddingMode.None, Key = key, IV = iv })
            using (var dec = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(input);
                plain = dec.TransformFinalBlock(data, 0, data.Length);
            }
            int pad = plain[plain.Length - 1];
            if (pad < 1 || pad > 32) pad = 0;
            int len = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(plain, 16));
            appid = Encoding.UTF8.GetString(plain, 20 + len, plain.Length - pad - 20 - len);
            return Encoding.UTF8.GetString(plain, 20, len);
        }

        public static string AesEncrypt(string input, string encodingAESKey, string appid)
        {
            byte[] key = Convert.FromBase64String(encodingAESKey + "=");
            byte[] iv = new byte[16];
            Array.Copy(key, iv, 16);
            // The 16-byte prefix is random bytes here, where the WeChat sample uses 16 random
            // alphanumeric characters; the receiver skips these 16 bytes either way.
            byte[] rand = new byte[16];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(rand);
            byte[] msg = Encoding.UTF8.GetBytes(input);
            byte[] app = Encoding.UTF8.GetBytes(appid);
            var ms = new MemoryStream();
            ms.Write(rand, 0, 16);
            ms.Write(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(msg.Length)), 0, 4);
            ms.Write(msg, 0, msg.Length);
            ms.Write(app, 0, app.Length);
            int pad = 32 - (int)(ms.Length % 32);
            for (int i = 0; i < pad; i++) ms.WriteByte((byte)pad);
            byte[] all = ms.ToArray();
            using (var aes = new RijndaelManaged { KeySize = 256, BlockSize = 128, Mode = CipherMode.CBC, Padding = PaddingMode.None, Key = key, IV = iv })
            using (var enc = aes.CreateEncryptor())
            {
                return Convert.ToBase64String(enc.TransformFinalBlock(all, 0, all.Length));
            }
        }
    }
}
