/*
 * Converts device fields between bytes and text. A six-digit code maps to three bytes, one decimal
 * digit per half-byte. A card number moves between a decimal value, an upper-case hex string and a
 * fixed-length byte field. For reading, BytesToCardNo takes decimal text from the inherited
 * BytesToStringFix and hands it to NumToCardNo. For writing, CardNoToBytes passes the hex card
 * number through CardNoToNum, which uses the inherited HexStringToBuffer and then BytesToUInt64,
 * and stores the decimal result with StringToBytesFixZero.
 */
using System;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    public class CounsByteConvert : ByteConvert
    {

        /// <summary>
        /// samplecode为三个字节组成，每半个字节转为一个数字，共6个字符
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string BytesToCode(byte[] input)
        {
            // Each half-byte is printed as its decimal value, high half first, so 0x12 0x34 0x56
            // gives "123456". A half-byte above 9 prints as two digits, so the text has six
            // characters only when every half-byte is 0–9. The input needs at least three bytes.
            return string.Format("{0}{1}{2}{3}{4}{5}", input[0] >> 4, input[0] & 0x0F,
                    input[1] >> 4, input[1] & 0x0F, input[2] >> 4, input[2] & 0x0F);
        }

        /// <summary>
        /// 6位数字的Code（Samples）转为3个字节
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public byte[] CodeToBytes(string code)
        {
            // Each digit goes into one half-byte, with the even position high: "123456" gives 0x12
            // 0x34 0x56. The code needs at least six characters, and a non-digit makes int.Parse
            // throw.
            byte[] data = new byte[3];
            data[0] = Convert.ToByte(int.Parse(code.Substring(0, 1)) << 4 | int.Parse(code.Substring(1, 1)));
            data[1] = Convert.ToByte(int.Parse(code.Substring(2, 1)) << 4 | int.Parse(code.Substring(3, 1)));
            data[2] = Convert.ToByte(int.Parse(code.Substring(4, 1)) << 4 | int.Parse(code.Substring(5, 1)));
            return data;
        }

        /// <summary>
        /// 将字节数组转换为卡号
        /// </summary>
        /// <param name="data"></param>
        /// <param name="startIndex"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string BytesToCardNo(byte[] data, int startIndex, int len)
        {
            // The text read here must parse as a long, because NumToCardNo calls long.Parse on it.
            string msg = BytesToStringFix(data, startIndex, len);
            return NumToCardNo(msg);
        }

        /// <summary>
        /// 将数值转换为卡号
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string NumToCardNo(string num)
        {
            // The byte width is picked from the value: one byte up to 255, two up to 65535, four
            // above that. BitConverter writes in machine order, so on a little-endian machine 300
            // (0x012C) becomes "2C01" and 200 becomes "C8". On such a machine, values above
            // 4294967295 keep only their four low-order bytes.
            long number = long.Parse(num);
            byte[] temArry = null;
            string CardNo = null;
            //ushort（65535）
            //uint（4294967295）
            //Ulong（18446744073709551615：1.84*10的19次方）
            if (number > 4294967295)
            {
                temArry = BitConverter.GetBytes(number);
                CardNo = BitConverter.ToString(temArry, 0, 4).Replace("-", "");
            }
            else if (number > 65535)
            {
                temArry = BitConverter.GetBytes((uint)number);
                CardNo = BitConverter.ToString(temArry, 0, 4).Replace("-", "");
            }
            else if (number > 255)
            {
                temArry = BitConverter.GetBytes((ushort)number);
                CardNo = BitConverter.ToString(temArry).Replace("-", "");
            }
            else
            {
                temArry = new byte[1];
                temArry[0] = (byte)number;
                CardNo = BitConverter.ToString(temArry).Replace("-", "");
            }

            return CardNo;
        }


        /// <summary>
        /// 卡号转数值
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public static ulong CardNoToNum(string cardNo)
        {
            int i = 0;
            // Leading zeros are stripped except when the text has 4 or 8 characters, which are the
            // widths NumToCardNo produces for its larger ranges, so those keep their full byte
            // count.
            if (cardNo.Length > 0 && cardNo.Length != 4 && cardNo.Length != 8)
            {
                for (; i < cardNo.Length; i++)
                {
                    if (cardNo[i] != '0') { break; }
                }
            }
            var cardNotemp = i == 0 ? cardNo : cardNo.Substring(i);
            // An odd digit count gets a leading "0" so the hex text splits into whole bytes: "1F4"
            // becomes "01F4".
            if (cardNotemp.Length % 2 > 0)
            {
                cardNotemp = "0" + cardNotemp;
            }
            byte[] datas = HexStringToBuffer(cardNotemp);
            var num = BytesToUInt64(datas);
            return num;
        }

        /// <summary>
        /// 将码转为长度为maxlen的字节数组
        /// </summary>
        /// <param name="cardNo">不能大于maxlen</param>
        /// <param name="maxlen"></param>
        /// <returns></returns>
        public static byte[] CardNoToBytes(string cardNo, int maxlen)
        {
            if (string.IsNullOrEmpty(cardNo))
            {
                // Null or empty text gives maxlen zero bytes.
                return new byte[maxlen];
            }
            // Text containing '?' is stored as it is; any other card number is turned into its
            // numeric value and stored as decimal text.
            if (cardNo.IndexOf('?') >= 0)
            {
                var data = StringToBytesFixZero(cardNo, maxlen);
                return data;
            }
            else
            {
                var num = CardNoToNum(cardNo);
                var data = StringToBytesFixZero(num.ToString(), maxlen);
                return data;
            }
        }

        /// <summary>
        /// 字节数组转int类型
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static UInt64 BytesToUInt64(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return 0;
            }
            UInt64 num = 0;
            // Fewer than eight bytes are right-aligned into a zero-filled 8- or 4-byte buffer
            // before conversion, and more than eight bytes read only the first eight. On a
            // little-endian machine, 01 02 03 becomes 00 01 02 03 and is read as 0x03020100.
            if (bytes.Length > 4)
            {
                if (bytes.Length < 8)
                {
                    var bytes8 = new byte[8];
                    Array.Copy(bytes, 0, bytes8, 8 - bytes.Length, bytes.Length);
                    num = BitConverter.ToUInt64(bytes8, 0);
                }
                else
                {
                    num = BitConverter.ToUInt64(bytes, 0);
                }
            }
            else if (bytes.Length == 4)
            {
                num = BitConverter.ToUInt32(bytes, 0);
            }
            else if (bytes.Length == 3)
            {
                var bytes4 = new byte[4];
                Array.Copy(bytes, 0, bytes4, 1, 3);
                num = BitConverter.ToUInt32(bytes4, 0);
            }
            else if (bytes.Length == 2)
            {
                num = BitConverter.ToUInt16(bytes, 0);
            }
            else if (bytes.Length == 1)
            {
                num = bytes[0];
            }
            return num;
        }
    }
}
