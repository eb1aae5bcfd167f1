/*
 * Reads a device configuration reply from its payload. Bytes 0-5 and 7-12 are returned as raw
 * bytes or simple flags, with no range checks. Byte 6 packs eight one-bit card-number reversal
 * flags, with Reader11 at bit 7 down to Reader24 at bit 0, and these eight are the only writable
 * properties. The payload must hold at least 13 bytes, or the later getters throw.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32CAResPackage : ResPackage
    {
        public X32CAResPackage() : base()
        {
        }

        /// <summary>
        /// 扇区序号
        /// </summary>
        public byte SectorNum
        {
            // Each of bytes 0-5 is returned exactly as received, one property per byte.
            get { return this.Data[0]; }
        }

        /// <summary>
        /// 扇区序号2 
        /// 在使用2.5”的GPRS模块时，可以灵活设置不同CPU板GPRS模块读卡器2使用的扇区
        /// </summary>
        public byte SectorNum2
        {
            get { return this.Data[1]; }
        }

        /// <summary>
        /// 发送标志
        /// </summary>
        public byte SendFlag
        {
            get { return this.Data[2]; }
        }

        /// <summary>
        /// 区域
        /// </summary>
        public byte Area
        {
            get { return this.Data[3]; }
        }

        /// <summary>
        /// 使用卡种限制字
        /// </summary>
        public byte UseCardLimit
        {
            get { return this.Data[4]; }
        }

        /// <summary>
        /// 模式
        /// </summary>
        public byte Mode
        {
            get { return this.Data[5]; }
        }

        /// <summary>
        /// 第1字节的Bit7
        /// 读卡器1卡号反转 1=反转
        /// </summary>
        public bool Reader11CardNoReverse
        {
            // GetBitValue(7, 1) yields bit 7 as 0 or 1. With Data[6] = 0xA0, this flag and
            // Reader13 read true and the other six read false.
            get { return this.Data[6].GetBitValue(7, 1) == 0x01; }
            set
            {
                // The result is assigned back and only the selected bit changes, so the other
                // seven flags in byte 6 keep their values.
                this.Data[6] = this.Data[6].SetBitValue((byte)(value ? 1 : 0), 7, 1);
            }
        }

        /// <summary>
        /// 第1字节的Bit6
        /// 读卡器2卡号反转 1=反转
        /// </summary>
        public bool Reader12CardNoReverse
        {
            get { return this.Data[6].GetBitValue(6, 1) == 0x01; }
            set
            {
                this.Data[6] = this.Data[6].SetBitValue((byte)(value ? 1 : 0), 6, 1);
            }
        }

        /// <summary>
        /// 第1字节的Bit5
        /// 读卡器3卡号反转 1=反转
        /// </summary>
        public bool Reader13CardNoReverse
        {
            get { return this.Data[6].GetBitValue(5, 1) == 0x01; }
            set
            {
                this.Data[6] = this.Data[6].SetBitValue((byte)(value ? 1 : 0), 5, 1);
            }
        }

        /// <summary>
        /// 第1字节的Bit4
        /// 读卡器4卡号反转 1=反转
        /// </summary>
        public bool Reader14CardNoReverse
        {
            get { return this.Data[6].GetBitValue(4, 1) == 0x01; }
            set
            {
                this.Data[6] = this.Data[6].SetBitValue((byte)(value ? 1 : 0), 4, 1);
            }
        }

        /// <summary>
        /// 第1字节的Bit3
        /// 读卡器1卡号反转 1=反转
        /// </summary>
        public bool Reader21CardNoReverse
        {
            // Bits 3 to 0 follow the same read and write pattern as bits 7 to 4.
            get { return this.Data[6].GetBitValue(3, 1) == 0x01; }
            set
            {
                this.Data[6] = this.Data[6].SetBitValue((byte)(value ? 1 : 0), 3, 1);
            }
        }

        /// <summary>
        /// 第1字节的Bit2
        /// 读卡器2卡号反转 1=反转
        /// </summary>
        public bool Reader22CardNoReverse
        {
            get { return this.Data[6].GetBitValue(2, 1) == 0x01; }
            set
            {
                this.Data[6] = this.Data[6].SetBitValue((byte)(value ? 1 : 0), 2, 1);
            }
        }

        /// <summary>
        /// 第1字节的Bit1
        /// 读卡器3卡号反转 1=反转
        /// </summary>
        public bool Reader23CardNoReverse
        {
            get { return this.Data[6].GetBitValue(1, 1) == 0x01; }
            set
            {
                this.Data[6] = this.Data[6].SetBitValue((byte)(value ? 1 : 0), 1, 1);
            }
        }

        /// <summary>
        /// 第1字节的Bit0
        /// 读卡器4卡号反转 1=反转
        /// </summary>
        public bool Reader24CardNoReverse
        {
            get { return this.Data[6].GetBitValue(0, 1) == 0x01; }
            set
            {
                this.Data[6] = this.Data[6].SetBitValue((byte)(value ? 1 : 0), 0, 1);
            }
        }

        /// <summary>
        /// 继电器工作方式
        /// </summary>
        /// <remarks>
        /// Bit7～3：保留
        /// Bit2：继电器报警关闭  （1：关闭 0：打开）
        /// Bit1：点动          （1：打开 0：持续打开）
        /// Bit0：常开常闭方式    （1：常闭 0：常开）
        /// </remarks>
        public byte GateMode
        {
            // Returned as the whole byte; bits 0-2 from the remarks are not split out here.
            get { return this.Data[7]; }
        }

        /// <summary>
        /// 马达转动速度
        /// </summary>
        /// <remarks>
        /// 出厂默认0X21，这个是已经测试过的，如果要变动，都需要重新测试出合适的速度值
        /// 测试过的速度范围应该在[10,45]之间，所以，要修改速度请不要超过这个范围，防止马达会出现毛病
        /// </remarks>
        public byte Speed
        {
            // Read back as stored, with no check against the range in the remarks.
            get { return this.Data[8]; }
        }

        /// <summary>
        /// 允进时间
        /// </summary>
        public byte AllowEnterTime
        {
            get { return this.Data[9]; }
        }

        /// <summary>
        /// 进出限制时间
        /// </summary>
        public byte WarningTime
        {
            get { return this.Data[10]; }
        }

        /// <summary>
        /// 是否启用存储卡
        /// </summary>
        public bool MemoryEnabled
        {
            // True only for exactly 0x01; any other value, 0x02 included, reads false.
            get { return this.Data[11] == 0x01; }
        }

        /// <summary>
        /// 放行时间
        /// </summary>
        public byte PassTime
        {
            // Byte 12 is the last byte this class reads.
            get { return this.Data[12]; }
        }
    }
}
