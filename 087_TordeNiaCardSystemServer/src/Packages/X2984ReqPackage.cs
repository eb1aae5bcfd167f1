using System;
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// Sends sector, block, key type and a 6-byte key, command 0x2984.
    /// </summary>
    public class X2984ReqPackage : ReqPackage
    {

        public X2984ReqPackage()
        {
            Data = new byte[8];
            Command = 0x2984;
            ReqRes = 0;//请求
            SrcAddr = 0xFEFE;
            DestAddr = 1;//初始是1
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
        /// 块号
        /// </summary>
        public byte Block
        {
            set { Data[1] = value; }
        }
        /// <summary>
        /// 块A密码类型
        /// </summary>
        public byte Type
        {
            set { Data[2] = value; }
        }
        /// <summary>
        /// 块A密码
        /// </summary>
        public string PassWord
        {
            set
            {
                // The key must give at least 6 bytes, that is 12 hex digits.
                var buf = HexStringToBytes(value);
                Array.Copy(buf, 0, Data, 3, 6);
            }
        }
    }
}
