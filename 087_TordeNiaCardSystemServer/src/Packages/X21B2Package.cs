/*
 * Defines a request with no payload that asks for the controller's main parameters, and a 22-byte
 * response that decodes them by fixed offset. Most fields are single raw bytes. ParkNo and PosNo
 * join two bytes big-endian. UseHourCard, UseWeekend and UseHoliday turn bytes into flags, but
 * with different rules. Display attributes supply display names for most properties.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 上位机获取控制器主要参数
    /// </summary>
    public class X21B2ReqPackage : ReqPackage
    {
        public X21B2ReqPackage()
        {
            Command = 0x21B2;
            // Only the command and direction are set; Data is not assigned here.
            ReqRes = 0;
        }
    }

    [Serializable]
    public class X21B2ResPackage : ResPackage
    {
        /// <summary>
        /// 初始化数据
        /// </summary>
        public X21B2ResPackage()
        {
            // Preallocated to 22 bytes, which covers the highest offset read, byte 21 in PosNo.
            Data = new byte[22];
        }

        /// <summary>
        /// LED类型
        /// </summary>
        [Display(Name = "LED类型")]
        public byte LedType
        {
            get
            {
                return Data[0];
            }
        }

        /// <summary>
        /// 主场读卡/子场读卡
        /// </summary>
        [Display(Name = "主场/子场模式")]
        public byte PlaceMode
        {
            get
            {
                return Data[1];
            }
        }

        /// <summary>
        /// 进出口齐全
        /// </summary>
        [Display(Name = "读卡模式")]
        public byte ReaderType
        {
            get
            {
                return Data[2];
            }
        }

        /// <summary>
        /// 对应车场CIU的读卡器或摄像头的使用标志
        /// </summary>
        [Display]
        public byte Com1
        {
            get
            {
                // Com1 to Com4 read consecutive bytes 3 to 6 without conversion.
                return Data[3];
            }
        }

        /// <summary>
        /// 对应车场CIU的读卡器或摄像头的使用标志
        /// </summary>
        [Display]
        public byte Com2
        {
            get
            {
                return Data[4];
            }
        }

        /// <summary>
        /// 对应车场CIU的读卡器或摄像头的使用标志
        /// </summary>
        [Display]
        public byte Com3
        {
            get
            {
                return Data[5];
            }
        }

        /// <summary>
        /// 对应车场CIU的读卡器或摄像头的使用标志
        /// </summary>
        [Display]
        public byte Com4
        {
            get
            {
                return Data[6];
            }
        }

        /// <summary>
        /// 车场号
        /// </summary>
        public ushort ParkNo
        {
            get
            {
                // Big-endian, with byte 7 as the high byte, so 0x01,0x02 gives 258.
                int value = Data[7] << 8;
                value += Data[8];
                return (ushort)value;
            }
        }

        /// <summary>
        /// 要读的扇区号
        /// </summary>
        [Display(Name = "IC卡扇区号")]
        public byte ICSectorNo
        {
            get
            {
                return Data[9];
            }
        }

        /// <summary>
        /// 读写模式 0-密码读写模式1-卡中密码读写模式
        /// </summary>
        [Display(Name = "读写模式")]
        public byte ICReadWriteMode
        {
            get
            {
                // No check is made, so values other than 0 and 1 are returned as they are.
                return Data[10];
            }
        }

        /// <summary>
        /// 免费时间 范围0-255
        /// </summary>
        [Display(Name = "免费时间")]
        public byte FreeMinutes
        {
            get
            {
                return Data[11];
            }
        }

        /// <summary>
        /// 离场时间
        /// </summary>
        [Display(Name = "离场时间")]
        public byte FreeLeaveMinute
        {
            get
            {
                // The minutes are held in one byte, so the largest value is 255.
                return Data[12];
            }
        }

        /// <summary>
        /// 0-三星 1-金松 2-中菱 3-合阳 4-银天 5-招商 6-SMAT USB-ALL
        /// </summary>
        [Display(Name = "出卡机构类型")]
        public byte CardDevice
        {
            get
            {
                // A raw device code; any byte, including ones outside 0 to 6, passes through
                // unchanged.
                return Data[13];
            }
        }

        /// <summary>
        /// 收费模式
        /// </summary>
        [Display(Name = "收费模式")]
        public byte FeeMode
        {
            get
            {
                return Data[14];
            }
        }

        /// <summary>
        /// 允许读IC时租卡
        /// </summary>
        [Display(Name = "允许读IC时租卡")]
        public bool UseHourCard
        {
            get
            {
                // Any byte other than ASCII '0' (0x30) counts as enabled, so a zero byte gives
                // true.
                return Data[15] == 0x30 ? false : true;
            }
        }

        /// <summary>
        /// 语音设置
        /// </summary>
        [Display(Name = "语音设置")]
        public byte SoundType
        {
            get
            {
                return Data[16];
            }
        }

        /// <summary>
        /// 卡片版本号
        /// </summary>
        [Display(Name = "卡片版本号")]
        public CardVersion CardVersion
        {
            get
            {
                // The enum cast does no range check, so a byte with no matching CardVersion member
                // still comes back as that numeric value.
                return (CardVersion)Data[17];
            }
        }

        /// <summary>
        /// 计费启用周末
        /// </summary>
        [Display(Name = "启用周末")]
        public bool UseWeekend
        {
            get
            {
                // Only exactly 1 gives true; 0x31 or any other value gives false, unlike the 0x30
                // test in UseHourCard.
                return Data[18] == 1 ? true : false;
            }
        }

        /// <summary>
        /// 计费启用节日
        /// </summary>
        [Display(Name = "启用节假日")]
        public bool UseHoliday
        {
            get
            {
                // Same rule as UseWeekend: only the value 1 is true.
                return Data[19] == 1 ? true : false;
            }
        }

        /// <summary>
        /// 32位，Pos机编号
        /// </summary>
        [Display(Name = "POS机号")]
        public uint PosNo
        {
            get
            {
                // Only bytes 20 and 21 are read, big-endian with byte 20 as the high byte;
                // e.g. 0x00,0x01 gives 1.
                int value = Data[20] << 8;
                value += Data[21];
                return (uint)value;
            }
        }
    }
}
