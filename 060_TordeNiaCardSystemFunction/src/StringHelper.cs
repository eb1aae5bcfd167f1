/*
 * Converts between hex text, byte arrays and card-number strings, and also provides UTF-8 Base64
 * helpers. Hex parsing goes through HexStringToBuffer, and HexStringToChar widens its bytes one by
 * one to chars. The card-number readers pick a window of those chars and fit it to a fixed width
 * with ZeroCardID. Integers and dates are cut to their low 16 bits, high byte first, before hex
 * formatting.
 */
using System;
using System.Text;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Function
{
    public class StringHelper : Package
    {
        /// <summary>
        /// Returns a new instance on every call; GedIDCardID uses one to reach StringToBCD.
        /// </summary>
        public static StringHelper Instance()
        {
            return new StringHelper();
        }

        /// <summary>
        /// 把一个16进制字符串转成一个字节数组
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] HexStringToBuffer(string data)
        {
            // Input must be non-empty with an even length, and non-hex characters make
            // Convert.ToByte throw; 0A1F gives {0x0A, 0x1F}.
            if (string.IsNullOrEmpty(data) || data.Length % 2 > 0)
                throw new Exception("uncorrect hex string");

            byte[] buf = new byte[data.Length / 2];
            for (int i = 0; i < buf.Length; i++)
            {
                buf[i] = Convert.ToByte(data.Substring(i << 1,2), 16);//高效做法（等价与data.Substring(i*2,2),但是乘变为了左移）
            }
            return buf;
        }

        public static char[] HexStringToChar(string data)
        {
            if (string.IsNullOrEmpty(data) || data.Length % 2 > 0)
                throw new Exception("uncorrect hex string");

            byte[] bytes = HexStringToBuffer(data);
            var buffer = new char[bytes.Length];

            for (int i = 0; i < bytes.Length; i++)
            {
                // Each byte becomes the char with the same code, from 0 to 255, so 3031 yields
                // '0','1'.
                buffer[i] = (char)bytes[i];
            }
            return buffer;
        }

        /// <summary>
        /// 把byte数组转为string16进制
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public unsafe static string BufferToHexString(byte[] buffer)
        {
            string idChars = "0123456789ABCDEF"; 
            int i, len = buffer.Length << 1;
            char[] chs = new char[len];
            // Pins the output array and the digit table, then writes two uppercase digits per
            // byte, high nibble first: {0x0A, 0xFF} gives 0AFF, and an empty array gives an empty
            // string.
            fixed (char* pchs = chs, pidChars = idChars)
            {
                char* pch = pchs;
                for (i = 0; i < buffer.Length; i++)
                {
                    *pch++ = pidChars[(buffer[i] >> 4)];
                    *pch++ = pidChars[(buffer[i] & 0xF)];
                }
            }
            return new string(chs, 0, len);
        }

        /// <summary>
        /// 把整型的低两个字节按高位在前存入字节数组
        /// 我们这里取得2位，不够的补齐
        /// </summary>
        public static byte[] IntToBuffer(int num)
        {
            // Bits above the low 16 are dropped: 0x12345 gives {0x23, 0x45} and -1 gives {0xFF,
            // 0xFF}.
            var bytes = new byte[2];
            bytes[0] = (byte)((num >> 8) & 0xFF);
            bytes[1] = (byte)(num & 0xFF);
            return bytes;
        }

        /// <summary>
        /// 把一个整型的低两个字节转成16进制字符串
        /// </summary>
        public static string IntToHex(int num)
        {
            var buff = IntToBuffer(num);
            return BufferToHexString(buff);
        }

        public static string IntToHex(int num, int lenght)
        {
            var str = BufferToHexString(IntToBuffer(num));
            // Pads with 00 pairs until the string holds at least lenght bytes of hex. It never
            // shortens, so IntToHex(5, 3) gives 000005, and any lenght below 2 still gives four
            // digits.
            while (str.Length < lenght * 2)
            {
                str = "00" + str;
            }
            return str;
        }

        /// <summary>
        /// 把一个DateTime类型的时间按u3校验格式转为16进制转为字符窜（这里是相差天数hex）
        /// </summary>
        public static string DateToString(DateTime dt)
        {
            var ts = (dt - new DateTime(1970, 1, 1));
            // Counts whole days since the epoch, truncated; ten days after it give 10, written as
            // 000A.
            var iDay = (int)ts.TotalDays; //求出天数 

            var buffer = IntToBuffer(iDay);

            return BufferToHexString(buffer);
        }
        /// <summary>
        /// 补齐长度
        /// </summary>
        /// <returns>The card ID.</returns>
        /// <param name="carid">Carid.</param>
        public static string ZeroCardID(string carid, int CardLength)
        {
            // Drops leading characters until the string is no longer than CardLength, then
            // left-pads it with zeros: 123456789 at 8 becomes 23456789, and 123 at 5 becomes
            // 00123.
            while (carid.Length > CardLength)
                carid = carid.Substring(1);
            while (carid.Length < CardLength)
                carid = "0" + carid;
            return carid;
        }

        /// <summary>
        /// 取卡号  type=4以BCD码转换保存
        /// </summary>
        /// <returns>The ID card ID.</returns>
        /// <param name="str">String.</param>
        /// <param name="CardLength">Card length.</param>
        public static string GedIDCardID(string str, int CardLength, int ReaderType)
        {
            //特殊卡4位
            try
            {
                // Any exception in the reader-type-4 branch is swallowed, and the input then goes
                // through the hex path below. That branch never applies CardLength.
                if (ReaderType == 4)
                {
                    // Of the last four characters, the first two are kept and appended after the
                    // StringToBCD result, which is read as ASCII; the final two are discarded.
                    var endOfPass2 = str.Substring(str.Length - 4, 2);
                    str = str.Substring(0, str.Length - 4);
                    var r = StringHelper.Instance().StringToBCD(str);
                    str = System.Text.Encoding.ASCII.GetString(r) + endOfPass2;
                    return str;
                }
            }
            catch
            {
            }
            //字符窜格式
            char[] ch = HexStringToChar(str);
            // Takes eight characters from index 3 of the decoded text, so the hex input needs at
            // least 22 digits.
            var s = new string(ch, 3, 8);
            return ZeroCardID(s, CardLength);
        }

        /// <summary>
        /// 取卡号
        /// </summary>
        /// <returns>The card I.</returns>
        /// <param name="str">String.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Length.</param>
        /// <param name="TotalCardLength">Total card length.</param>
        public static string GedIDCardID(string str, int offset, int length, int TotalCardLength, int ReaderType)
        {
            char[] ch = HexStringToChar(str);
            var s = new string(ch, offset, length);
            return ZeroCardID(s, TotalCardLength);
        }

        #region Base64解析

        /// <summary>
        /// 转Base64格式
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ConvertToBase64(string data)
        {
            // Null comes back as null, and other text is encoded as UTF-8 bytes before Base64.
            if (data == null) return null;

            var enc = System.Text.Encoding.UTF8;
            return System.Convert.ToBase64String(enc.GetBytes(data));
        }

        /// <summary>
        /// Base64格式转平常的形式
        /// </summary>
        /// <param name="base64"></param>
        /// <returns></returns>
        public static string ConvertFromBase64(string base64)
        {
            if (base64 == null) return null;
            // Invalid Base64 makes FromBase64String throw.
            return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }

        #endregion
    }

}
