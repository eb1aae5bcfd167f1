/*
 * Reads and writes the fields of a card block by bit position within Data. Data[0] to Data[5] hold
 * 24 two-bit permission values, and Data[6] holds a two-bit version above a six-bit function type.
 * Data[7] packs the composite flag, the check number, the primary bit and the top three bits of
 * the group number. Data[8] to Data[15] hold the group low byte, the expiry date, the area and two
 * more dates.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.Card
{
    /// <summary>
    /// 卡片功能齿轮，注意：当iorPowerFlag置0时,  该区域对车辆信息，支付信息指定HID机不设置进出权限。
    /// 若IorPowerFlag位非0值，该区域对相应指定类型的HID机器设置卡片进出权限，当其他相应位都为0时,  说明对所有HID机不设置进出权限
    /// </summary>
    /// <remarks>
    /// 2016-7-6 增加部分属性
    /// </remarks>
    public class UserParkCardBlock0 : Block
    {
        public UserParkCardBlock0()
            : base()
        {
        }

        public UserParkCardBlock0(Byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// 设置权限位
        /// </summary>
        /// <param name="index">索引位</param>
        /// <param name="value">权限值</param>
        public void SetPower(Int32 index, Int32 value)
        {
            // Valid indexes run from 0 to 23, and index 23 is the last slot, in the top two bits
            // of Data[5].
            if(index < 0 || index > 23)
            {  
                throw new System.Exception($"索引超出范围(0-23)");
            }

            if (value < 0 || value > 3)
            { 
                throw new ArgumentOutOfRangeException($"参数超出范围(0-3)");
            }

            // Four permissions share one byte at two bits each, with the lowest index in the
            // lowest bits. Example: index 5 gives ind 1 and start 2, so value 3 becomes bsv 0x0C
            // in Data[1].
            Int32 start = (index % 4) * 2;
            Int32 ind = (index / 4);

            Byte bsv = (byte)(value << start);
            Byte mask = ByteExtensions.CreateMask(start, 2);  

            Data[ind] = (Byte)((Data[ind] & mask) + bsv);

        }

        /// <summary>
        /// 获取权限值
        /// </summary>
        /// <param name="index">权限位</param>
        /// <returns></returns>
        public Int32 GetPower(Int32 index)
        {
            if (index < 0 || index > 23)
            {
                throw new System.Exception($"索引超出范围(0-23)");
            }

            Int32 start = (index % 4) * 2;
            Int32 ind = (index / 4);

            // Shifts the byte down by start and keeps two bits, so the result is always 0 to 3;
            // for index 5 this reads bits 2 and 3 of Data[1].
            return (Data[ind] >> start) & 0x03;
        }

        /// <summary>
        /// 权限版本号，注意：设置进出权限时，应先将该位设置为 00
        /// </summary>
        public Byte Version
        {
            get
            {
                // These are the top two bits of Data[6], since shifting a byte right by 6 leaves
                // only 0 to 3.
                return (Byte)(Data[6] >> 6);
            }
            set
            {
                if(value < 0 || value > 3)
                { 
                    throw new ArgumentOutOfRangeException($"参数Version超出范围(0-3)");
                }
                
                Data[6] = Data[6].SetBitValue(value, 6, 2); 
            }
        }

        /// <summary>
        /// Bit0-Bit5 代表卡功能类型及权限区域：  
        /// 01 -- 普通卡   在线付费卡，无权限信息
        /// 11 -- 超级用户卡       无进出权限信息，可至各个收费闸机扣费,还可以开启道闸
        /// 10 -- 高级卡    有进出权限信息，可写进入时间
        /// 001010 – 内部人员卡  有进出权限信息，可写进入时间(新增，老系统中无固定):16
        /// 其他值暂时留用。权限区域在此设定
        /// </summary>
        public Byte FuncType
        {
            get
            {
                // 0x3f keeps bits 0 to 5, the function type, and drops the version bits above
                // them.
                return (Byte)(Data[6] & 0x3f);
            }
            set
            {
                if(value < 0 || value > 0x3f)
                { 
                    throw new ArgumentOutOfRangeException($"参数FuncType超出范围(0-63)");
                }

                Data[6] = Data[6].SetBitValue(value, 0, 6);
                
            }
        }
        /// <summary>
        /// 0 为简易卡，无需进行一致性校验 1 复合卡，进行复合卡卡片一致性校验
        /// </summary>
        public Boolean IsComplexCard
        {
            get
            {
                // Bit 7 of Data[7] is all that remains after the shift, so the result is true
                // exactly when that bit is 1.
                return (Data[7] >> 7) == 1;
            }

            set

            { 
                Data[7] = Data[7].SetBitValue((Byte)(value ? 1 : 0), 7, 1);
            }
        }
        /// <summary>
        /// Bit6-Bit4;04在线复合卡本区域值（组号，C机写入）,  复合卡核查编号[000-999]
        /// </summary>
        public Byte CheckNum
        {
            get
            {
                // Bits 4 to 6 of Data[7]: the shift moves past the primary and group bits, then
                // three bits are kept, giving 0 to 7.
                return (Byte)((Data[7] >> 4) & 0x07);
            }
            set

            {

                if (value < 0 || value >7)
                {
                    throw new Exception($"参数超出范围(0-7)");
                }

                Data[7] = Data[7].SetBitValue(value, 4, 3);
            }
        }

        /// <summary>
        ///  Bit3: IS_PRIMARY: 0：主卡 1：从卡
        /// </summary>
        public Boolean IsPrimary
        {
            get
            {
                // Bit 3 of Data[7]. The property returns true when this bit is 0.
                return ((Data[7] >> 3) & 0x01) == 0;
            }
            set
            {
                Data[7] = Data[7].SetBitValue((Byte)(value ? 0 : 1), 3, 1);
            }
        }

        /// <summary>
        /// Bit10-Bit0;复合卡共有区域（写入对应一卡通卡号低11位）
        /// 复合卡群组编号[000-2047
        /// ]  IORPOWERFLAG：0： 区域对车辆信息，支付信息指定HID机不设置进出权限2： 为非0值时，  该区域对相应指定类型的HID机器设置卡片进出权限，当向相应位都为0时,  说明对所有HID机不设置进出权限
        /// </summary>
        public Int32 CardGroupNo
        {
            get
            {
                // An 11-bit number whose high part is the low three bits of Data[7]. Example: 1500
                // (0x5DC) is stored as 5 in Data[7] bits 0 to 2 and 0xDC in Data[8], and reads
                // back as 220 + 5 * 256.
                return Data[8] + ((Data[7] & 0x07) * 256);
            }
            set
            {
                Byte lower = (Byte)value;
                // value >> 8 gives the bits above the low byte, which SetBitValue writes into the
                // three low bits of Data[7], next to the primary and check number bits.
                Byte high = (Byte)(value >> 8);
                Data[7] = Data[7].SetBitValue(high, 0, 3);
                Data[8] = lower;
            }
        }

        /// <summary>
        /// 年月使用期限，月份为01-12为月卡有效。注意：设置进出权限时，先将该位设置为0,  不是月卡不允许修改
        /// </summary>
        public DateTime ExpireDate
        {
            get
            {
                // The expiry is stored in the two bytes Data[9] and Data[10] and converted by
                // ByteHelper.
                return ByteHelper.TwoByteToDateTime(new Byte[] { Data[9], Data[10] });
            }
            set
            {
                Byte[] bytes = ByteHelper.DateTimeToTwoByte(value);
                Data[9] = bytes[0];
                Data[10] = bytes[1];
            }
        }

        /// <summary>
        /// 指定区域号，基地为01,2号地为 02,  临供保留
        /// </summary>
        public Byte AreaID
        {
            get
            {
                return Data[11];
            }
            set
            {
                Data[11] = value;
            }
        }

        /// <summary>
        /// 基地车位租用期限，月份为 01-12 为有效。完全保留，不允许修改
        /// </summary>
        public DateTime BasementExpireDate
        {
            get
            { 
                // Data[12] and Data[13] hold this date in the same two-byte form as ExpireDate.
                return ByteHelper.TwoByteToDateTime(new Byte[] { Data[12], Data[13] });
            }
            set
            {
                Byte[] bytes = ByteHelper.DateTimeToTwoByte(value);
                Data[12] = bytes[0];
                Data[13] = bytes[1];
            }
        }

        /// <summary>
        /// 月卡起始使用年月(月卡卡片起始使用年月更新相同，永久卡最后更新年月必须为当月，完全留用年月也不允许修改)
        /// </summary>
        public virtual DateTime StartDate
        {
            get
            {
                // StartDate is virtual, so a derived block can replace it; this version uses
                // Data[14] and Data[15].
                return ByteHelper.TwoByteToDateTime(new Byte[] { Data[14], Data[15] });
            }
            set
            {
                Byte[] bytes = ByteHelper.DateTimeToTwoByte(value);
                Data[14] = bytes[0];
                Data[15] = bytes[1];
            }
        }
    }
}
