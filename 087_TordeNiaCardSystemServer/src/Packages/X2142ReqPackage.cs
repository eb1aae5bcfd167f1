/*
 * Builds a 35-byte request: car type, section and SID in bytes 0 to 2, then sixteen two-byte
 * values in bytes 3 to 34, written by SetFourHour.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 发送临时卡的密码信息
    /// </summary>
    public class X2142ReqPackage : ReqPackage
    {
        public X2142ReqPackage()
        {
            Command = 0x2142;
            ReqRes = 0;
            Data = new byte[35];
        }

        public byte CarType
        {
            set { Data[0] = value; }
        }

        public byte SectID
        {
            set { Data[1] = value; }
        }

        public byte SID
        {
            set { Data[2] = value; }
        }

        public void SetFourHour(ushort[] data)
        {
            // Exactly 16 values are needed because 3 + 16 × 2 fills the 35-byte buffer; null or
            // any other count throws ArgumentException.
            if (data == null || data.Length!=16)
            {
                throw new ArgumentException("argument error in X2142");
            }
            for (int i = 0; i < data.Length; i++)
            {
                // Value i goes to bytes 3+2i and 4+2i, so i = 15 fills the last two bytes, 33 and
                // 34.
                var bt = UShortToTwoByte(data[i]);
                Data[3 + i * 2] = bt[0];
                Data[3 + i * 2 + 1] = bt[1];
            }
        }
    }
}
