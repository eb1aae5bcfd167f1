/*
 * Converts between .NET values and the byte layouts used on the wire: numbers, a six-byte date,
 * fixed-length text fields and hex strings. Every multi-byte numeric conversion passes its
 * BitConverter buffer through the private Reverse. Reverse flips the bytes only when the host's
 * order differs from the order read from configuration in the static constructor, so one setting
 * governs both encoding and decoding. Text goes out zero-padded or cut to a field length, and
 * comes back with trailing NUL characters stripped by RemoveEmptyChar. The WithIsLittleEndian
 * variants and GetHexStr ignore that setting and use a fixed order or the host's order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace ALROREN.Monitor.CaCenter
{
    /// <summary>
    /// 在默认的BitConverter类.net提供的整型数据的字节排列方式都是低位在前高位在后
    /// 然而现存在的许多嵌入设备和协议将高位字节排到低位字节前面
    /// 所以此类应运而生
    /// </summary>
    public class ExternalBitConverter
    {
        /// <summary>
        /// 指示整数类型时是否使用小端顺序(低装字节在前)读取数据
        /// </summary>
        public static readonly bool IsLittleEndianInData;

        /// <summary>
        /// Only the text "true", in any letter case, selects little-endian data; any other
        /// configured text selects big-endian. If the conversion throws, for instance because a
        /// null value makes ToLower fail, the catch falls back to little-endian. On a little-endian
        /// host that means Reverse leaves bytes alone.
        /// </summary>
        static ExternalBitConverter()
        {
            string littleEndianStr = Config.Get("isLittleEndianInData");
            try
            {
                IsLittleEndianInData = "true".Equals(littleEndianStr.ToLower());
            }
            catch
            {
                IsLittleEndianInData = true;
            }
        }             

        /// <summary>
        /// Encodes a date as six single bytes: year minus 2000, then month, day, hour, minute and
        /// second. For example, 2023-05-06 14:30:00 becomes 23,5,6,14,30,0. Years outside 2000 to
        /// 2255 don't fit the byte and wrap in the unchecked cast. A date that DateUtil.IsEmpty
        /// reports as empty leaves all six bytes zero, which ToDateTime reads back as
        /// DateTime.MinValue.
        /// </summary>
        public static byte[] GetBytes(DateTime value)
        {
            byte[] bytes = new byte[6];
            if (!DateUtil.IsEmpty(value))
            {
                bytes[0] = (byte)(value.Year - 2000);
                bytes[1] = (byte)value.Month;
                bytes[2] = (byte)value.Day;
                bytes[3] = (byte)value.Hour;
                bytes[4] = (byte)value.Minute;
                bytes[5] = (byte)value.Second;
            }
            return bytes;
        }
        /// <summary>
        /// Always encodes with GB2312, whatever the system default code page is, and applies no
        /// padding or truncation.
        /// </summary>
        public static byte[] GetBytesStrGB(string value)
        {
            return Encoding.GetEncoding("GB2312").GetBytes(value);
        }

        /// <summary>
        /// Uses Encoding.Default, so the byte layout depends on the platform's default encoding; no
        /// field length is applied.
        /// </summary>
        public static byte[] GetBytes(string value)
        {
            return Encoding.Default.GetBytes(value);
        }

        /// <summary>
        /// Pads to minLength with zero bytes but never truncates, because a maxLength of 0 disables
        /// the cut.
        /// </summary>
        public static byte[] GetBytes(string value, int minLength)
        {
            return GetBytes(value, minLength, 0);
        }

        /// <summary>
        /// 在长度小于minLength时自动补0
        /// </summary>
        /// <param name="value"></param>
        /// <param name="minLength"></param>
        /// <param name="maxLength">最大长度,在长度大于minLength是按此长度截取,如果值小于等于0则不截取</param>
        /// <returns></returns>
        public static byte[] GetBytes(string value, int minLength, int maxLength)
        {
            // Null or empty input yields minLength zero bytes, so a missing value still fills its
            // whole field.
            if(string.IsNullOrEmpty(value))
            {
                return new byte[minLength];
            }            
            byte[] bytes = Encoding.Default.GetBytes(value);
            // Shorter output is copied into a zeroed minLength array. For example, "ABC" with
            // minLength 12 gives A,B,C followed by nine zero bytes, which RemoveEmptyChar strips
            // again when the field is read.
            if (bytes.Length < minLength)
            {
                byte[] newBytes = new byte[minLength];
                bytes.CopyTo(newBytes, 0);
                bytes = newBytes;
            }
            else if (maxLength > 0 && bytes.Length > maxLength)
            {
                // Reached only when the encoding is at least minLength bytes and maxLength is
                // positive; a 15-byte encoding with maxLength 12 keeps its first 12 bytes. The cut
                // counts bytes, so a multi-byte character can be split at the boundary.
                byte[] newBytes = new byte[maxLength];
                Array.Copy(bytes, 0, newBytes, 0, newBytes.Length);
                bytes = newBytes;
            }
            return bytes;
        }

        /// <summary>
        /// BitConverter gives a single byte for a bool, 1 for true and 0 for false, so Reverse has
        /// no effect here.
        /// </summary>
        public static byte[] GetBytes(bool value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Reverse(bytes);
            return bytes;
        }

        /// <summary>
        /// 检查字节数组是否存在特殊字符
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool CheckBytesIsMath(byte[] value)
        {
            // Decodes the bytes as GB2312 and returns true as soon as any one character of the
            // class appears, such as a period, quote, semicolon, slash, backslash, brace or
            // parenthesis. Letters, digits and spaces never match.
            string ReceTxt = Encoding.GetEncoding("GB2312").GetString(value);
            Regex MatchInput = new Regex("[.~!@#$%\\^\\+\\*&\\\\/\\?\\.{}()'`;=\"]");
            return MatchInput.IsMatch(ReceTxt);
        }
        /// <summary>
        /// 转义字符串中的特殊字符
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <returns></returns>
        public static string ReplaceMathString(string sourceStr)
        {
            // Puts a backslash before each ~, #, | and &; for example, "a#b|c" becomes "a\#b\|c".
            // The IsMatch test only skips the four Replace calls when none of these characters
            // occur. All other characters, including an existing backslash, pass through
            // unchanged.
            Regex MatchInput = new Regex("[~#|&]");
            if (MatchInput.IsMatch(sourceStr))
                sourceStr = sourceStr.Replace("~", "\\~").Replace("#", "\\#").Replace("|", "\\|").Replace("&", "\\&");
            return sourceStr;
        }

        public static byte[] GetBytes(char value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Reverse(bytes);
            return bytes;
        }
        public static byte[] GetBytes(double value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Reverse(bytes);
            return bytes;
        }
        public static byte[] GetBytes(float value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Reverse(bytes);
            return bytes;
        }
        /// <summary>
        /// Example with big-endian data configured on a little-endian host: 0x12345678 gives
        /// BitConverter bytes 78,56,34,12, which Reverse flips to 12,34,56,78.
        /// </summary>
        public static byte[] GetBytes(int value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Reverse(bytes);
            return bytes;
        }

        /// <summary>
        /// 按指定长度返回整数字节
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static byte[] GetBytes(int value, int length)
        {
            // Length 1 keeps only the low byte, so 300 becomes 44 (300 - 256). Length 2 casts to
            // short and keeps the low 16 bits in the configured order. Every other length,
            // including 3 or 8, gives the four bytes of the int.
            switch (length)
            {
                case 1:
                    return new byte[] { (byte)value };
                case 2:
                    return ExternalBitConverter.GetBytes((short)value);
                default:
                    return ExternalBitConverter.GetBytes(value);
            }
        }

        public static byte[] GetBytes(long value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Reverse(bytes);
            return bytes;
        }
        public static byte[] GetBytes(short value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Reverse(bytes);
            return bytes;
        }

        /// <summary>
        /// 按指定长度返回整数字节
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static byte[] GetBytes(short value, int length)
        {
            // Length 1 keeps only the low byte, with no ordering; any other length gives the two
            // ordered bytes.
            int type = length;
            switch (type)
            {
                case 1:
                    return new byte[] { (byte)value };
                default:
                    return ExternalBitConverter.GetBytes(value);
            }
        }

        public static byte[] GetBytes(ushort value, int length)
        {
            // Same split as the short overload: one raw low byte for length 1, otherwise two bytes
            // in the configured order.
            int type = length;
            switch (type)
            {
                case 1:
                    return new byte[] { (byte)value };
                default:
                    return ExternalBitConverter.GetBytes(value);
            }
        }

        public static byte[] GetBytes(uint value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Reverse(bytes);
            return bytes;
        }
        public static byte[] GetBytes(ulong value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Reverse(bytes);
            return bytes;
        }

        public static byte[] GetBytes(ushort value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Reverse(bytes);
            return bytes;
        }

        /// <summary>
        /// Always produces little-endian bytes, whatever IsLittleEndianInData says, because the
        /// array is reversed only on a big-endian host. For example, 0x1234 gives 34,12.
        /// </summary>
        public static byte[] GetBytesWithIsLittleEndian(ushort value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return bytes;
        }

        /// <summary>
        /// 返回整形的16进制字符串，注意返回的结果高低位与源数组关系
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetHexStr(int value)
        {
            // Uses the host's order without calling Reverse and always yields eight uppercase hex
            // digits. On a little-endian host, 1 gives "01000000" and 0x1234 gives "34120000".
            return BitConverter.ToString(BitConverter.GetBytes(value)).Replace("-", "");
        }

        /// <summary>
        /// 根据16进制字符串返回16进制数组
        /// </summary>
        /// <param name="hexStr"></param>
        /// <returns></returns>
        public static byte[] GetBytesFromHexStr(string hexStr)
        {
            // Reads two characters per byte, the first as the high nibble; "0aFF" gives 0x0A,0xFF.
            // An odd trailing character is dropped by the integer division, and an empty string
            // gives an empty array.
            int length = hexStr.Length / 2;
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                int position = i * 2;
                bytes[i] = (byte)(ToByte(hexStr[position]) << 4 | ToByte(hexStr[position + 1]));
            }
            return bytes;
        }

        /// <summary>
        /// 从指定的位置返回boolean类型的值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static bool ToBoolean(byte[] value, int startIndex)
        {
            // The byte is copied first because Reverse works in place; every To* method does this
            // so the caller's buffer is never reordered. Any nonzero byte reads as true.
            byte[] newByte = new byte[1];
            Array.Copy(value, startIndex, newByte, 0, 1);
            Reverse(newByte);
            return BitConverter.ToBoolean(newByte, 0);
        }
        /// <summary>
        /// 从指定的位置返回char类型的值(2个字节)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static char ToChar(byte[] value, int startIndex)
        {
            byte[] newByte = new byte[2];
            Array.Copy(value, startIndex, newByte, 0, 2);
            Reverse(newByte);
            return BitConverter.ToChar(newByte, 0);
        }
        /// <summary>
        /// 从指定的位置返回double类型的值(8个字节)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static double ToDouble(byte[] value, int startIndex)
        {
            byte[] newByte = new byte[8];
            Array.Copy(value, startIndex, newByte, 0, 8);
            Reverse(newByte);
            return BitConverter.ToDouble(newByte, 0);
        }
        /// <summary>
        /// 从指定的位置返回short类型的值(2个字节)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static short ToInt16(byte[] value, int startIndex)
        {
            // With big-endian data on a little-endian host, bytes 0x01,0x02 are copied, flipped to
            // 0x02,0x01 and read as 258. If fewer than two bytes remain after startIndex,
            // Array.Copy throws.
            byte[] newByte = new byte[2];
            Array.Copy(value, startIndex, newByte, 0, 2);
            Reverse(newByte);
            return BitConverter.ToInt16(newByte, 0);
        }
        /// <summary>
        /// 返回指定的值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <param name="length">指定的长度</param>
        /// <returns></returns>
        public static short ToInt16(byte[] value, int startIndex, int length)
        {
            // Length 1 returns the raw byte as 0 to 255, with no sign extension; any other length
            // reads two ordered bytes as a signed value.
            int type = length;
            switch (type)
            {
                case 1:
                    return value[startIndex];
                default:
                    return ExternalBitConverter.ToInt16(value, startIndex);
            }
        }

        public static ushort ToUInt16(byte[] value, int startIndex, int length)
        {
            int type = length;
            switch (type)
            {
                case 1:
                    return (ushort)value[startIndex];
                default:
                    return ExternalBitConverter.ToUInt16(value, startIndex);
            }
        }

        /// <summary>
        /// 从指定的位置返回int类型的值(4个字节)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static int ToInt32(byte[] value, int startIndex)
        {
            byte[] newByte = new byte[4];
            Array.Copy(value, startIndex, newByte, 0, 4);
            Reverse(newByte);
            return BitConverter.ToInt32(newByte, 0);
        }
        /// <summary>
        /// 返回指定的值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <param name="length">指定的长度</param>
        /// <returns></returns>
        public static int ToInt32(byte[] value, int startIndex, int length)
        {
            // Length 1 gives 0 to 255. Length 2 reads a signed 16-bit value and sign-extends it,
            // so big-endian bytes FF,FE give -2 rather than 65534. Other lengths read four bytes.
            int type = length;
            switch (type)
            {
                case 1:
                    return value[startIndex];
                case 2:
                    return ExternalBitConverter.ToInt16(value, startIndex);
                default:
                    return ExternalBitConverter.ToInt32(value, startIndex);
            }
        }
        /// <summary>
        /// 从指定的位置返回long类型的值(8个字节)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static long ToInt64(byte[] value, int startIndex)
        {
            byte[] newByte = new byte[8];
            Array.Copy(value, startIndex, newByte, 0, 8);
            Reverse(newByte);
            return BitConverter.ToInt64(newByte, 0);
        }
        /// <summary>
        /// 从指定的位置返回float类型的值(4个字节)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static float ToSingle(byte[] value, int startIndex)
        {
            byte[] newByte = new byte[4];
            Array.Copy(value, startIndex, newByte, 0, 4);
            Reverse(newByte);
            return BitConverter.ToSingle(newByte, 0);
        }
        /// <summary>
        /// 从指定的位置返回ushort类型的值(2个字节)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static ushort ToUInt16(byte[] value, int startIndex)
        {
            byte[] newByte = new byte[2];
            Array.Copy(value, startIndex, newByte, 0, 2);
            Reverse(newByte);
            return BitConverter.ToUInt16(newByte, 0);
        }

        /// <summary>
        /// Reads little-endian regardless of configuration, mirroring GetBytesWithIsLittleEndian;
        /// bytes 34,12 give 0x1234.
        /// </summary>
        public static ushort ToUInt16WithIsLittleEndian(byte[] value, int startIndex)
        {
            byte[] newByte = new byte[2];
            Array.Copy(value, startIndex, newByte, 0, 2);
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(newByte);
            }
            return BitConverter.ToUInt16(newByte, 0);
        }

        /// <summary>
        /// 从指定的位置返回uint类型的值(4个字节)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static uint ToUInt32(byte[] value, int startIndex)
        {
            byte[] newByte = new byte[4];
            Array.Copy(value, startIndex, newByte, 0, 4);
            Reverse(newByte);
            return BitConverter.ToUInt32(newByte, 0);
        }
        /// <summary>
        /// 从指定的位置返回ulong类型的值(8个字节)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static ulong ToUInt64(byte[] value, int startIndex)
        {
            byte[] newByte = new byte[8];
            Array.Copy(value, startIndex, newByte, 0, 8);
            Reverse(newByte);
            return BitConverter.ToUInt64(newByte, 0);
        }

        /// <summary>
        /// 从指定的位置返回时间类型的值(6个字节)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(byte[] value, int startIndex)
        {
            // A zero first byte means no date, matching the six zeros GetBytes writes for an empty
            // date. A date in the year 2000 also has a zero year byte, so it too comes back as
            // MinValue.
            if (value[startIndex] == 0)
            {
                return DateTime.MinValue;
            }

            byte year = value[startIndex];
            byte month = value[startIndex + 1];
            byte day = value[startIndex + 2];
            byte hour = value[startIndex + 3];
            byte minute = value[startIndex + 4];
            byte second = value[startIndex + 5];
            // Month, day and time bytes go straight to the DateTime constructor, so out-of-range
            // values such as month 0 or 13 throw ArgumentOutOfRangeException.
            return new DateTime(year + 2000 , month , day , hour , minute , second);
        }

        /// <summary>
        /// Reverses the array in place, and only when the host byte order and the configured data
        /// order differ. Every caller passes a freshly made array, so shared buffers are never
        /// touched.
        /// </summary>
        private static void Reverse(byte[] bytes)
        {
            //在设备端使用的是高位在前，低位在后的排列方式
            if (BitConverter.IsLittleEndian != IsLittleEndianInData)
            {
                Array.Reverse(bytes);
            }
        }

        /* 以上是转换为字节数组的方法，比较简单所以全部有按类型区分的重载方法
        * 以下是转换到字符串或字符数组类型的方法，由于不同类型的处理方式相近所以只保留最常用的重载
        */

        /// <summary>
        /// 从字节数组中转换为字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string ToString(byte[] bytes)
        {            
            // Decodes with Encoding.Default and drops trailing NUL padding, undoing the
            // zero-filled fields that GetBytes(string, int, int) writes.
            return RemoveEmptyChar(Encoding.Default.GetString(bytes));
        }

        /// <summary>
        /// GB2312解码
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string GetStringToGB(byte[] bytes)
        {
            return RemoveEmptyChar(Encoding.GetEncoding("GB2312").GetString(bytes));
        }

        /// <summary>
        /// 从指定字节数组中转换为指定长度的字符串
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex">开始转换的字节数组位置</param>
        /// <param name="count">长度</param>
        /// <returns></returns>
        public static string ToString(byte[] value, int startIndex, int count)
        {
            // Decodes exactly count bytes from startIndex, so a fixed-width field is read without
            // touching its neighbours; trailing NULs are then removed.
            return RemoveEmptyChar(Encoding.Default.GetString(value, startIndex, count));
        }

        /// <summary>
        /// 用GB2312解码
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string ToStringEncodingGB(byte[] value, int startIndex, int count)
        {
            return RemoveEmptyChar(Encoding.GetEncoding("GB2312").GetString(value, startIndex, count));
        }

        /// <summary>
        /// 从字节数组中返回车牌字符串
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static string ToCarNumberString(byte[] value, int startIndex)
        {
            // A plate field is a fixed 12 bytes in the default encoding; GetCarNumberBytes writes
            // the same width by padding or cutting to 12.
            return ToString(value, startIndex, 12);
        }

        /// <summary>
        /// 将字符串转为车牌字节码
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetCarNumberBytes(string value)
        {
            return GetBytes(value, 12, 12);
        }

        private static int ToByte(char c)
        {
            // Maps a hex digit to 0 to 15 after upper-casing it. A character outside 0-9 and A-F
            // gives IndexOf -1, which the unchecked byte cast turns into 255.
            byte b = (byte)"0123456789ABCDEF".IndexOf(char.ToUpperInvariant(c));
            return b;
        }
        /// <summary>
        /// 移除转换后的空白字符
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string RemoveEmptyChar(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Scans back from the end past NUL characters only. "AB\0\0" becomes "AB" and an
            // all-NUL string becomes empty, while NULs or spaces before the last other character
            // are kept.
            int lenth = value.Length - 1;
            for (;lenth >= 0; lenth--)
            {
                if (value[lenth] != '\0')
                {
                    break;
                }
            }

            return value.Substring(0 , lenth + 1);
        }
    }
}
