namespace TordeNia.CardSystem.Server.Packages.Card
{
    using System;

    /// <summary>
    /// 卡片功能扇区（共18字节长）
    /// </summary>
    public class UserParkCardBlock2 : Block
    {
        public UserParkCardBlock2(byte[] data) : base(data)            
        {
        }


        /// <summary>
        /// 在线读卡方式时，用户卡进入ACSS的日期及时间，即区域出入
        /// </summary>
        public DateTime InDateTime2
        {
            get
            {
                // Bytes 0-3 hold the entry time and bytes 4-7 hold the exit time, both as
                // four-byte timestamps.
                var bytes = new byte[4];
                Array.Copy(Data, 0, bytes, 0, 4);
                return ByteHelper.FourByteToDateTime(bytes);
            }
            set
            {
                var bytes = ByteHelper.DateTimeToFourByte(value);
                Array.Copy(bytes, 0, Data, 0, 4);
            }
        }

        /// <summary>
        /// 在线读卡方式时，用户卡进出ACSS的日期及时间，即区域出入
        /// </summary>
        public DateTime OutDateTime2
        {
            get
            {
                var bytes = new byte[4];
                Array.Copy(Data, 4, bytes, 0, 4);
                return ByteHelper.FourByteToDateTime(bytes);
            }
            set
            {
                var bytes = ByteHelper.DateTimeToFourByte(value);
                Array.Copy(bytes, 0, Data, 4, 4);
            }
        }
        /// <summary>
        ///  Bit07 0:对区域设置相应权限  1:不对区域设置相应权限,用户使用起始年月
        /// </summary>
        public Boolean IsLocalize
        {
            get
            {
                // Bit 7 of Data[8]. Area1 uses the low six bits of the same byte.
                return (Data[8] >> 7) == 1;
            }
            set
            {
                var v = value ? (Byte)1 : (Byte)0;
                Data[8] = Data[8].SetBitValue(v, 7, 1);
            }
        }

        /// <summary>
        /// 区域0中允许用户进入的区域序列号。 注意：全表值均小于等于您所安装的基数值，超过此值设置无意义。
        /// </summary>
        public Byte Area1
        {
            get
            {
                // The low six bits of Data[8], so the value is 0-63. The setter does not
                // range-check.
                return (Byte)(Data[8] & 0x3F);
            }
            set
            {
                Data[8] = Data[8].SetBitValue(value, 0, 6);
            }
        }


        #region 区域（二），用户在本区域停车时不享受任何优惠
        public Byte Area2
        {
            get
            {
                // The low six bits of Data[9]. The setter keeps bits 6-7 unchanged.
                return (Byte)(Data[9] & 0x3F);
            }
            set
            {
                Data[9] = Data[9].SetBitValue(value, 0, 6);
            }
        }
        #endregion


        #region 区域（三），用户在本区域停车时不享受任何优惠
        public Byte Area3
        {
            get
            {
                // The low six bits of Data[10]. The setter keeps bits 6-7 unchanged.
                return (Byte)(Data[10] & 0x3F);
            }
            set
            {
                Data[10] = Data[10].SetBitValue(value, 0, 6);
            }
        }
        #endregion


        #region 第1区域的工作标志位
        /// <summary>
        /// Bit05 Bit04 Bit03 Bit02 Bit01 Bit00
        /// AREA_0 AREA_0 AREA_0 AREA_0 AREA_1 AREA_1
        /// _ MODE _ MODE _ MODE _ MODE _ MODE _ MODE 2 2 1 1 0 0
        /// 其中：
        /// AREA_1_ MODE 2 AREA_0_ MODE 2 AREA_1_ MODE 1 AREA_0_ MODE 1  AREA_1_ MODE 0 AREA_0_ MODE 0  1 1 0 0  00：不检查区域位，折扣值直接生效（折扣区域设置为 15，并将折扣字节清零）
        /// 00 01：不检查区域位，折扣值直接生效（折扣区域设置为 0，把折扣字节清零）
        /// 其他：强行将折扣区设置为 0，清零打折字节，区域相应地设置为 NO_PAR。
        /// AREA_0_ MODE 0 区域 0 处理模式 AREA_1_ MODE 0 区域 1 处理模式
        /// AREA_0_ MODE 1 区域 2 处理模式 AREA_1_ MODE 1  
        /// AREA_0_ MODE 2 区域 4 处理模式 AREA_1_ MODE 2  
        /// </summary>

