// BJNetComm (the class was missing; written from its callers): the two calls the PELRIRIO packets make. encString_RC4_2
// enciphers the text's UTF-8 bytes with RC4 under the key in appSetting "pelririo.rc4Key" and hands back upper-case
// hex; decString undoes it (text that is not such hex is handed back as it is).
using System;
using System.Configuration;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    public static class BJNetComm
    {
        public static string encString_RC4_2(string text)
        {
            byte[] data = Rc4(Encoding.UTF8.GetBytes(text ?? string.Empty));
            StringBuilder sb = new StringBuilder(data.Length * 2);
            foreach (byte b in data) sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        public static string decString(string hex)
        {
            if (string.IsNullOrEmpty(hex) || hex.Length % 2 != 0) return hex;
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                if (!byte.TryParse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, null, out data[i]))
                    return hex;
            }
            return Encoding.UTF8.GetString(Rc4(data));
        }

        static byte[] Rc4(byte[] input)
        {
            byte[] key = Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["pelririo.rc4Key"] ?? string.Empty);
            if (key.Length == 0) throw new InvalidOperationException("appSetting pelririo.rc4Key is not set");
            byte[] s = new byte[256];
            for (int i = 0; i < 256; i++) s[i] = (byte)i;
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 0xFF;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
            }
            byte[] output = new byte[input.Length];
            for (int k = 0, i = 0, j = 0; k < input.Length; k++)
            {
                i = (i + 1) & 0xFF;
                j = (j + s[i]) & 0xFF;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
                output[k] = (byte)(input[k] ^ s[(s[i] + s[j]) & 0xFF]);
            }
            return output;
        }
    }
}
