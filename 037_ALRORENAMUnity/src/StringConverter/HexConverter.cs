using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
namespace ALROREN.AM.Unity.StringConverter
{
    public static class HexConverter
    {
 
        /// <summary>
        /// 将指定的字符串转换成16进制的形式
        /// </summary>
        /// <param name="value">需要转换的字符串</param>
        /// <returns>16进制的形式数值</returns>
        public static string ToHex(string value)
        {
            // Encoding.Default is the system ANSI code page, so the output bytes depend on the
            // machine. For example, "AB" gives "41 42".
            return BitConverter.ToString(Encoding.Default.GetBytes(value)).Replace("-"," ");
        }

        public static string ToMudHex(string body)
        {
            string mudHex = ToHex("MUD:");
            // The length is the body's byte count in Encoding.Default written as 8 hex digits. A
            // body of 26 bytes gives "0000001A", split into "00 00 00 1A".
            string lenHex = Encoding.Default.GetBytes(body).Length.ToString("X").PadLeft(8,'0');
            lenHex = string.Join(" ", Regex.Matches(lenHex, "..").Cast<Match>().ToList());
            // The body is encoded with Encoding.Default, as its length is counted.
            string bodyHex = ToHex(body);

            return string.Format("{0} {1} {2}", mudHex, lenHex, bodyHex);

        }
        /// <summary>
        /// 将16进制表示的字符串(带空格，16进制字符间用空格分隔) 转换成字符串（如输入 77 68 61 74，输出 what）
        /// </summary>
        /// <param name="hexValues"></param>
        /// <returns></returns>
        public static string ConvertWhiteSpaceHexToString(string hexValues)
        {
            string[] splits = hexValues.Split(' ');
            StringBuilder sb = new StringBuilder();
            foreach(string hexString in splits)
            {
                // Each token is read as one code point. Double spaces produce an empty token,
                // which throws a FormatException.
                sb.Append(Char.ConvertFromUtf32(Convert.ToInt32(hexString, 16)));
            }
            return sb.ToString();
        }


    }
}
