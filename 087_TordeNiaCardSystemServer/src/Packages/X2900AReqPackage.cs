/*
 * Builds a 51-byte command 0x2900 request whose first three bytes are the sector number, write
 * mode and card type, followed by a 16-byte block copied into bytes 3–18. Bytes 19–50 are never
 * set here and stay zero. Unlike the other 0x2900 packages, the constructor does not assign source
 * or destination addresses.
 */
using TordeNia.CardSystem.Server.Packages.Card;
using System;


namespace TordeNia.CardSystem.Server.Packages
{
    public class X2900AReqPackage : ReqPackage
    {

        public X2900AReqPackage()
        {
            Data = new byte[51];
            ReqRes = 0;//请求
            Command = 0x2900;
        }
        /// <summary>
        /// 使用逻辑扇区号
        /// 物理扇区对应逻辑扇区：
        /// 物理扇1对应逻辑扇号0
        /// 物理扇2对应逻辑扇号1
        /// 物理扇3对应逻辑扇号2
        /// 物理扇4对应逻辑扇号31
        /// 物理扇5对应逻辑扇号32
        /// 物理扇6对应逻辑扇号33
        /// 物理扇7对应逻辑扇号34
        /// </summary>
        public byte SectorNum
        {
            set { Data[0] = value; }
        }

        /// <summary>
        /// 写权限:FF表示部分写，00表示全写
        /// 该字节表示该需要写入数据的备份
        /// </summary>
        public byte WritePurview
        {
            set { Data[1] = value; }
        }
        /// <summary>
        /// 卡片功能
        /// </summary>
        public byte CardType
        {
            set
            {
                Data[2] = value;//区分远距读写器
            }
        }

        public UserParkCardBlock0 Block0
        {
            set
            {
                // Copies exactly 16 bytes of the block's Data; a null block, or one shorter than
                // 16 bytes, makes this throw.
                Array.Copy(value.Data, 0, Data, 3, 16);
            }
        }
    }
}
