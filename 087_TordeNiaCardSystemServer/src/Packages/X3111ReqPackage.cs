/*
 * Queries one discount by number with a one-byte request, then decodes the reply's first two bytes
 * into a label and the next 14 into a description.
 */
using System;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 优惠查询
    /// </summary>
    public class X3111ReqPackage : ReqPackage
    {
        public X3111ReqPackage()
        {
            Command = 0x3111;
            ReqRes = 0;
            Data = new byte[1];
        }
        /// <summary>
        /// 优惠编号
        /// </summary>
        public byte DiscountNo
        {
            set { Data[0] = value; }
        }
    }
    /// <summary>
    /// 优惠查询
    /// </summary>
    public class X3111ResPackage : ResPackage
    {

        public X3111ResPackage()
        {
            
        }
        /// <summary>
        /// 优惠类型 + 优惠值
        /// </summary>
        public string Discount
        {
            get
            {
                // The two bytes form one 16-bit code. 0 means free, and 0xFFFF or type 3 mean no
                // discount; otherwise the top two bits pick the type and the low 14 bits the
                // amount. So 0x4050 is type 1 with value 80 and returns the discount label with
                // "80%".
                var vlaue = TwoByteToUShort(new byte[] { Data[0], Data[1] });
                if (vlaue == 0)
                    return "全免";
                if (vlaue == 0xFFFF)
                    return "不优惠";
                var type = (byte)(vlaue >> 14);
                if (type == 0x03)
                    return "不优惠";
                var tvalue = (UInt16)(vlaue & 0x3FFF);
                if (type == 0x00)
                    return "赠送时间:"+tvalue.ToString();
                else if (type == 0x01)
                    return "打折:" + tvalue.ToString() + "%";
                else if (type == 0x02)
                    return "赠送现金:" + tvalue.ToString();
                return "未知";

            }
        }
        /// <summary>
        /// 优惠描述
        /// </summary>
        public string Description
        {
            get
            {
                var bytes = new byte[14];
                Array.Copy(Data, 2, bytes, 0, 14);
                // Bytes 2–15 are decoded with code page 936, so padding spaces written by the
                // request side stay in the result.
                var disc = Encoding.GetEncoding(936).GetString(bytes);
                return disc;
            }
        }

    }
}
