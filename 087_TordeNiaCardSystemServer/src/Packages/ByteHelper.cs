/*
 * Static conversions between numbers, dates, hex text, BCD and byte arrays; Package repeats most
 * of them as instance methods. Integers are always written most significant byte first. Dates are
 * counted from the Unix epoch, either in seconds over four bytes or in whole days over two bytes,
 * and DateTime.Kind is not consulted.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    public class ByteHelper
    {
        public static byte[] UIntToFourByte(uint arg)
        {
            byte[] nums = new byte[4];

            nums[0] = (byte)((arg >> 24) & 0xff);
            nums[1] = (byte)((arg >> 16) & 0xff);
            nums[2] = (byte)((arg >> 8) & 0xff);
            nums[3] = (byte)((arg >> 0) & 0xff);

            return nums;
        }
        public static uint FourByteToUInt(byte[] fourBytes)
        {
            uint result = 0;
            // Exactly four bytes are required; {0x00, 0x00, 0x01, 0x00} gives 256.
            if (fourBytes == null || fourBytes.Length != 4)
                throw new ArgumentException();
            result = ((uint)fourBytes[0] << 24) + ((uint)fourBytes[1] << 16) + ((uint)fourBytes[2] << 8) + fourBytes[3];
            return result;
        }

        public static byte[] UShortToTwoByte(ushort arg)
        {
            byte[] nums = new byte[2];

            nums[0] = (byte)((arg >> 8) & 0xff);
            nums[1] = (byte)((arg >> 0) & 0xff);

            return nums;
        }
        public static ushort TwoByteToUShort(byte[] twoBytes)
        {
            ushort result = 0;
            // Exactly two bytes are required; {0x12, 0x34} gives 0x1234.
            if (twoBytes == null || twoBytes.Length != 2)
                throw new ArgumentException();
            result = (ushort)((twoBytes[0] << 8) + twoBytes[1]);
            return result;
        }

        public static byte[] DateTimeToFourByte(DateTime date)
        {
            byte[] nums = new byte[4];
            // Subtracting the epoch ignores DateTime.Kind, so a local or UTC value is encoded as
            // is, and the uint cast drops fractional seconds.
            TimeSpan ts = date - new DateTime(1970, 1, 1);
            uint arg = (uint)ts.TotalSeconds;
            nums[0] = (byte)((arg >> 24) & 0xff);
            nums[1] = (byte)((arg >> 16) & 0xff);
            nums[2] = (byte)((arg >> 8) & 0xff);
            nums[3] = (byte)((arg >> 0) & 0xff);
            return nums;
        }

        public static DateTime FourByteToDateTime(byte[] bytes)
        {
            if (bytes == null || bytes.Length != 4)
                throw new ArgumentException();
            uint arg = FourByteToUInt(bytes);
            // This is the inverse of DateTimeToFourByte; the result has DateTimeKind.Unspecified.
            return new DateTime(1970, 1, 1).AddSeconds(arg);
        }

        public static byte[] DateTimeToTwoByte(DateTime date)
        {
            byte[] nums = new byte[2];

            TimeSpan ts = date - new DateTime(1970, 1, 1);
            // Counts whole days since the epoch and keeps only the low 16 bits, so day 19000 is
            // written as 0x4A 0x38.
            uint arg = (uint)ts.TotalDays;
            nums[0] = (byte)((arg >> 8) & 0xff);
            nums[1] = (byte)((arg >> 0) & 0xff);
            return nums;
        }

        public static DateTime TwoByteToDateTime(byte[] bytes)
        {
            // Two or more bytes are accepted, and only the first two are read.
            if (bytes == null || bytes.Length < 2)
                throw new ArgumentException();
            int arg = bytes[0] * 256 + bytes[1];
            return new DateTime(1970, 1, 1).AddDays(arg);
        }

        /// <summary>
        /// 字符串转换成字节数组
        /// </summary>
        /// <param name="hex">字符串中的每个字符将转换成一个字节，长度为字符串长度除以2，10进制字符:0~9；ascii字符：A~Z或a~z</param>
        /// <returns></returns>
        public static byte[] HexStringToBytes(string hex)
        {
            // An odd-length string gets a leading '0', so "ABC" becomes {0x0A, 0xBC}; byte.Parse
            // throws on characters that are not hex.
            if (hex.Length % 2 != 0)
                hex = "0" + hex;
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < hex.Length; i += 2)
            {
                var charsOfBytes = new string(new char[] { hex[i], hex[i + 1] });
                bytes[i / 2] = byte.Parse(charsOfBytes, NumberStyles.AllowHexSpecifier);
            }
            return bytes;
        }

        /// <summary>
        /// 字节数组转换成字符串
        /// </summary>
        /// <param name="value">字符串中的每个字符将转换成一个字节，长度为字符串长度除以2，10进制字符:0~9；ascii字符：A~Z或a~z</param>
        /// <returns></returns>
        public static string BytesToHexString(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                // Convert.ToString gives lowercase hex without padding, so single digits are
                // zero-padded before the final upper-casing: {0x02, 0xD1} gives "02D1".
                string item = Convert.ToString(b, 16);
                if (item.Length == 1)
                {
                    item = "0" + item;
                }
                sb.Append(item);
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// 字符串转BCD
        /// </summary>
        /// <param name="value">字符串长度必须是偶数位BCD用于时间测试，可根据需要隔1个字符添加一个：和"/"时间分隔符</param>
        /// <returns></returns>
        public static byte[] StringToBCD(string str)
        {
            string length = str;
            // Only strings made entirely of digits are encoded; null, blank or any other input
            // returns null.
            if (!string.IsNullOrWhiteSpace(str) && length.All(i => char.IsDigit(i)))
            {
                if (length.Length % 2 != 0)
                {
                    length = "0" + length;
                }
                byte[] bcd = new byte[length.Length / 2];
                for (int idx = 0; idx < length.Length; idx++)
                {
                    int val = length[idx] - '0';
                    // Even positions fill the high nibble and odd positions the low nibble, so
                    // "123" becomes "0123" and then {0x01, 0x23}.
                    int shift = (idx % 2) == 0 ? 4 : 0;
                    bcd[idx / 2] = ByteExtensions.SetBitValue(bcd[idx / 2], (byte)val, shift, 4);
                }
                return bcd;
            }
            else return null;
        }
    }
}
