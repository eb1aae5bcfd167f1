/*
 * Converts between .NET values and byte arrays laid out for an external data format. The byte
 * order comes from the isLittleEndianInData setting, read once in the static constructor. Every
 * numeric GetBytes and ToXxx method passes its buffer through the private Reverse helper, which
 * flips it only when the host's byte order differs from that setting, so encoding and decoding
 * under one setting round-trip. Strings are encoded with the platform default encoding or GB2312,
 * padded or cut to fixed widths, and decoded with trailing NUL characters trimmed. A six-byte date
 * layout, hex-string helpers and two fixed little-endian ushort variants complete the set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace tordenia.os.Util
{
    public class ExternalBitConverter
    {
        /// <summary>
        /// Set once by the static constructor and read by Reverse on every conversion; true means
        /// multi-byte values in the data put the least significant byte first.
        /// </summary>
        public static readonly bool IsLittleEndianInData;

        static ExternalBitConverter()
        {
            // Only the text "true", in any letter case, selects little-endian; any other text such
            // as "false" or "1" selects big-endian. A null value makes ToLower throw, and the
            // catch below then falls back to little-endian.
            String isLittle = Config.Get("isLittleEndianInData");
            try
            {
                IsLittleEndianInData = "true".Equals(isLittle.ToLower());//默认小端模式
            }
            catch
            {
                IsLittleEndianInData = true;
            }
        }

        #region GetBytes
        /// <summary>
        /// 6字节时间  
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(DateTime value)
        {
            // Layout is the year minus 2000, then month, day, hour, minute and second, one byte
            // each; for example 2024-03-05 08:09:10 gives 24,3,5,8,9,10. A date that
            // DateUtil.IsEmpty accepts stays all zeros.
            byte[] result = new byte[6];
            if (!DateUtil.IsEmpty(value))
            {
                result[0] = (byte)(value.Year -2000);
                result[1] = (byte)value.Month;
                result[2] = (byte)value.Day;
                result[3] = (byte)value.Hour;
                result[4] = (byte)value.Minute;
                result[5] = (byte)value.Second;
            }
            return result;
        }
        /// <summary>
        /// GB编码（基础数据）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytesStrGB(string value)
        {
            // GB2312 bytes with no padding or length limit; GetStringToGB and ToStringEncodingGB
            // are the matching decoders.
            return System.Text.Encoding.GetEncoding("GB2312").GetBytes(value);
        }

        /// <summary>
        /// 将字符串转为字节数组
        /// </summary>
        /// <param name="value">ASCII字符</param>
        /// <returns></returns>
        public static byte[] GetBytes(string value)
        {
            // Encoding.Default depends on the runtime: the system ANSI code page on .NET Framework
            // and UTF-8 on .NET Core and later, so non-ASCII text can have a different byte count
            // on different hosts.
            return System.Text.Encoding.Default.GetBytes(value);
        }

        /// <summary>
        /// 将字符串转为字节数组
        /// </summary>
        /// <param name="value">ASCII字符，不足剩余字节全部补0</param>
        /// <param name="minLength">字节最小长度</param>
        /// <returns></returns>
        public static byte[] GetBytes(string value, int minLength)
        {
            // A maxLength of 0 turns off truncation, so the result is at least minLength bytes and
            // may be longer.
            return GetBytes(value, minLength, 0);
        }

        /// <summary>
        /// 将字符串转为字节数组
        /// </summary>
        /// <param name="value">ASCII字符，不足剩余字节全部补0</param>
        /// <param name="minLength">字节最小长度</param>
        /// <param name="maxLength">字节最大长度</param>
        /// <returns></returns>
        public static byte[] GetBytes(string value, int minLength, int maxLength)
        {
            // Null or empty input still yields minLength zero bytes, so fixed-width fields keep
            // their size.
            if (string.IsNullOrEmpty(value))
            {
                return new byte[minLength];
            }

            byte[] result = System.Text.Encoding.Default.GetBytes(value);
            // Short results are zero-padded on the right, e.g. "AB" with minLength 4 becomes 41 42
            // 00 00. Results longer than maxLength are cut to maxLength bytes, counting bytes
            // rather than characters. A result that was padded is never truncated afterwards.
            if (result.Length < minLength)
            {
                byte[] newResult = new byte[minLength];
                result.CopyTo(newResult,0);
                result = newResult;
            }
            else if(maxLength>0 && result.Length > maxLength)
            {
                byte[] newResult = new byte[maxLength];
                Array.Copy(result, 0, newResult, 0, newResult.Length);
                result = newResult;
            }
            return result;
        }

        /// <summary>
        /// 将bool型转换为字节数组
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(bool value)
        {
            // BitConverter gives a single byte, 1 for true and 0 for false, so Reverse has no
            // visible effect here.
            byte[] result = BitConverter.GetBytes(value);
            Reverse(result);
            return result;
        }
        /// <summary>
        /// 判断是否含有非法字符
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool CheckBytesIsMath(byte[] value)
        {
            // Returns true when the GB2312 text contains at least one of the listed punctuation
            // characters, such as . ~ ! @ quotes, braces, parentheses or slashes; letters, digits
            // and Chinese characters never match.
            string strVal = System.Text.Encoding.GetEncoding("GB2312").GetString(value);
            Regex reg = new Regex("[.~!@#$%\\^\\+\\*&\\\\/\\?\\.{}()'`;=\"]");
            return reg.IsMatch(strVal);
        }
        
        /// <summary>
        /// Prefixes each ~, #, | and &amp; with a backslash, e.g. "a|b#c" becomes "a\|b\#c"; input
        /// without any of these is returned unchanged, and existing backslashes are not doubled.
        /// </summary>
        public static string ReplaceMathString(string sourceStr)
        {
            Regex reg = new Regex("[~#|&]");
            if (reg.IsMatch(sourceStr))
                sourceStr = sourceStr.Replace("~", "\\~").Replace("#", "\\#").Replace("|", "\\|").Replace("&", "\\&");
            return sourceStr;
        }

        /// <summary>
        /// 将char型转换为字节数组
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(char value)
        {
            byte[] result = System.BitConverter.GetBytes(value);
            Reverse(result);
            return result;
        }

        /// <summary>
        /// 将double型转换为字节数组 8 个字节
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(double value)
        {
            byte[] result = System.BitConverter.GetBytes(value);
            Reverse(result);
            return result;
        }

        /// <summary>
        /// 将float型转换为字节数组 4 个字节 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(float value)
        {
            byte[] result = System.BitConverter.GetBytes(value);
            Reverse(result);
            return result;
        }
        /// <summary>
        /// 将int型转换为字节数组4 个字节 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(int value)
        {
            // Example: 1 gives 00 00 00 01 when the data is big-endian and 01 00 00 00 when it is
            // little-endian, whatever the host order.
            byte[] result = System.BitConverter.GetBytes(value);
            Reverse(result);
            return result;
        }

        public static byte[] GetBytes(int value,int length)
        {
            // Length 1 keeps only the low byte, so 0x1234 gives 34. Length 2 casts to short,
            // keeping the low 16 bits. Any other length, including 0 or 3, gives the full four
            // bytes.
            switch (length)
            {
                case 1:
                    return new byte[] { (byte)value };
                case 2:
                    return GetBytes((short)value);
                default:
                    return GetBytes(value);
            }
        }

        /// <summary>
        /// 将long型转换为字节数组8 个字节 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(long value)
        {
            byte[] result = System.BitConverter.GetBytes(value);
            Reverse(result);
            return result;
        }

        /// <summary>
        /// 将short型转换为字节数组 2 个字节 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(short value)
        {
            byte[] result = System.BitConverter.GetBytes(value);
            Reverse(result);
            return result;
        }

        /// <summary>
        /// 将一个short类型的值根据指定的长度转为字节数组
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static byte[] GetBytes(short value,int length)
        {
            // Only length 1 narrows to the low byte; every other length returns two bytes in the
            // configured order.
            switch (length)
            {
                case 1:
                    return new byte[] { (byte)value };
                default:
                    return GetBytes(value);
            }
        }

        public static byte[] GetBytes(ushort value, int length)
        {
            switch (length)
            {
                case 1:
                    return new byte[] { (byte)value };
                default:
                    return GetBytes(value);
            }
        }

        /// <summary>
        /// 将uint型转换为字节数组 4 个字节 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(uint value)
        {
            byte[] result = System.BitConverter.GetBytes(value);
            Reverse(result);
            return result;
        }

        /// <summary>
        /// 将ulong型转换为字节数组 8 个字节 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(ulong value)
        {
            byte[] result = System.BitConverter.GetBytes(value);
            Reverse(result);
            return result;
        }

        /// <summary>
        /// 将ushort型转换为字节数组 2 个字节 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(ushort value)
        {
            byte[] result = System.BitConverter.GetBytes(value);
            Reverse(result);
            return result;
        }
        /// <summary>
        /// Always emits little-endian bytes and ignores IsLittleEndianInData;
        /// ToUInt16WithIsLittleEndian is the matching reader.
        /// </summary>
        public static byte[] GetBytesWithIsLittleEndian(ushort value)
        {
            byte[] result = System.BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(result);//转成小端
            }
            return result;
        }

        public static string GetHexStr(int value)
        {
            // Uses host byte order with no Reverse, so on a little-endian host 1 gives "01000000";
            // hex digits come out uppercase with the dashes removed.
            return System.BitConverter.ToString(System.BitConverter.GetBytes(value)).Replace("-", "");
        }

        public static byte[] GetBytesFromHexStr(string hexStr)
        {
            // Each pair of characters makes one byte, high nibble first, so "1A2F" gives 1A 2F. An
            // odd trailing character is dropped, and non-hex characters count as 0 through ToByte.
            int l = hexStr.Length / 2;
            byte[] data = new byte[l];
            for (int i = 0; i < l; i++)
            {
                int j = i * 2;
                data[i] = (byte)((ToByte(hexStr[j]) << 4) | ToByte(hexStr[j + 1]));
            }
            return data;
        }
        #endregion

        #region ToXxxx
        public static bool ToBoolean(byte[] value, int startIndex)
        {
            // Each reader copies its slice into a fresh buffer so that Reverse never reorders the
            // caller's array. Array.Copy throws if fewer bytes remain after startIndex than the
            // type needs.
            byte[] ss = new byte[1];
            Array.Copy(value, startIndex, ss, 0, 1);
            // One byte, so Reverse changes nothing; any non-zero byte reads as true.
            Reverse(ss);
            return System.BitConverter.ToBoolean(ss, 0);
        }

        public static char ToChar(byte[] value, int startIndex)
        {
            byte[] ss = new byte[2];
            Array.Copy(value, startIndex, ss, 0, 2);
            Reverse(ss);
            return System.BitConverter.ToChar(ss, 0);
        }

        public static double ToDouble(byte[] value, int startIndex)
        {
            byte[] ss = new byte[8];
            Array.Copy(value, startIndex, ss, 0, 8);
            Reverse(ss);
            return System.BitConverter.ToDouble(ss, 0);
        }

        public static Int16 ToInt16(byte[] value, int startIndex)
        {
            byte[] ss = new byte[2];
            Array.Copy(value, startIndex, ss, 0, 2);
            Reverse(ss);
            return System.BitConverter.ToInt16(ss, 0);
        }

        public static Int16 ToInt16(byte[] value, int startIndex, int length)
        {
            // Length 1 reads one byte as an unsigned value 0-255 with no sign extension; any other
            // length reads two bytes.
            switch (length)
            {
                case 1:
                    return value[startIndex];
                default:
                    return ToInt16(value, startIndex);
            }
        }

        /// <summary>
        /// Same dispatch as the Int16 overload, with both cases giving 0-65535.
        /// </summary>
        public static ushort ToUInt16(byte[] value, int startIndex, int length)
        {
            switch (length)
            {
                case 1:
                    return value[startIndex];
                default:
                    return ToUInt16(value, startIndex);
            }
        }

        public static Int32 ToInt32(byte[] value, int startIndex)
        {
            byte[] ss = new byte[4];
            Array.Copy(value, startIndex, ss, 0, 4);
            Reverse(ss);
            return System.BitConverter.ToInt32(ss, 0);
        }

        /// <summary>
        /// Length 1 gives 0-255, and length 2 goes through ToInt16 and is sign-extended, so bytes
        /// FF FE in big-endian data give -2 rather than 65534. Any other length reads four bytes.
        /// </summary>
        public static Int32 ToInt32(byte[] value, int startIndex, int length)
        {
            switch (length)
            {
                case 1:
                    return value[startIndex];
                case 2:
                    return ToInt16(value, startIndex);
                default:
                    return ToInt32(value, startIndex);
            }
        }

        public static Int64 ToInt64(byte[] value, int startIndex)
        {
            byte[] ss = new byte[8];
            Array.Copy(value, startIndex, ss, 0, 8);
            Reverse(ss);
            return System.BitConverter.ToInt64(ss, 0);
        }

        public static float ToSingle(byte[] value, int startIndex)
        {
            byte[] ss = new byte[4];
            Array.Copy(value, startIndex, ss, 0, 4);
            Reverse(ss);
            return System.BitConverter.ToSingle(ss, 0);
        }

        public static UInt16 ToUInt16(byte[] value, int startIndex)
        {
            byte[] ss = new byte[2];
            Array.Copy(value, startIndex, ss, 0, 2);
            Reverse(ss);
            return System.BitConverter.ToUInt16(ss, 0);
        }
        /// <summary>
        /// Always reads little-endian, so bytes 34 12 give 0x1234 whatever IsLittleEndianInData
        /// says.
        /// </summary>
        public static UInt16 ToUInt16WithIsLittleEndian(byte[] value, int startIndex)
        {
            byte[] ss = new byte[2];
            Array.Copy(value, startIndex, ss, 0, 2);

            if(!BitConverter.IsLittleEndian)
            {
                Array.Reverse(ss);//强制转成小端
            }
            return System.BitConverter.ToUInt16(ss, 0);
        }
        public static UInt32 ToUInt32(byte[] value, int startIndex)
        {
            byte[] ss = new byte[4];
            Array.Copy(value, startIndex, ss, 0, 4);
            Reverse(ss);
            return System.BitConverter.ToUInt32(ss, 0);
        }

        public static UInt64 ToUInt64(byte[] value, int startIndex)
        {
            byte[] ss = new byte[8];
            Array.Copy(value, startIndex, ss, 0, 8);
            Reverse(ss);
            return System.BitConverter.ToUInt64(ss, 0);
        }

        public static DateTime ToDateTime(byte[] value, int startIndex)
        {
            // A zero year byte is taken as an empty date, matching the all-zero output GetBytes
            // gives for an empty DateTime. Otherwise six bytes from startIndex are read.
            if (value[startIndex] == 0)
            {
                return DateTime.MinValue;
            }
            else
            {
                byte year = value[startIndex];
                byte month = value[startIndex + 1];
                byte day = value[startIndex + 2];
                byte hour = value[startIndex + 3];
                byte minute = value[startIndex + 4];
                byte seconds = value[startIndex + 5];
                // The DateTime constructor throws ArgumentOutOfRangeException for impossible
                // fields, such as month 0 or 13, or day 31 in a 30-day month.
                return new DateTime(2000 + year, month, day, hour, minute, seconds);
            }
        }
        #endregion

        #region 私有方法
        private static void Reverse(byte[] bytes)
        {
            // The host and the data each use one of two byte orders, so a single Array.Reverse
            // converts between them when they differ; when they match, the buffer is left as it
            // is.
            if (BitConverter.IsLittleEndian != IsLittleEndianInData)
            {
                System.Array.Reverse(bytes);
            }
        }
        #endregion

        #region 字符串处理

        /// <summary>
        /// 将接收到的字符串转为自己需要的形式（解码）
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string ToString(byte[] bytes)
        {
            // Trailing NUL padding is trimmed, undoing the zero padding GetBytes adds for
            // fixed-width fields.
            return RemoveEmptyChar(System.Text.Encoding.Default.GetString(bytes));
        }
        /// <summary>
        /// 将接收到的字符串转为自己需要的形式GB编码（解码）
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string GetStringToGB(byte[] bytes)
        {
            return RemoveEmptyChar(System.Text.Encoding.GetEncoding("GB2312").GetString(bytes));
        }
     

        public static string ToString(byte[] value, int startIndex, int count)
        {
            return RemoveEmptyChar(System.Text.Encoding.Default.GetString(value, startIndex, count));
        }
        /// <summary>
        /// 字节转字符解码方式GB(基础数据用)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static string ToStringEncodingGB(byte[] value, int startIndex, int count)
        {
            return RemoveEmptyChar(System.Text.Encoding.GetEncoding("GB2312").GetString(value, startIndex, count));
        }

        /// <summary>
        /// 字节转车牌号字符串
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static string ToCarNumberString(byte[] value, int startIndex)
        {
            // Reads exactly 12 bytes from startIndex, the same width GetCarNumberBytes writes.
            return ToString(value, startIndex, 12);
        }

        /// <summary>
        /// 车牌号字节数组
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetCarNumberBytes(string value)
        {
            // Passing 12 as both limits pads or cuts the encoded text to exactly 12 bytes.
            return GetBytes(value, 12, 12);
        }

        /// <summary>
        /// 让Ascii码中的字母和数字转换为HEX形式表示byte
        /// </summary>
        /// <param name="c">范围:0-9,A-F或a-f的char</param>
        /// <returns>char对应的数值(0-15),其他返回0</returns>
        private static int ToByte(char c)
        {
            // Uppercasing lets a-f match. The index in the digit string is the nibble value, so
            // 'f' gives 15, and a miss (-1) becomes 0.
            int index = "0123456789ABCDEF".IndexOf(char.ToUpper(c));
            byte result= (byte)(index < 0 ? 0 : index);
            return result;
        }

        /// <summary>
        /// 去掉尾部多余的空字符
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string RemoveEmptyChar(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Walks back from the end past NUL characters only; interior NULs and whitespace are
            // kept. For example "AB\0C\0\0" becomes "AB\0C", and an all-NUL string becomes empty.
            int l = value.Length - 1;
            for (; l >= 0; l--)
            {
                if (value[l] != (byte)0)
                    break;
            }
            return value.Substring(0, l + 1);
        } 
        #endregion
    }
}