        /// <summary>
        /// 折扣模式（操作模式）
        /// </summary>
        public Byte AreaFlag1
        {
            get
            {
                // Data[11] bits 6-7.
                return (Byte)(Data[11] >> 6);
            }
            set
            {
                if(value > 3)
                {
                    throw new Exception($"参数超出范围(0-3)");
                }

                Data[11] = Data[11].SetBitValue(value, 6, 2);
            }
        }
        #endregion

        #region  bit02 bit02 bit02用户卡停车不累计时长模式（用区域枚举相同）

        /// <summary>
        /// 折扣模式2
        /// </summary>
        public Byte AreaFlag2
        {
            get
            {
                // Bits 3-5 of Data[11], the same bits the setter writes.
                return (Byte)((Data[11] >> 3) & 0x07);
            }
            set
            {
                if(value > 7)
                {
                    throw new Exception($"参数超出范围(0-7)");
                }

                // Writes bits 3-5 of Data[11].
                Data[11] = Data[11].SetBitValue(value, 3, 3);
            }
        }
        #endregion
         
        #region 
        /// <summary>
        /// 折扣模式3
        /// </summary>
        public Byte AreaFlag3
        {
            get
            {
                // Bits 0-2 of Data[11].
                return (Byte)(Data[11] & 0x07);
            }
            set
            {
                if(value > 7)
                {
                    throw new Exception($"参数超出范围(0-7)");
                }

                Data[11] = Data[11].SetBitValue(value, 0, 3);
            }
        }
        #endregion

        /// <summary>
        /// 折扣地址1
        /// </summary>
        public Byte DiscountAddress1
        {
            get
            {
                return Data[12];
            }
            set
            {
                Data[12] = value;
            }
        }

        /// <summary>
        /// 折扣地址2
        /// </summary>
        public Byte DiscountAddress2
        {
            get
            {
                return Data[13];
            }
            set
            {
                Data[13] = value;
            }
        }

        /// <summary>
        /// 折扣1
        /// </summary>
        public Byte Discount1
        {
            get
            {
                // The mask 0x0F keeps the low nibble only; Discount2 sits in the high nibble.
                return (Byte)(Data[14] & 0x0F);
            }
            set
            {
                if(value > 15)
                {
                    throw new Exception($"参数超出范围(0-15)");
                }

                // Writes the low nibble of Data[14], 0-15. Discount2 sits in the high nibble.
                Data[14] = Data[14].SetBitValue(value, 0, 4);
            }
        }

        /// <summary>
        /// 折扣2 
        /// </summary>
        public Byte Discount2
        {
            get
            {
                return (Byte)(Data[14] >> 4);
            }
            set
            {
                if(value > 15)
                {
                    throw new Exception($"参数超出范围(0-15)");
                }

                Data[14] = Data[14].SetBitValue(value, 4, 4);
            }
        }

        /// <summary>
        /// 车型类别。A 型车: 01 02; B 型车：04;C 型车：08 10 ; L 型车 :20; D 型车：40 80。小车: 01小货车:02;卡车预留04 ; 大型车08; 出租车10, 运管内部车: 20; 内部行政车: 40; 内部教员户口车: 80。
        /// </summary>
        public Byte CarType
        {
            get
            {
                // The whole byte is returned as it is; the value is not mapped to a single type.
                return Data[15];
            }
            set
            {
                Data[15] = value;
            }
        }
    }
}
