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
            string text = Convert.ToBase64String(data);
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i += 76)
            {
                if (i > 0) sb.Append(Environment.NewLine);
                sb.Append(text, i, Math.Min(76, text.Length - i));
            }
            return sb.ToString();
        }
    }
}
