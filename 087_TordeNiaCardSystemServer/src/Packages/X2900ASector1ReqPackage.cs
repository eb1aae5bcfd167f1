/*
 * Fills a 51-byte command 0x2900 sector write request through write-only setters at fixed offsets.
 * The header sits at 0–2, version and material at 3–4, site at 5–6, status at 7, a packed flags
 * byte at 8 and the group at 9. Start and expiry dates fill 10–13 and the password 14–16. Bytes
 * 17–50 have no named setter and can be reached only through SetData.
 */
using System;
namespace TordeNia.CardSystem.Server.Packages
{
    public class X2900ASector1ReqPackage : ReqPackage
    {

        public X2900ASector1ReqPackage()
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
            set{
                Data[4] = value;
            }
        }

        /// <summary>
        /// 区域号
        /// </summary>
        public string SiteNo
        {
            set
            {
                // HexStringToBuffer must yield at least two bytes or Array.Copy throws; only the
                // first two are kept, so any extra digits are dropped.
                var buf = ByteConvert.HexStringToBuffer(value);
                Array.Copy(buf, 0, Data, 5, 2);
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
        /// 启用主从卡
        /// </summary>
        public byte IsMasterSlave
        {
            set{
                // IsMasterSlave, CardCount, IsMaster and HolidayLevel each pass the current byte 8
                // to SetBitValue with their own position and width, so all four fields are written
                // into that same byte rather than into separate ones.
                Data[8] = Data[8].SetBitValue(value, 7, 1);
            }
        }

        /// <summary>
        /// 成卡片数
        /// </summary>
        public byte CardCount
        {
            set
            {
                Data[8] = Data[8].SetBitValue(value, 6, 3);
            }
        }


        /// <summary>
        /// 是否为主卡
        /// </summary>
        public byte IsMaster
        {
            set
            {
                Data[8] = Data[8].SetBitValue(value,3,1);
            }
        }

        /// <summary>
        /// 假日通行等级 影短信参数设置
        /// </summary>
        public byte HolidayLevel
        {
            set { Data[8] =Data[8].SetBitValue(value,1, 2); }
        }
        /// <summary>
        /// 群组号
        /// </summary>
        public byte GroupNo
        {
            set { Data[9] = value; }
        }
        /// <summary>
        /// 启用时间
        /// </summary>
        public string StartDate
        {
            set
            {
                // Start and expiry dates are taken as hex strings and stored as their first two
                // converted bytes at 10–11 and 12–13; no date conversion happens here.
                var buf = ByteConvert.HexStringToBuffer(value);
                Array.Copy(buf, 0, Data, 10, 2);
            }
        }
        /// <summary>
        /// 失效日期
        /// </summary>
        public string ExpiryDate
        {
            set
            {
                var buf = ByteConvert.HexStringToBuffer(value);
                Array.Copy(buf, 0, Data, 12, 2);
            }
        }
        /// <summary>
        /// 停车场密码
        /// </summary>
        public string Psw
        {
            set
            {
                // StringToBCD must produce at least three bytes; those three go to offsets 14–16.
                var buf = StringToBCD(value);
                Array.Copy(buf,0,Data,14,3);
            }
        }

        /// <summary>
        /// 外部扩展
        /// </summary>
        public void SetData(int offset, byte value)
        {
            // Writes any single byte with no range or field check. Offsets outside 0–50 throw, and
            // offsets 0–16 overwrite what the named setters stored, so the last write wins.
            Data[offset] = value;
        }
    }
}
