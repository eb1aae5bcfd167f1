/*
 * Builds a 35-byte command 0x2900 write request for an elevator-card sector through write-only
 * setters at fixed offsets. Bytes 0–2 are the sector header. Bytes 3–17 hold version, material,
 * permission symbol, status, charge and extension flags, start and expiry dates, password and
 * holiday level. Byte 18 has no setter and stays zero, and 19–34 carry eight two-byte grant IDs.
 * No two setters target overlapping offsets, so fields can be set in any order.
 */
using System;
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 电梯
    /// </summary>
    public class X2900ElevReqPackage : ReqPackage
    {

        public X2900ElevReqPackage()
        {
            // 35 is exactly what the last field needs: GrantID8 starts at 33 and takes two bytes.
            int len = 35;
            Data = new byte[len];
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

        /// <summary>
        /// 文件版本号
        /// </summary>
        public byte Ver
        {
            set { Data[3] = value; }
        }

        /// <summary>
        /// 卡片材质
        /// </summary>
        public byte CardMaterial
        {
            set
            {
                Data[4] = value;
            }
        }
        /// <summary>
        /// 权限符
        /// </summary>
        public string PSymbol
        {
            set
            {
                // SetString writes the symbol at offset 5 with length 2, filling bytes 5–6 between
                // the material and the status.
                SetString(value, 5, 2);
            }
        }
        /// <summary>
        /// 卡状态：0x01 有效
        /// </summary>
        public byte CardStatus
        {
            set { Data[7] = value; }
        }
        /// <summary>
        /// 0x00：不收费，0x01：收费
        /// </summary>
        public byte Menoy
        {
            // Bytes 8 and 9 are stored as given with no check, so any value other than the two
            // listed ones is sent unchanged.
            set { Data[8] = value; }
        }
        /// <summary>
        /// 0x00：不extend数据，0x01：extend数据
        /// </summary>
        public byte Ext
        {
            set { Data[9] = value; }
        }
        /// <summary>
        /// 启用日期加时间
        /// </summary>
        public string StartDateTime
        {
            set
            {
                // Only the first two bytes of the converted hex string are kept, at offsets 10–11;
                // a string yielding fewer than two bytes makes Array.Copy throw.
                var buf = ByteConvert.HexStringToBuffer(value);
                Array.Copy(buf, 0, Data, 10, 2);
            }
        }
        /// <summary>
        /// 失效日期
        /// </summary>
        public string ExpiryDateTime
        {
            set
            {
                var buf = ByteConvert.HexStringToBuffer(value);
                Array.Copy(buf, 0, Data, 12, 2);
            }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string Psw
        {
            set
            {
                // StringToBCD must produce at least three bytes; offsets 14–16 receive them,
                // ending just before the holiday level at 17.
                var buf = StringToBCD(value);
                Array.Copy(buf, 0, Data, 14, 3);
            }
        }


        /// <summary>
        /// 假日通行等级 影短信参数设置
        /// </summary>
        public byte HolidayLevel{
            // The holiday level takes all of byte 17; byte 18 is left at zero because GrantID1
            // starts at 19.
            set { Data[17] = value; }
        }
        /// <summary>
        /// 权限ID1
        /// </summary>
        public UInt16 GrantID1
        {
            set
            {
                // Each grant ID takes the two bytes that UShortToTwoByte returns, with ID n
                // landing at 17 + 2n, so GrantID1 uses 19–20 and GrantID8 uses 33–34.
                var buf = UShortToTwoByte(value);
                Array.Copy(buf, 0, Data, 19, 2);
            }
        }
        /// <summary>
        /// 权限ID2
        /// </summary>
        public UInt16 GrantID2
        {
            set
            {
                var buf = UShortToTwoByte(value);
                Array.Copy(buf, 0, Data, 21, 2);
            }
        }
        /// <summary>
        /// 权限ID3
        /// </summary>
        public UInt16 GrantID3
        {
            set
            {
                var buf = UShortToTwoByte(value);
                Array.Copy(buf, 0, Data, 23, 2);
            }
        }
        /// <summary>
        /// 权限ID4
        /// </summary>
        public UInt16 GrantID4
        {
            set
            {
                var buf = UShortToTwoByte(value);
                Array.Copy(buf, 0, Data, 25, 2);
            }
        }
        /// <summary>
        /// 权限ID5
        /// </summary>
        public UInt16 GrantID5
        {
            set
            {
                var buf = UShortToTwoByte(value);
                Array.Copy(buf, 0, Data, 27, 2);
            }
        }
        /// <summary>
        /// 权限ID6
        /// </summary>
        public UInt16 GrantID6
        {
            set
            {
                var buf = UShortToTwoByte(value);
                Array.Copy(buf, 0, Data, 29, 2);
            }
        }
        /// <summary>
        /// 权限ID7
        /// </summary>
        public UInt16 GrantID7
        {
            set
            {
                var buf = UShortToTwoByte(value);
                Array.Copy(buf, 0, Data, 31, 2);
            }
        }
        /// <summary>
        /// 权限ID8
        /// </summary>
        public UInt16 GrantID8
        {
            set
            {
                var buf = UShortToTwoByte(value);
                Array.Copy(buf, 0, Data, 33, 2);
            }
        }
    }
}
