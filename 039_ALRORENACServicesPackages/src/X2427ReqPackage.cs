/*
 * Builds the command 0x2427 request as a 21-byte payload that write-only properties fill in place:
 * a count at 0–1, a group ID at 2–3, floor data copied from index 4, and a time byte at 20. The
 * FloorNo setter parses a segment string through GetFloorNoHex. That method uses GetOffset to
 * place each floor's two-character code from GetType into a template, which StringToBytes then
 * converts.
 */
using System;
using TordeNia.CardSystem.Server.Packages;
using System.Linq;

namespace ALROREN.AC.Services.Packages
{
    /// <summary>
    /// 下发楼层性质/梯控权限组ID数量数据
    /// </summary>
    public class X2427ReqPackage : ReqPackage
    {
        public X2427ReqPackage()
        {
            this.Command = 0x2427;
            this.ReqRes = 0x00;
            this.Data = new byte[21];
        }

        /// <summary>
        /// 权限组数量
        /// </summary>
        public ushort NumNo
        {
            set
            {
                byte[] bytes = new byte[2];

                bytes = UShortToTwoByte(value);

                Data[0] = bytes[0];
                Data[1] = bytes[1];
            }
        }
        /// <summary>
        /// 梯控权限组ID
        /// </summary>
        public ushort GrantID
        {
            set
            {
                byte[] bytes = new byte[2];

                bytes = UShortToTwoByte(value);

                Data[2] = bytes[0];
                Data[3] = bytes[1];
            }
        }
        /// <summary>
        /// 卡可达楼层号
        /// </summary>
        public string FloorNo
        {
            set
            {
                byte[] data = GetFloorNoHex(value);
                Array.Copy(data, 0, this.Data, 4, data.Length);
            }
        }

        public int TimeSectM
        {
            // The int is truncated to its low byte, so values above 255 wrap.
            set { Data[20] = (byte)value; }
        }

        /// <summary>
        /// 从左边开始的第n个位置
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public static int GetOffset(int n)
        {
            // Maps position n to a 1-based index counted from the right within its block of eight:
            // n=2 gives 0+7=7, n=8 gives 0+1=1, and n=10 gives 8+7=15.
            return ((n - 1) / 8) * 8 + (8 - (n - 1) % 8);
        }


        /// <summary>
        /// 转换分段传递的参数
        /// </summary>
        /// <param name="data">
        ///   分段参数：
        ///   a.1,2,3,4,5&b.1,1,2,2,3
        ///   a:表示每段的段值
        ///   b:表示每段段值的属性
        /// </param>
        /// <returns></returns>
        public static byte[] GetFloorNoHex(string data,string fillString="00000000")
        {
            // The input must contain '&' and must have at least as many attribute entries as
            // floors, or the indexing below throws; each entry must also parse as an integer.
            var tmpStr = data.Split(new char[] { '&' })[0];

            var tmpType = data.Split(new char[] { '&' })[1];
            var type = tmpType.Split(new char[] { ',' });

            var str = tmpStr.Split(new char[] { ',' });

            var newStr = "";
            // Sixteen copies of the fill string give a 128-character template when the default is
            // used.
            for (int i = 0; i< 16; i++)
            {
                newStr += fillString;
            }
                
            int offSet = 0;
            for (int i = 0; i < str.Length; i++)
            {
                // Floor k maps to GetOffset(2k), and the splice replaces template characters
                // offSet-1 and offSet. Four floors therefore share each 8-character block, filled
                // right to left: "1,2&1,3" turns the first block into 00000111.
                offSet = GetOffset(Convert.ToInt16(Convert.ToInt32(str[i]) * 2));

                newStr = newStr.Substring(0, offSet - 1) + GetType(Convert.ToInt32(type[i])) +
                         newStr.Substring(offSet + 1);
            }

            return X2411ReqPackage.StringToBytes(newStr);
        }

        public static string GetType(int data)
        {
            string value = "";

            switch (data)
            {
                case 1:
                    value = "11";
                    break;
                case 2:
                    value = "10";
                    break;
                case 3:
                    value = "01";
                    break;
                case 4:
                    value = "00";
                    break;
                // Any other attribute returns an empty string, so the splice removes two
                // characters instead of replacing them.
                default:
                    break;
            }
            return value;
        }

        public int OpenTime
        {
            set
            {
                // Negative values wrap when cast to uint, and the four converted bytes land at
                // indices 9–12.
                var bytes = UIntToFourByte((uint)value);
                Array.Copy(bytes, 0, this.Data, 9, 4);
            }
        }

        public static string HexStringToBinaryString(string hexString)
        {
            return string.Join(string.Empty,
                hexString.ToCharArray().Select(c => Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0')));
        }
    }

}
