using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TordeNia.CardSystem.Function
{
    /// <summary>
    /// DES helpers: text (operator passwords, the login cookie) to upper-case hex and back with the
    /// appSetting "Key" (XMLHelp.Key); and the 8-byte QR block (16 hex characters) with a hex key.
    /// </summary>
    public class DESEncrypt
    {
        public static string Encrypt(string Text)
        {
            return Encrypt(Text, XMLHelp.Key);
        }

        public static string Decrypt(string Text)
        {
            return Decrypt(Text, XMLHelp.Key);
        }

        /// <summary>
        /// DES-CBC (PKCS7) of the UTF-8 text; key and IV are the first 8 bytes of the UTF-8 key text (zero-filled).
        /// </summary>
        public static string Encrypt(string Text, string sKey)
        {
            using (DESCryptoServiceProvider des = Create(sKey))
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] input = Encoding.UTF8.GetBytes(Text);
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                    cs.Write(input, 0, input.Length);
                return StringHelperHex(ms.ToArray());
            }
        }

        public static string Decrypt(string Text, string sKey)
        {
            using (DESCryptoServiceProvider des = Create(sKey))
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] input = HexToBytes(Text);
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                    cs.Write(input, 0, input.Length);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// Only the licence serial file (Serial.txt) is read through this form. The licence check stays in
        /// force: no serial file is accepted here.
        /// </summary>
        public static string Decrypt(string Text, string sKey, bool isSerial)
        {
            throw new NotSupportedException("licence serial files are not accepted");
        }

        /// <summary>
        /// DES-ECB without padding of one 8-byte block given as 16 hex characters; key: 16 hex characters.
        /// </summary>
        public static string Encrypt_DES16(string data, string key)
        {
            using (DES des = CreateBlock(key))
                return StringHelperHex(des.CreateEncryptor().TransformFinalBlock(HexToBytes(data), 0, 8));
        }

        public static string Decrypt_DES16(string data, string key)
        {
            using (DES des = CreateBlock(key))
                return StringHelperHex(des.CreateDecryptor().TransformFinalBlock(HexToBytes(data), 0, 8));
        }

        private static DESCryptoServiceProvider Create(string sKey)
        {
            byte[] text = Encoding.UTF8.GetBytes(sKey ?? string.Empty);
            byte[] key = new byte[8];
            Array.Copy(text, key, Math.Min(8, text.Length));
            return new DESCryptoServiceProvider { Key = key, IV = key };
        }

        private static DES CreateBlock(string key)
        {
            DES des = DES.Create();
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.None;
            des.Key = HexToBytes(key);
            return des;
        }

        private static byte[] HexToBytes(string hex)
        {
            byte[] buffer = new byte[hex.Length / 2];
            for (int i = 0; i < buffer.Length; i++)
                buffer[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return buffer;
        }

        private static string StringHelperHex(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
    }
}
