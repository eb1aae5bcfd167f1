/*
 * Request for command 0x2102 carrying a configuration record in a 22-byte payload, with one setter
 * per field at a fixed offset. Bytes that are never set stay 0, except LedType and PlaceMode,
 * which the constructor presets to the characters '2' and '1'. Flags are encoded two ways:
 * UseHourCard writes the characters '1' and '0', while UseWeekend and UseHoliday write the numbers
 * 1 and 0.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 系统配置信息下发
    /// </summary>
    public class X2102ReqPackage : ReqPackage
    {
        public X2102ReqPackage()
        {
            // The array is 22 bytes; PosNo sits in the last two, 20 and 21, as X21B2 reads it back.
            Data = new byte[22];
            Command = 0x2102;

            LedType = (byte)'2';
            PlaceMode = (byte)'1';
        }

        /// <summary>
        /// LED类型
        /// </summary>
        public byte LedType
        {
            set
            {
                Data[0] = value;
            }
        }

        /// <summary>
        /// 放置类型
        /// </summary>
        public byte PlaceMode
        {
            set
            {
                Data[1] = value;
            }
        }

        /// <summary>
        /// 读卡器类型
        /// </summary>
        public byte ReaderType
        {
            set
            {
                Data[2] = value;
            }
        }

        /// <summary>
        /// The four Com setters are virtual, so a subclass can change what lands in bytes 3 to 6.
        /// </summary>
        public virtual byte Com1
        {
            set
            {
                Data[3] = value;
            }
        }

        public virtual byte Com2
        {
            set
            {
                Data[4] = value;
            }
        }

        public virtual byte Com3
        {
            set
            {
                Data[5] = value;
            }
        }

        public virtual byte Com4
        {
            set
            {
                Data[6] = value;
            }
        }

        /// <summary>
        /// 车场编号
        /// </summary>
        public UInt16 ParkNo
        {
            set
            {
                // Big-endian: ParkNo 0x1234 puts 0x12 in byte 7 and 0x34 in byte 8.
                Data[7] = (byte)((value & 0xFF00) >> 8);
                Data[8] = (byte)(value & 0xFF);
            }
        }

        public byte ICSectorNo { set { Data[9] = value; } }
        public byte ICReadWriteMode { set { Data[10] = value; } }
        public byte FreeMinutes { set { Data[11] = value; } }
        public byte FreeLeaveMinute { set { Data[12] = value; } }
        public byte CardDevice { set { Data[13] = value; } }
        public byte FeeMode { set { Data[14] = value; } }
        public bool UseHourCard { set { Data[15] = value ? (byte)'1' : (byte)'0'; } }
        public byte SoundType { set { Data[16] = value; } }

        /// <summary>
        /// The enum value is cast to byte, so only its low 8 bits are sent.
        /// </summary>
        public CardVersion CardVersion { set { Data[17] = (byte)value; } }

        public bool UseWeekend { set { Data[18] = (byte)(value ? 1 : 0); } }
        public bool UseHoliday { set { Data[19] = (byte)(value ? 1 : 0); } }

        public UInt32 PosNo
        {
            set
            {
                // Only the low 16 bits are written, big-endian: 0x00012345 gives 0x23 and 0x45,
                // and the higher bits are dropped.
                Data[20] = (byte)((value & 0x0000FF00) >> 8);
                Data[21] = (byte)((value & 0x000000FF) >> 0);
            }
        }
    }
}
