/*
 * Requests discount records with an empty command 0x3130 body. Each reply is read as a discount
 * number at byte 0, a card number at bytes 1–8 and a time at bytes 9–12, so a reply needs at least
 * 13 bytes.
 */
using System;
using System.Linq;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 查询优惠记录
    /// </summary>
    public class X3130ReqPackage : ReqPackage
    {
        public X3130ReqPackage()
        {
            Command = 0x3130;
            ReqRes = 0;
            Data = new byte[0];
        }
    }
    /// <summary>
    /// 查询优惠记录
    /// </summary>
    public class X3130ResPackage : ResPackage
    {
        /// <summary>
        /// 优惠编号
        /// </summary>
        public byte DiscountNo
        {
            get
            {
                return Data[0];
            }
        }

        /// <summary>
        /// IC卡卡面号
        /// </summary>
        public string PhysicCardNo
        {
            get
            {
                byte[] buffer = new byte[8];

                Array.Copy(Data, 1, buffer, 0, 8);
                StringBuilder sb = new StringBuilder();
                foreach (byte b in buffer)
                {
                    string str = Convert.ToString(b, 16);
                    // Convert.ToString in base 16 gives lowercase digits with no leading zero, so
                    // 0x0A becomes "a" and is padded to "0a"; eight bytes therefore always yield
                    // 16 characters.
                    if (str.Length == 1)
                    {
                        str = "0" + str;
                    }
                    sb.Append(str);
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// 优惠时间
        /// </summary>
        public DateTime DateTime
        {
            get {
                byte[] bytes=new byte[]{Data[9],Data[10],Data[11],Data[12]};
                return  FourByteToDateTime(bytes);
            }
        }
    }
}
