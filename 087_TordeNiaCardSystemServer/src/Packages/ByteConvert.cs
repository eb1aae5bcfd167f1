/*
 * Converts between ushort values, fixed-width byte fields and hex strings for the packet code. The
 * instance pair TwoByteToUshort and UshortToTwoByte implements IByteConvert; as the default
 * converter, it is what BytePack and HeaderPackage use for the 16-bit header fields and the
 * checksum, always most significant byte first. The static helpers handle hex text and padded
 * string fields, and BufferToHexString delegates to ByteHelper.
 */
using System;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    public class ByteConvert : IByteConvert
    {
        /// <summary>
        /// Reads input[0] as the high byte and input[1] as the low byte and ignores any further
        /// bytes, so {0x02, 0xD1} gives 0x02D1 = 721. It needs at least two elements.
        /// </summary>
        public ushort TwoByteToUshort(byte[] input)
        {
            return (ushort)((input[0] << 8) + input[1]);
        }

        /// <summary>
        /// This is the inverse of TwoByteToUshort: 721 becomes {0x02, 0xD1}.
        /// </summary>
        public byte[] UshortToTwoByte(ushort input)
        {
            var td = new byte[2];
            td[0] = (byte)(input >> 8);
            td[1] = (byte)(input & 0xff);

            return td;
        }
        /// <summary>
        /// 16进制字符串亦可以看作是字节数组的字符串表示形式
        /// </summary>
        /// <param name="data">例：02D1</param>
        /// <returns>返回正常字符串字节数组,例：0x02,0xD1</returns>
        public static byte[] HexStringToBuffer(string data)
        {
            // Null, empty and odd-length input are rejected because each byte needs exactly two
            // hex digits; Convert.ToByte then throws on any pair that is not hex.
            if (string.IsNullOrEmpty(data) || data.Length % 2 > 0)
            {
                throw new Exception("uncorrect hex string");
            }

            var buf = new byte[data.Length / 2];
            for (int i = 0; i < buf.Length; i++)
            {
                // i << 1 is the offset of byte i's two digits, so "02D1" yields 0x02 from offset 0
                // and 0xD1 from offset 2.
                buf[i] = Convert.ToByte(data.Substring(i << 1, 2), 16);
            }

            return buf;
        }

        /// <summary>
        /// 字节数组转成16进制字符串
        /// </summary>
        /// <param name="buffer">例:0x02,0xD1</param>
        /// <returns>返回正常字符串例：02D1</returns>
        public static string BufferToHexString(byte[] buffer)
        {
            // The output has two uppercase hex digits per byte, so {0x02, 0xD1} gives "02D1".
            return ByteHelper.BytesToHexString(buffer);
        }



        /// <summary>
        /// 将传入的字符串填充0后转换成byte数组,并设定其长度为maxlen
        /// </summary>
        public static byte[] StringToBytesFixZero(string data, int maxlen)
        {
            if (data == null)
            {
                data = "";
            }
            // Null and empty both yield maxlen bytes of 0x00, not ASCII '0' characters.
            if (string.IsNullOrEmpty(data))
            {
                return new byte[maxlen];
            }

            // The text is left-padded with the character '0' to maxlen and encoded as UTF-8, so
            // "123" with maxlen 6 becomes the bytes of "000123" (0x30 0x30 0x30 0x31 0x32 0x33).
            byte[] source = System.Text.Encoding.UTF8.GetBytes(data.PadLeft(maxlen, '0'));

            byte[] target = new byte[maxlen];

            // When the encoding is longer than maxlen, the leftmost bytes are dropped: "1234567"
            // with maxlen 4 keeps "4567".
            if (source.Length > maxlen)
            {
                Array.Copy(source, source.Length - maxlen, target, 0, target.Length);
            }
            else if (source.Length == maxlen)
            {
                // In this case the returned array is the encoder's own array rather than the
                // preallocated target.
                target = source;
            }
            else
            {
                Array.Copy(source, 0, target, target.Length - source.Length, source.Length);
            }

            return target;
        }

        public static string BytesToStringFix(byte[] data)
        {
            // Decodes with Encoding.Default, removes every NUL character anywhere in the text,
            // then trims surrounding whitespace, so zero-filled and space-filled fields both read
            // back as their content.
            return Encoding.Default.GetString(data).Replace("\0", "").Trim();
        }

        public static string BytesToStringFix(byte[] data, int startIndex, int len)
        {
            // Copies len bytes starting at startIndex out of a larger buffer; Array.Copy throws if
            // that range runs past the end of data.
            var buffer = new byte[len];
            Array.Copy(data, startIndex, buffer, 0, len);

            return BytesToStringFix(buffer);
        }

        public static byte[] StringToBytesFixEmpty(string data, int maxlen)
        {
            // The padding is the opposite of StringToBytesFixZero: the text is left-aligned, cut
            // to maxlen bytes and padded on the right with spaces (0x20), so "AB" with maxlen 4
            // gives 41 42 20 20.
            var sq = Encoding.Default.GetBytes(data);
            var td = new byte[maxlen];

            if (sq.Length >= maxlen)
            {
                Array.Copy(sq, 0, td, 0, td.Length);
            }
            else
            {
                Array.Copy(sq, 0, td, 0, sq.Length);
                for (int i = sq.Length; i < td.Length; i++)
                {
                    td[i] = 0x20;
                }
            }
            return td;
        }

        /// <summary>
        /// Reverses the byte order of a hex string pair by pair: "02D1" becomes "D102", with i = 0
        /// taking the last pair and i = 1 the first. The same length checks as HexStringToBuffer
        /// apply.
        /// </summary>
        public static string ReverseHexString(string data)
        {
            if (string.IsNullOrEmpty(data) || data.Length % 2 > 0)
            {
                throw new Exception("uncorrect hex string");
            }

            int byteCount = data.Length / 2;

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < byteCount; i++)
            {
                sb.Append(data.Substring(data.Length - (i + 1) * 2, 2));
            }

            return sb.ToString();
        }
    }
}
