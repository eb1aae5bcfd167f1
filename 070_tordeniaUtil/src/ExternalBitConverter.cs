/*
 * Converts values to and from fixed-width byte fields whose byte order comes from configuration
 * rather than from the host. Numbers pass through BitConverter and then the shared Reverse step,
 * which flips the bytes only when host order and the configured data order differ. Each To* reader
 * copies its field into a scratch array first, so the caller's buffer is never reordered. Strings
 * use Encoding.Default, with zero padding on write and trailing-zero trimming on read. Dates use a
 * six-byte layout whose all-zero form means no value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace tordenia.Util
{
    /// <summary>
    /// 转换指定数据为特殊的字节或与特殊字节进行转换
    /// </summary>
    public class ExternalBitConverter
    {
        /// <summary>
        /// 从配置文件中读取对应的省指定的大小端模式
        /// </summary>
        public static readonly bool IsLittleEndianInData = false;

        /// <summary>
        /// Runs once before any member is used and replaces the field's default. Only a configured
        /// value of "true", in any letter case, selects little-endian data, and any other text
        /// selects big-endian. If reading or lowering the value throws, for example when Config.Get
        /// returns null, the catch selects little-endian.
        /// </summary>
        static ExternalBitConverter()
        {
            string type = Config.Get("isLittleEndianInData");
            try
            {
                IsLittleEndianInData = "true".Equals(type.ToLower());
            }
            catch {
                IsLittleEndianInData = true;
            }
        }

        /// <summary>
        /// 转换时间为BCD码格式字节
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(DateTime value)
        {
            // All six bytes stay zero for an empty date, which ToDateTime reads back as no value.
            byte[] dateBytes = new byte[6];
            if (!DateUtil.IsEmpty(value))
            {
                // Each field is stored as its plain binary byte value, not as packed decimal
                // digits. The year is kept as an offset from 2000, so 2023 is stored as 23.
                dateBytes[0] = (byte)(value.Year - 2000);
                dateBytes[1] = (byte)value.Month;
                dateBytes[2] = (byte)value.Day;
                dateBytes[3] = (byte)value.Hour;
                dateBytes[4] = (byte)value.Minute;
                dateBytes[5] = (byte)value.Second;
            }
            return dateBytes;
        }

        /// <summary>
        /// 转换字符串为字节
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetBytes(string value)
        {
            // No padding or truncation is applied, so the length equals the encoded length.
            return Encoding.Default.GetBytes(value);
        }

        /// <summary>
        /// 转换字符串为字节
        /// </summary>
        /// <param name="value">待转换的字符串</param>
        /// <param name="minLength">转换后最小的长度</param>
        /// <returns></returns>
        public static byte[] GetBytes(string value, int minLength)
        {
            return GetBytes(value, minLength, 0);
        }

        /// <summary>
        /// 转换字符串为字节
        /// </summary>
        /// <param name="value">待转换的字符串</param>
        /// <param name="minLength">转换后最小的长度</param>
        /// <param name="maxLength">转换后最大的长度</param>
        /// <returns></returns>
        public static byte[] GetBytes(string value , int minLength, int maxLength)
        {
            // Null or empty input still yields minLength zero bytes, so a fixed-width field keeps
            // its width.
            if (string.IsNullOrEmpty(value))
            {
                return new byte[minLength];
            }
            byte[] res = Encoding.Default.GetBytes(value);
            // Shorter output is zero-padded at the end, so a 3-byte encoding with minLength 8
            // gives 8 bytes with the last 5 zero. RemoveEmptyChar strips that padding again when
            // the field is read.
            if (res.Length < minLength)
            {
                byte[] result = new byte[minLength];
                res.CopyTo(result, 0);
                res = result;
            }
            else if (maxLength > 0 && res.Length > maxLength)
            {
                // A maxLength of 0 or less means no cap. Otherwise a longer encoding keeps only
                // its first maxLength bytes, cut at a byte boundary.
                byte[] result = new byte[maxLength];
                Array.Copy(res, 0, result, 0, result.Length);
                res = result;
            }
            return res;
        }

        /// <summary>
        /// A bool is one byte, so Reverse never changes it, but the call keeps the same shape as
        /// the other writers.
        /// </summary>
        public static byte[] GetBytes(bool value)
        {
            byte[] tmp =  BitConverter.GetBytes(value);
            Reverse(tmp);
            return tmp;
        }

        public static byte[] GetBytes(char value)
        {
            byte[] tmp = BitConverter.GetBytes(value);
            Reverse(tmp);
            return tmp;
        }

        public static byte[] GetBytes(double value)
        {
            byte[] tmp = BitConverter.GetBytes(value);
            Reverse(tmp);
            return tmp;
        }

        public static byte[] GetBytes(float value)
        {
            byte[] tmp = BitConverter.GetBytes(value);
            Reverse(tmp);
            return tmp;
        }

        /// <summary>
        /// With big-endian data on a little-endian host, 1 is written as {0,0,0,1}.
        /// </summary>
        public static byte[] GetBytes(int value)
        {

            byte[] tmp = BitConverter.GetBytes(value);
            Reverse(tmp);
            return tmp;
        }

        public static byte[] GetBytes(long value)
        {
            byte[] tmp = BitConverter.GetBytes(value);
            Reverse(tmp);
            return tmp;
        }

        public static byte[] GetBytes(short value)
        {
            byte[] tmp = BitConverter.GetBytes(value);
            Reverse(tmp);
            return tmp;
        }

        public static byte[] GetBytes(uint value)
        {
            byte[] tmp = BitConverter.GetBytes(value);
            Reverse(tmp);
            return tmp;
        }

        public static byte[] GetBytes(ulong value)
        {
            byte[] tmp = BitConverter.GetBytes(value);
            Reverse(tmp);
            return tmp;
        }

        public static byte[] GetBytes(ushort value)
        {
            byte[] tmp = BitConverter.GetBytes(value);
            Reverse(tmp);
            return tmp;
        }

        public static bool ToBoolean(byte[] value, int startIndex)
        {
            byte[] tmp = new byte[1];
            // When read back, any nonzero byte gives true.
            Array.Copy(value, startIndex, tmp, 0, 1);
            Reverse(tmp);
            return BitConverter.ToBoolean(tmp, 0);
        }

        public static char ToChar(byte[] value, int startIndex)
        {
            byte[] tmp = new byte[2];
            Array.Copy(value, startIndex, tmp, 0, 2);
            Reverse(tmp);
            return BitConverter.ToChar(tmp, 0);
        }

        public static double ToDouble(byte[] value, int startIndex)
        {
            byte[] tmp = new byte[8];
            Array.Copy(value, startIndex, tmp, 0, 8);
            Reverse(tmp);
            return BitConverter.ToDouble(tmp, 0);
        }

        public static short ToInt16(byte[] value, int startIndex)
        {
            byte[] tmp = new byte[2];
            Array.Copy(value, startIndex, tmp, 0, 2);
            Reverse(tmp);
            return BitConverter.ToInt16(tmp, 0);
        }

        public static int ToInt32(byte[] value, int startIndex)
        {
            byte[] tmp = new byte[4];
            // Copying into tmp leaves the caller's array untouched by Reverse and takes exactly 4
            // bytes from startIndex. Array.Copy throws if fewer than 4 bytes remain.
            Array.Copy(value, startIndex, tmp, 0, 4);
            Reverse(tmp);
            return BitConverter.ToInt32(tmp, 0);
        }

        public static long ToInt64(byte[] value, int startIndex)
        {
            byte[] tmp = new byte[8];
            Array.Copy(value, startIndex, tmp, 0, 8);
            Reverse(tmp);
            return BitConverter.ToInt64(tmp, 0);
        }

        public static float ToSingle(byte[] value, int startIndex)
        {
            byte[] tmp = new byte[4];
            Array.Copy(value, startIndex, tmp, 0, 4);
            Reverse(tmp);
            return BitConverter.ToSingle(tmp, 0);
        }

        public static ushort ToUInt16(byte[] value, int startIndex)
        {
            byte[] tmp = new byte[2];
            Array.Copy(value, startIndex, tmp, 0, 2);
            Reverse(tmp);
            return BitConverter.ToUInt16(tmp, 0);
        }

        public static uint ToUInt32(byte[] value, int startIndex)
        {
            byte[] tmp = new byte[4];
            Array.Copy(value, startIndex, tmp, 0, 4);
            Reverse(tmp);
            return BitConverter.ToUInt32(tmp, 0);
        }

        public static ulong ToUInt64(byte[] value, int startIndex)
        {
            byte[] tmp = new byte[8];
            Array.Copy(value, startIndex, tmp, 0, 8);
            Reverse(tmp);
            return BitConverter.ToUInt64(tmp, 0);
        }

        public static DateTime ToDateTime(byte[] value, int startIndex)
        {
            // A zero first byte is the empty marker written by GetBytes(DateTime), so it returns
            // DateTime.MinValue and ignores the other five bytes.
            if (value[startIndex] == 0)//没有值
            {
                return DateTime.MinValue;
            }
            byte year = value[startIndex];
            byte month = value[startIndex + 1];
            byte day = value[startIndex + 2];
            byte hour = value[startIndex + 3];
            byte minute = value[startIndex + 4];
            byte second = value[startIndex + 5];
            // An out-of-range month, day or time byte makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            return new DateTime(2000 + year, month, day, hour, minute, second);
        }

        private static void Reverse(byte[] bytes)
        {
            // Readers and writers share this one routine because swapping the bytes is its own
            // inverse.
            if (BitConverter.IsLittleEndian != IsLittleEndianInData)
            {
                Array.Reverse(bytes);
            }
        }

        public static string ToString(byte[] bytes)
        {
            // Trailing zero padding, such as the padding written by GetBytes(string, minLength),
            // is removed.
            return RemoveEmptyChar(Encoding.Default.GetString(bytes));
        }

        public static string ToString(byte[] value, int startIndex, int count)
        {
            return RemoveEmptyChar(Encoding.Default.GetString(value, startIndex, count));
        }

        /// <summary>
        /// 去除字符中的结束字符
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string RemoveEmptyChar(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Scans back from the end to the last character that is not '\0'. Zeros inside the
            // string are kept, and an all-zero string ends with i at -1, which yields "".
            int i = value.Length - 1;
            for (; i >= 0; i--)
            {
                if (value[i] != 0)
                {
                    break;
                }
            }
            return value.Substring(0, i + 1);
        }
    }
}
