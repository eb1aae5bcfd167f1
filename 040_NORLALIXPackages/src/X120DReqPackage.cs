/*
 * Builds request 0x120D, whose 9-byte payload holds a control-type byte followed by two 4-byte BCD
 * temperature limits. CtrlType sits at byte 0, the maximum at bytes 1-4 and the minimum at bytes
 * 5-8. Each temperature accessor converts between a decimal and eight BCD digits, the last two
 * being hundredths. BCDToString does the decoding and the inherited StringToBCD does the encoding.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X120DReqPackage : ReqPackage
    {
        public X120DReqPackage()
            : base()
        {
            this.Command = 0x120D;
            this.ReqRes = 0x00;
            this.Data = new byte[9];
        }

        /// <summary>
        /// 0表示不启用控制
        /// 1表示进口
        /// 2表示出口
        /// 3表示进口和出口
        /// </summary>
        public byte CtrlType
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }

        /// <summary>
        /// 报警温度值的最大范围
        /// </summary>
        public decimal MaxAlarmTemperature
        {
            get
            {
                byte[] value = new byte[4];
                // Reads bytes 1-4. For 0x00 0x00 0x25 0x50, BCDToString gives "00002550", the dot
                // goes before the last two digits to give "000025.50", and decimal.Parse returns
                // 25.50.
                Array.Copy(this.Data, 1, value, 0, value.Length);
                string result = BCDToString(value);
                result = result.Insert(result.Length - 2, ".");
                return decimal.Parse(result);
            }
            set
            {
                // F2 rounds to two decimals before the dot is dropped: 25.5 becomes "25.50", then
                // "2550", then "00002550" after padding. Substring keeps the leftmost eight
                // characters.
                string strValue = value.ToString("F2").Replace(".", "").PadLeft(8, '0');
                byte[] bcdValue = StringToBCD(strValue.Substring(0, 8));
                // index moves a shorter BCD result right so that it ends at byte 4, and the bytes
                // before it keep their earlier contents. With four BCD bytes, index is 0 and bytes
                // 1-4 are all overwritten.
                int index = 4 - bcdValue.Length;
                Array.Copy(bcdValue, 0, this.Data, 1 + index, bcdValue.Length);
            }
        }

        /// <summary>
        /// 报警温度值的最小范围
        /// </summary>
        public decimal MinAlarmTemperature
        {
            get
            {
                byte[] value = new byte[4];
                // Same decoding as the maximum, but over bytes 5-8.
                Array.Copy(this.Data, 5, value, 0, value.Length);
                string result = BCDToString(value);
                result = result.Insert(result.Length - 2, ".");
                return decimal.Parse(result);
            }
            set
            {
                string strValue = value.ToString("F2").Replace(".", "").PadLeft(8, '0');
                byte[] bcdValue = StringToBCD(strValue.Substring(0, 8));
                int index = 4 - bcdValue.Length;
                Array.Copy(bcdValue, 0, this.Data, 5 + index, bcdValue.Length);
            }
        }

        /// <summary>
        /// Each byte gives two decimal digits, high nibble first: 0x25 becomes 2*10+5 = 25 and is
        /// written "25", and 0x05 is written "05". A nibble above 9 gives a value above 99, so that
        /// byte adds more than two characters.
        /// </summary>
        public static string BCDToString(byte[] bcdBytes)
        {
            string result = "";
            foreach (byte b in bcdBytes)
            {
                byte left = (byte)((b >> 4) & 0x0F);
                byte right = (byte)(b & 0x0F);
                byte bVal = (byte)(left * 10 + right);
                result += bVal.ToString().PadLeft(2, '0');
            }
            return result;
        }

        public string CtrlTypeName
        {
            get
            {
                switch (this.CtrlType)
                {
                    case 0:
                        return "不启用";
                    case 1:
                        return "进口";
                    case 2:
                        return "出口";
                    // Every value other than 0, 1 and 2 lands here, not only 3.
                    default:
                        return "进口和出口";
                }
            }
        }
    }
}
