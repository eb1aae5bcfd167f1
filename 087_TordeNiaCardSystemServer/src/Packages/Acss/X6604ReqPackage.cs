/*
 * Request 0x6604 for the card record at a given index, carried as four data bytes.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.Acss
{
    /// <summary>
    /// 读取指定序号的卡片信息
    /// (对应设备命令)CARD_WHOLEINFO_READ
    /// </summary>
    public class X6604ReqPackage : ReqPackage
    {
        /// <summary>
        /// 构造
        /// </summary>
        public X6604ReqPackage()
        {
            this.ReqRes = 0;
            this.Command = 0x6604;
            this.Data = new byte[4]; 
        }

        /// <summary>
        /// 序号
        /// </summary>
        public UInt32 Num
        {
            set 
            {
                // The setter replaces Data with the array from UIntToFourByte rather than filling
                // the four bytes allocated in the constructor.
                this.Data = UIntToFourByte(value);
            }
        }
    }
}
