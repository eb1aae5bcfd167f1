/*
 * Converts between text and space-separated hex bytes, and between decimal card numbers and a
 * 16-character hex card format. A card number is written as eight hex digits behind a fixed
 * eight-zero prefix. Because IsReverseFaceCardId returns true, both conversions pass the digits
 * through ReverseHexCardId, which reverses their byte order. ConvertToHexCardIdFromInt and
 * ConvertToIntCardIdFromHex undo each other for numbers from 0 to MaxCardNum.
 */
using System;
using System.Linq;
using System.Web;
using System.Text.RegularExpressions;
using System.Text;
using System.Security.Principal;
using System.Globalization;

namespace MELTERIA.Unity.StringConverter
{
    /// <summary>
    /// 16进制转换器
    /// </summary>
    public static class HexConverter
    {
        #region heyi camera

        /// <summary>
        /// 将字符串转为Ascall对应的16进制字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToHex(string value)
        {
            // Bytes come from Encoding.Default, so for non-ASCII text the result depends on the
            // machine's code page; "AB" gives "41 42".
            string hexString = BitConverter.ToString(Encoding.Default.GetBytes(value)).Replace("-", " ");
            return hexString;
        }

        /// <summary>
        /// 将ascall字符串转为16进制形式,如12 34
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public static string ToMudHex(string body)
        {
            string head = ToHex("MUD:");

            int lenght = Encoding.Default.GetBytes(body).Length;
            // The byte length is written as four bytes, high byte first: a 2-byte body gives
            // "00000002", which becomes "00 00 00 02" after splitting into pairs.
            string lenHex = lenght.ToString("X").PadLeft(8, '0');
            lenHex = string.Join(" ", Regex.Matches(lenHex, "..").Cast<Match>().ToList());

            string bodyHex = ToHex(body);
            // The frame is the hex of the MUD: prefix, then the four length bytes, then the body
            // bytes, all separated by single spaces.
            string hexString = string.Format("{0} {1} {2}", head, lenHex, bodyHex);

            return hexString;
        }



        #endregion

        /// <summary>
        /// 将空格隔开兩個char轉換成String
        /// </summary>
        /// <param name="hexValues"></param>
        /// <returns></returns>
        public static string ConvertWhiteSpaceHexToString(string hexValues)
        {
            string[] hexValuesSplit = hexValues.Split(' ');
            StringBuilder stringBuilder = new StringBuilder();
            foreach (string hex in hexValuesSplit)
                stringBuilder.Append(char.ConvertFromUtf32(Convert.ToInt32(hex, 16)));

            return stringBuilder.ToString();
        }

        public static long MaxCardNum
        {
            get
            {
                // The largest unsigned 32-bit value, so every accepted card number fits in eight
                // hex digits.
                return 4294967295;
            }
        }

        public static string HexCardIdPrefix
        {
            get
            {
                return "00000000";
            }
        }

        public static int HexCardIdLen
        {
            get
            {
                var cardIdLen = 16;
                return cardIdLen;
            }
        }

        public static bool IsReverseFaceCardId
        {
            get
            {
                //初始是取反
                //false cardid(10进制)->16进制 直接加前缀
                //true cardid(10进制)->16进制 要求反序
                //情况1.原始数据库卡号初始化为空，false，这时候不需要取反，true代表需要取反
                //情况2.数据库中数据已经7f7f7f7f 格式，则无需再考虑是否取反，因为由物理卡号转换过来
                return true;
            }
        }

        /// <summary>
        /// 10进制转换为16进制，并取反
        /// </summary>
        /// <param name="decimalCardId"></param>
        /// <param name="hexCardId"></param>
        public static bool ConvertToHexCardIdFromInt(string decimalCardId, out string hexCardId)
        {
            long intCardId = 0;
            bool rs = long.TryParse(decimalCardId, out intCardId);
            // Non-numeric, negative or too-large input returns false with an empty hexCardId
            // instead of throwing.
            if (rs && intCardId >= 0 && intCardId <= MaxCardNum)
            {
                hexCardId = intCardId.ToString("X");//先转16进制字符串
                // For example "305419896" is 12345678 in hex and becomes "0000000012345678", which
                // the reversal turns into "0000000078563412".
                hexCardId = HexCardIdPrefix + hexCardId.PadLeft(8, '0');//补前导0
                if (IsReverseFaceCardId)//反序
                {
                    string reverseHexCardId = string.Empty;
                    bool rsRe = ReverseHexCardId(hexCardId, out reverseHexCardId);
                    if (rsRe)
                    {
                        hexCardId = reverseHexCardId;
                    }
                    else
                    {
                        throw new Exception("反序卡号失败，非法卡号：" + hexCardId);
                    }
                }
                return true;
            }
            hexCardId = string.Empty;
            return false;
        }

        /// <summary>
        /// 将16进制转换为10进制，并取反
        /// </summary>
        /// <param name="hexCardId"></param>
        /// <param name="decimalCardId"></param>
        public static bool ConvertToIntCardIdFromHex(string hexCardId, out string decimalCardId)
        {
            string convertToIntCardId = string.Empty;
            if (IsReverseFaceCardId)//卡号是否需要反序
            {
                //如从16进制12345678 反序为7856 3412 然后再转换，以下代码没有前导零
                string reverseCardId = string.Empty;
                // The input must already be in the 16-character prefixed form; anything else fails
                // here and returns false.
                bool rs = ReverseHexCardId(hexCardId, out reverseCardId);
                if(!rs)
                {
                    decimalCardId = string.Empty;
                    return false;
                }
                convertToIntCardId = reverseCardId;
            }
            else
            {
                convertToIntCardId = hexCardId;
            }

            long intCardId = 0;
            // The reversed string still carries the zero prefix, which hex parsing accepts, so
            // "0000000078563412" yields 305419896.
            if (long.TryParse(convertToIntCardId, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out intCardId) && intCardId >= 0)
            {
                decimalCardId = intCardId.ToString();
                return true;
            }
            decimalCardId = string.Empty;
            return false;
        }

        /// <summary>
        /// 进行16进制卡号两两一组反序操作
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="reverseCardId"></param>
        public static bool ReverseHexCardId(string cardId, out string reverseCardId)
        {
            reverseCardId = string.Empty;
            // Only a 16-character string that starts with the eight-zero prefix is accepted; the
            // eight digits after the prefix are reversed in pairs.
            if (string.IsNullOrEmpty(cardId) || cardId.Length != HexCardIdLen)
            {
                return false;
            }

            if (!cardId.StartsWith(HexCardIdPrefix))
            {
                return false;
            }

            var tmp = cardId.Substring(HexCardIdPrefix.Length, HexCardIdLen - HexCardIdPrefix.Length);
            var len = tmp.Length / 2;
            for (var i = 0; i < len; i++)
            {
                // Each pair is prepended, so "12345678" builds up as 12, 3412, 563412 and then
                // 78563412; hex letters keep their case.
                reverseCardId = tmp.Substring(i * 2, 2) + reverseCardId;
            }

            reverseCardId = HexCardIdPrefix + reverseCardId;
            return true;
        }



    }
}
