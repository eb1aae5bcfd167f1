using System;
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    /// <summary>
    /// Chosen from byte 0 of the reply: bit 7 set means a plain record, clear an event record.
    /// </summary>
    public enum OfflineRecordType
    {
        /// <summary>
        /// 本地进出记录
        /// </summary>
        OfflineRecord,
        /// <summary>
        /// 本地进出事件记录
        /// </summary>
        OfflineEventRecord
    }

    /// <summary>
    /// An offline entry record. Some properties read byte 1 or 2 with different bit meanings, so
    /// the layout depends on the record type.
    /// </summary>
    public class X32D0ResPackage : ResPackage
    {
        public X32D0ResPackage() : base()
        {
        }

        /// <summary>
        /// 记录类型
        /// </summary>
        public OfflineRecordType RecordType
        {
            // A byte with bit 7 set counts as a plain record. Any other value, 0 included,
            // reads as an event record.
            get { return (this.Data[0] & 0x80) == 0x80 ? OfflineRecordType.OfflineRecord : OfflineRecordType.OfflineEventRecord; }
        }

        /// <summary>
        /// 读卡器编号
        /// </summary>
        public int ReaderNo
        {
            get
            {
                // Event records always give reader number 0.
                int result = 0;
                if (this.RecordType == OfflineRecordType.OfflineRecord)
                {
                    // Bits 4 to 6 of byte 0 are read, giving a number from 0 to 7. For a 0x80
                    // record this is always 0.
                    result = this.Data[0].GetBitValue(4, 3);
                }
                return result;
            }
        }

        /// <summary>
        /// 进出出方式，1：入，2：出
        /// </summary>
        public int InOutFlag
        {
            get
            {
                // Defaults to 1 (entry); only the two conditions below yield 2 (exit).
                int result = 1;
                int bound = this.Data[0].GetBitValue(0, 4);
                int readerNo = this.Data[0].GetBitValue(4, 3);
                // In open mode 2 the low nibble of byte 0 decides the direction; in any other mode
                // the reader number does.
                if ((this.OpenMode == 2 && //打开方式须为纯ID方式
                    bound == 2) ||            //如果首字节的Bit0~3为2，那么这条记录为2单元卡的记录
                    (this.OpenMode != 2 &&    //打开方式不是纯ID方式
                    readerNo == 2))            //读卡器编号  001:1号机  010:2号机 011:3号机 100:4号机
                {
                    result = 2;
                }
                return result;
            }
        }

        /// <summary>
        /// 第0个字节的Bit5
        /// 火警信号
        /// </summary>
        public bool FireSignal
        {
            get { return this.Data[1].GetBitValue(0, 1) == 1; }
        }

        /// <summary>
        /// 第0个字节的Bit6
        /// 摄防状态
        /// </summary>
        public bool SheFangStatus
        {
            get { return this.Data[1].GetBitValue(1, 1) == 1; }
        }

        /// <summary>
        /// 第0个字节的Bit7
        /// 强制开门报警
        /// </summary>
        public bool Warning4ForcingGateOpen
        {
            get { return this.Data[1].GetBitValue(2, 1) == 1; }
        }

        /// <summary>
        /// 第1字节的Bit0
        /// 时钟校验
        /// </summary>
        public bool ClockCheck
        {
            get { return this.Data[1].GetBitValue(3, 1) == 1; }
        }

        /// <summary>
        /// 第1字节的Bit1
        /// 读卡器1通讯
        /// </summary>
        public bool Reader1ComStatus
        {
            get { return this.Data[1].GetBitValue(4, 1) == 1; }
        }

        /// <summary>
        /// 第1字节的Bit2
        /// 读卡器2通讯
        /// </summary>
        public bool Reader2ComStatus
        {
            get { return this.Data[1].GetBitValue(5, 1) == 1; }
        }

        /// <summary>
        /// 卡箱检测
        /// 第2个字节的Bit
        /// </summary>
        public bool CardCollectorStatus
        {
            get { return this.Data[2].GetBitValue(7, 1) == 1; }
        }

        /// <summary>
        /// 第2个字节的Bit6
        /// 存储芯片状态
        /// </summary>
        public bool MemoryChipStatus
        {
            get { return this.Data[2].GetBitValue(6, 1) == 1; }
        }

        /// <summary>
        /// 第2个字节的Bit5
        /// 本地库有否已满
        /// </summary>
        public bool IsFullSpace
        {
            get { return this.Data[2].GetBitValue(5, 1) == 1; }
        }

        /// <summary>
        /// 第2个字节的Bit４
        /// 本地进出记录标志
        /// </summary>
        public bool HasOfflineRecord
        {
            get { return this.Data[2].GetBitValue(4, 1) == 1; }
        }

        /// <summary>
        /// 第2个字节的Bit3
        /// 红外功能开关状态
        /// </summary>
        public bool InfraRedStatus
        {
            get { return this.Data[2].GetBitValue(3, 1) == 1; }
        }

        /// <summary>
        /// 第2个字节的Bit2
        /// 外部电源连接状态
        /// </summary>
        public bool PowerFailureFromOut
        {
            get { return this.Data[2].GetBitValue(2, 1) == 1; }
        }

        /// <summary>
        /// 第2个字节的Bit1
        /// 有否电池
        /// </summary>
        public bool BatteryFault
        {
            get { return this.Data[2].GetBitValue(1, 1) == 1; }
        }

        /// <summary>
        /// 第2个字节的Bit0
        /// 读卡器读卡范围大小故障
        /// </summary>
        public bool LimitBitFault
        {
            get { return this.Data[2].GetBitValue(0, 1) == 1; }
        }

        /// <summary>
        /// 读卡器位置
        /// </summary>
        public byte Position
        {
            get { return this.Data[3]; }
        }

        /// <summary>
        /// 第4个字节的Bit0
        /// 第1个驱动板通信状态
        /// 1表示连接
        /// </summary>
        public bool DriverBoard1ComStatus
        {
            get { return this.Data[4].GetBitValue(0, 1) == 1; }
        }

        /// <summary>
        /// 第4个字节的Bit1
        /// 第2个驱动板通信状态
        /// 1表示连接
        /// </summary>
        public bool DriverBoard2ComStatus
        {
            get { return this.Data[4].GetBitValue(1, 1) == 1; }
        }

        /// <summary>
        /// 第4个字节的Bit2
        /// 第3个驱动板通信状态
        /// 1表示连接
        /// </summary>
        public bool DriverBoard3ComStatus
        {
            get { return this.Data[4].GetBitValue(2, 1) == 1; }
        }

        /// <summary>
        /// 第4个字节的Bit3
        /// 第4个驱动板通信状态
        /// 1表示连接
        /// </summary>
        public bool DriverBoard4ComStatus
        {
            get { return this.Data[4].GetBitValue(3, 1) == 1; }
        }

        /// <summary>
        /// 第1字节的Bit0~4
        /// 开锁方式
        /// 5：纯卡号，非IC卡卡号开门方式
        /// </summary>
        public byte OpenMode
        {
            // The mask is four bits wide, so the value ranges from 0 to 15, while the bit flags
            // above read the same byte 1.
            get { return (byte)this.Data[1].GetBitValue(0, 4); }
            set { this.Data[1] = this.Data[1].SetBitValue(value, 0, 4); }
        }

        /// <summary>
        /// 第1字节的Bit4~7
        /// 无效开门类型
        /// BIT7～BIT4
        /// 0：无进出记录存储
        /// 1：超级卡设置
        /// </summary>
        public byte InvalidOpenType
        {
            // The upper four bits of byte 1 overlap the bits read by Reader1ComStatus and
            // Reader2ComStatus.
            get { return (byte)this.Data[1].GetBitValue(4, 4); }
            set { this.Data[1] = this.Data[1].SetBitValue(value, 4, 4); }
        }

        /// <summary>
        /// 第2个字节
        /// 卡片的材质
        /// </summary>
        public byte CardMaterial
        {
            get { return this.Data[2]; }
            set { this.Data[2] = value; }
        }

        /// <summary>
        /// 第3-10个字节
        /// 卡号HEX
        /// </summary>
        public string CardID
        {
            get
            {
                byte[] buffer = new byte[8];
                // Bytes 3 to 10 give 8 bytes, which become 16 hex characters.
                Array.Copy(Data, 3, buffer, 0, 8);
                return BytesToHexString(buffer);
            }
            set
            {
                // Short IDs are padded with leading zeros to 16 hex characters. Longer input still
                // copies only the first 8 bytes converted.
                value = value.PadLeft(16, '0');
                byte[] bytes = HexStringToBytes(value);
                Array.Copy(bytes, 0, this.Data, 3, 8);
            }
        }

        /// <summary>
        /// 第11-14个字节
        /// 本地计算机时间
        /// </summary>
        public DateTime Time
        {
            get
            {
                int timeBytes = 0;
                // The four bytes are read most significant first. A top byte of 0x80 or above
                // makes the int negative and the date falls before 1970.
                timeBytes = this.Data[11] << 24;
                timeBytes += this.Data[12] << 16;
                timeBytes += this.Data[13] << 8;
                timeBytes += this.Data[14];
                // Whole seconds since 1970-01-01; for example, 86400 gives 1970-01-02. Byte 11
                // overlaps the bits of byte 11 read elsewhere, so only plain records are
                // meaningful here.
                return new DateTime(1970, 1, 1) + new TimeSpan(timeBytes * 10000000L);
            }
        }

    }
}
