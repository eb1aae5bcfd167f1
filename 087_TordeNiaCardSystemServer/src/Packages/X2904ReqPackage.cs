/*
 * Builds a 56-byte command 0x2904 request carrying sector, block and password fields in bytes 0–8.
 * From byte 9 on it holds the park number, card type, two dates, an extension byte and an area
 * field. The constructor presets the block and password type, so callers need to set only what
 * differs.
 */
using System;
namespace TordeNia.CardSystem.Server.Packages
{
    public class X2904ReqPackage : ReqPackage
    {
        /// <summary>
        /// 地下停车场专用
        /// </summary>
        public X2904ReqPackage()
        {
            Data = new byte[56];
            Command = 0x2904;
            ReqRes = 0;//请求
            SrcAddr = 0xFEFE;
            DestAddr = 1;//初始是1
            Data[1] = 0x01;
            // The password type is preset from the backtick character's code, and bytes 3–8 are
            // zeroed explicitly, matching the array's default; Block and Type overwrite these
            // presets if set.
            Data[2] = (byte)'`';
            Data[3] = 0x00;
            Data[4] = 0x00;

            Data[5] = 0x00;
            Data[6] = 0x00;
            Data[7] = 0x00;
            Data[8] = 0x00;
        }
        /// <summary>
        /// 写入扇区1，即区域号与片区号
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
                var buf = HexStringToBytes(value);
                // The password must convert to at least six bytes; those fill offsets 3–8.
                Array.Copy(buf, 0, Data, 3, 6);
            }
        }
        /// <summary>
        /// 区域号
        /// </summary>
        public string ParkNo
        {
            set
            {
                SetString(value, 9, 2);
            }
        }
        /// <summary>
        /// 卡类型，
        /// 0x23功规单点
        /// 0x43功规授权
        /// 0x03远程远距
        /// </summary>
        public byte CardType
        {
            set { Data[11] = value; }
        }
        /// <summary>
        /// 开始时间，结合累积时间和失效时间判断
        /// </summary>
        public DateTime BasementExpiry
        {
            set
            {
                // SetDate writes from offset 12; if it uses more than three bytes, whichever of
                // BasementExpiry and Ext is set later decides byte 15.
                SetDate(value, 12);
            }
        }

        /// <summary>
        /// 扩展符，禁止寻卡，但有密码
        /// </summary>
        public byte Ext
        {
            set { Data[15] = value; }
        }
        /// <summary>
        /// 如果Ext设为0x02  则pass为6个十六进制
        /// area 则为5位
        /// </summary>
        public string Area
        {
            set
            {
                var buf = StringToBytes(value);
                Array.Copy(buf, 0, Data, 16, 6);
            }
        }

        /// <summary>
        /// 结束时间，结合累积时间和失效时间判断
        /// </summary>
        public DateTime Expiry
        {
            set
            {
                SetDate(value, 22);
            }
        }
    }
}
