using System;
using System.Text;
using sun.misc;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// BASE64Encoder.encode as the Java original gives it: Base64 text in lines of 76 characters, no line ending after the last
    /// </summary>
    public static class Base64EncoderExtensions
    {
        public static string encode(this BASE64Encoder encoder, byte[] data)
        {
            string base64 = Convert.ToBase64String(data);
            var sb = new StringBuilder();
            for (int i = 0; i < base64.Length; i += 76)
            {
                if (i > 0) sb.Append(Environment.NewLine);
                sb.Append(base64, i, Math.Min(76, base64.Length - i));
            }
            return sb.ToString();
        }
    }
}
