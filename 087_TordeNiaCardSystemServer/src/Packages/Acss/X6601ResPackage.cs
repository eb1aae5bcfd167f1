/*
 * Response to 0x6601, whose four data bytes form the card total.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.Acss
{
    /// <summary>
    /// 查询卡信息总数
    /// (对应设备命令)CARD_TOTALNUM_COMMAND
    /// </summary>
    public class X6601ResPackage : ResPackage
    {
        public X6601ResPackage()
        {
            Data = new byte[4];
        }

        /// <summary>
        /// 卡总数
        /// </summary>
        public UInt32 Total
        {
            get
            {
                // The bytes are little-endian, with Data[0] as the lowest. Example: 10 27 00 00
                // gives 0x2710, which is 10000.
                return Data[3] * 256U * 256U * 256U + Data[2] * 256U * 256U + Data[1] * 256U + Data[0]; 
            }
        }
    }
}
