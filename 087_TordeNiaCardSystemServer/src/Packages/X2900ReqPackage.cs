/*
 * Builds a 51-byte command 0x2900 parking-sector write request through write-only setters at fixed
 * offsets. The header sits at 0–2, a six-byte parking permission at 3–8, version at 9, group at
 * 10–11 and expiry at 12–13. The basement area is at 14, the basement expiry at 15–16 and the
 * start date at 17–18. Bytes 19–50 have no setter and are sent as zero.
 */
using System;
namespace TordeNia.CardSystem.Server.Packages
{
    public class X2900ReqPackage : ReqPackage
    {

        public X2900ReqPackage()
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
                Data[2] = value;//区分远距读写器
            }
        }
        /// <summary>
        /// 车位权限
        /// </summary>
        public string PurviewType
        {
            set
            {
                var buf = ByteConvert.HexStringToBuffer(value);
                // The permission hex string must convert to at least six bytes or Array.Copy
                // throws; any extra bytes are dropped.
                Array.Copy(buf, 0, Data, 3, 6);
            }
        }

        /// <summary>
        /// 文件版本号
        /// </summary>
        public byte Ver
        {
            set { Data[9] = value; }
        }

        /// <summary>
        /// 群组号
        /// </summary>
        public string GroupNo
        {
            set
            {
                // Group, expiry, basement expiry and start date are each taken as hex strings and
                // stored as their first two converted bytes, with no interpretation.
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
        /// 地下空间号
        /// </summary>
        public byte BasementArea
        {
            set
            {
                // The basement area is a single raw byte, sitting between the expiry at 12–13 and
                // the basement expiry at 15–16.
                Data[14] = value;

            }
        }
        /// <summary>
        /// 地下空间失效日期
        /// </summary>
        public string BasementExpiry
        {
            set
            {
                var buf = ByteConvert.HexStringToBuffer(value);
                Array.Copy(buf, 0, Data, 15, 2);
            }
        }
        /// <summary>
        /// 启用日期
        /// </summary>
        public string StartDateTime
        {
            set
            {
                // The start date sits last, at 17–18, after the basement fields rather than beside
                // the expiry.
                var buf = ByteConvert.HexStringToBuffer(value);
                Array.Copy(buf, 0, Data, 17, 2);
            }
        }
    }
}
