/*
 * Request for command 0x2101 that carries text. An 8-byte fixed header is followed by the text
 * encoded in code page 936 and cut to at most 53 bytes; byte 0 holds that length plus 7.
 */
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 设置LED信息
    /// </summary>
    public class X2101ReqPackage : ReqPackage
    {

        public X2101ReqPackage(string text)
        {
            if (string.IsNullOrEmpty(text))
                len = 0;
            else
            {
                var bytes = Encoding.GetEncoding(936).GetBytes(text);
                // Example: "ab" encodes to 2 bytes, giving a 10-byte payload whose byte 0 is 9; a
                // 60-byte text is cut to 53.
                len = bytes.Length > 53 ? 53 : bytes.Length;
            }

            Data = new byte[8 + len];
            Command = 0x2101;
            ReqRes = 0;

            Data[0] = (byte)(len + 7);
            Data[1] = 0x55;
            Data[2] = 0xBB;
            Data[3] = 0x00;
            Data[4] = (byte)'0';
            Data[5] = (byte)'=';
            Data[6] = (byte)'0';
            Data[7] = (byte)'6';

            Text = text;
        }

        /// <summary>
        /// Set in the constructor before Text is assigned, because the Text setter uses it to bound
        /// the copy.
        /// </summary>
        int len;

        private string Text
        {
            set
            {
                var bs = value == null ? null : Encoding.GetEncoding(936).GetBytes(value);
                if (bs != null && len > 0)
                {
                    for (int i = 0; i < len && i < 64; i++)
                    {
                        Data[8 + i] = bs[i];
                    }
                }
            }
        }
    }
}
