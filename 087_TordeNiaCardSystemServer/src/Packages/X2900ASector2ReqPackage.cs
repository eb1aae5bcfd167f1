/*
 * Builds a 51-byte command 0x2900 request whose bytes 3–50 carry a 48-byte permission block after
 * the three-byte sector header.
 */
using System;
namespace TordeNia.CardSystem.Server.Packages
{
    public class X2900ASector2ReqPackage : ReqPackage
    {

        public X2900ASector2ReqPackage()
        {
            Data = new byte[51];
            Command = 0x2900;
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
        /// 写权限:FF表示部分写，00表示全写
        /// 该字节表示该需要写入数据的备份
        /// </summary>
        public byte WritePurview
        {
            set { Data[1] = value; }
        }
        /// <summary>
        /// 卡片功能：固定为0x03
        /// </summary>
        public byte CardType
        {
            set
            {
                Data[2] = value;
            }
        }
        public string AllowRight
        {
            set
            {
                var buf = ByteConvert.HexStringToBuffer(value);
                // The hex string must convert to at least 48 bytes; with the default 51-byte Data
                // this fills the buffer exactly.
                Array.Copy(buf, 0, Data, 3, 48);
            }
        }
        public void SetDataByte(int offset, byte value)
        {
            Data[offset] = value;
        }
        public void SetMaxOffset(int index)
        {
            // Replaces Data with a new zeroed array of the given length, discarding every value
            // set so far, so call it before the other setters; after shrinking below 51 bytes,
            // AllowRight throws.
            Data = new byte[index];
        }
    }
}
