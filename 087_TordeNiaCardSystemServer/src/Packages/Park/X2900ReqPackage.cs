/*
 * Builds a 51-byte payload for command 0x2900 through write-only properties: sector number in byte
 * 0, write permission in byte 1, card type in byte 2 and a 16-byte block at bytes 3 to 18. Bytes
 * 19 to 50 are left zero by this class.
 */
using System;
using TordeNia.CardSystem.Server.Packages.Card;

namespace TordeNia.CardSystem.Server.Packages.Park
{
    public class X2900ReqPackage : ReqPackage
    { 
        public X2900ReqPackage()
        {
            this.Data = new byte[51];
            this.Command = 0x2900;
            this.ReqRes = 0;
        }

        /// <summary>
        /// 写入区号 0-15
        /// </summary>
        public byte SectorNum
        {
            set
            {
                this.Data[0] = value;
            }
        }

        /// <summary>
        /// 扇区写入权限
        /// 0：全写
        /// 1：写部分
        /// 2：不写
        /// </summary>
        public byte WritePurview
        { 
            set
            {
                this.Data[1] = value;
            }
        }

        /// <summary>
        /// 卡类型
        /// 1：用户卡
        /// 2：临时卡
        /// 3：黑名单
        /// 4：记录卡
        /// 5：领导卡
        /// 6：管理卡
        /// 7：巡逻卡
        /// GAP_360H手机进出场卡
        /// 8：月租卡A型
        /// 9：月租卡B型
        /// 10：出租卡
        /// </summary>
        public byte CardType
        {
            set
            {
                this.Data[2] = value;
            }
        }

        public UserParkCardBlock0 Block0
        {
            set
            {
                // Copies exactly 16 bytes from value.Data to offset 3, so a block shorter than 16
                // bytes makes Array.Copy throw ArgumentException, and bytes past the sixteenth are
                // ignored.
                Array.Copy(value.Data, 0, this.Data, 3, 16);
            }
        }
    }
}
