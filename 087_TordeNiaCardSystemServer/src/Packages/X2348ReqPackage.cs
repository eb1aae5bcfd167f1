/*
 * Packs a card record, including the user name, into a 31-byte request. Byte 0 holds the physical
 * type and bytes 1 to 8 the physical number. Byte 9 holds status and function bits and byte 10
 * four flag fields. Group, dates and password follow, then four 4-bit door numbers in bytes 17 and
 * 18 and up to 10 name bytes from byte 21. ReqRes is not set here. Setters that share a byte apply
 * SetBitValue to its current value.
 */
using System;
using System.Linq;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 设置卡信息-数据带用户名，门禁接口程序
    /// </summary>
    public class X2348ReqPackage : ReqPackage
    {
        public X2348ReqPackage()
        {
            Command = 0x2348;
            Data = new byte[31];
        }

        /// <summary>
        /// 卡片物理类型
        /// </summary>
        public byte CardPhysicsType
        {
            set
            {
                Data[0] = value;
            }
        }

        /// <summary>
        /// 卡片物理卡号
        /// </summary>
        public string CardPhysicsNo
        {
            set
            {
                // Padding to 16 hex digits turns "12AB" into "00000000000012AB". A longer string
                // is not padded, and only its first 8 converted bytes are copied. A null value
                // throws NullReferenceException at PadLeft.
                value = value.PadLeft(16, '0');//卡面显示的物理卡号为10位 实际控制器会给车辆发出10位的物理卡号 16位十六进制不足一样

                byte[] bt = HexStringToBytes(value);
                Array.Copy(bt, 0, Data, 1, 8);
            }
        }

        /// <summary>
        /// 卡片有效状态
        /// </summary>
        public byte CardState
        {
            set
            {
                // Byte 9 holds a 2-bit status at offset 6 and a 6-bit function type at offset 0,
                // as in X2148ReqPackage.
                Data[9] = Data[9].SetBitValue(value, 6, 2);
            }
        }

        /// <summary>
        /// 卡片功能类型
        /// </summary>
        public byte CardFuncType
        {
            set
            {
                Data[9] = Data[9].SetBitValue(value, 0, 6);
            }
        }

        /// <summary>
        /// 是否主从卡
        /// </summary>
        public byte IsMasterSlave
        {
            set
            {
                // The fields in byte 10 are set with these offsets and widths: master/slave at bit
                // 7, a 3-bit count from bit 4, master at bit 3 and a 2-bit holiday level from bit
                // 2.
                Data[10] = Data[10].SetBitValue(value, 7, 1);
            }
        }

        /// <summary>
        /// 卡片数量
        /// </summary>
        public byte CardCount
        {
            set
            {
                Data[10] = Data[10].SetBitValue(value, 4, 3);
            }
        }

        /// <summary>
        /// 是否主卡
        /// </summary>
        public byte IsMaster
        {
            set
            {
                Data[10] = Data[10].SetBitValue(value, 3, 1);
            }
        }

        /// <summary>
        /// 节假日级别
        /// </summary>
        public byte HolidayLevel
        {
            set
            {
                Data[10] = Data[10].SetBitValue(value, 2, 2);
            }
        }

        /// <summary>
        /// 群组号
        /// </summary>
        public byte GroupNo
        {
            set
            {
                Data[11] = value;
            }
        }

        /// <summary>
        /// 卡片有效期
        /// </summary>
        public DateTime ExpireDate
        {
            set
            {
                var date = DateTimeToTwoByte(value);
                Data[12] = date[0];
                Data[13] = date[1];
            }
        }

        /// <summary>
        /// 卡片密码
        /// </summary>
        public string Password
        {
            set
            {
                // Only non-blank digit strings are stored, padded and cut to six digits, so "7"
                // becomes "000007". Any other input leaves bytes 14 to 16 as they were.
                if (!string.IsNullOrWhiteSpace(value)
                    && value.All(i => char.IsDigit(i)))
                {
                    var pwd = value.PadLeft(6, '0');
                    byte[] bt = StringToBCD(pwd.Substring(0, 6));
                    int offset = 3 - bt.Length;
                    Array.Copy(bt, 0, Data, 14 + offset, bt.Length);
                }
            }
        }

        /// <summary>
        /// 允许通行的近距离通道编号1
        /// </summary>
        public byte AllowRightDoorNo1
        {
            set
            {
                // Byte 17 takes door 1 at offset 4 and door 2 at offset 0, four bits each, and
                // byte 18 does the same for doors 3 and 4.
                Data[17] = Data[17].SetBitValue(value, 4, 4);
            }
        }

        /// <summary>
        /// 允许通行的近距离通道编号2
        /// </summary>
        public byte AllowRightDoorNo2
        {
            set
            {
                Data[17] = Data[17].SetBitValue(value, 0, 4);
            }
        }

        /// <summary>
        /// 允许通行的近距离通道编号3
        /// </summary>
        public byte AllowRightDoorNo3
        {
            set
            {
                Data[18] = Data[18].SetBitValue(value, 4, 4);
            }
        }

        /// <summary>
        /// 允许通行的近距离通道编号4
        /// </summary>
        public byte AllowRightDoorNo4
        {
            set
            {
                Data[18] = Data[18].SetBitValue(value, 0, 4);
            }
        }

        /// <summary>
        /// 卡片启用日期
        /// </summary>
        public DateTime EnableDate
        {
            set
            {
                var date = DateTimeToTwoByte(value);
                Data[19] = date[0];
                Data[20] = date[1];
            }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            set
            {
                // The name is encoded with Encoding.Default, so its byte count depends on the
                // platform's code page.
                byte[] name = System.Text.Encoding.Default.GetBytes(value);

                int i = name.Length;
                if (i > 10)
                {
                    // At most 10 bytes fit in bytes 21 to 30. A longer name is cut at 10 bytes,
                    // which can split a multi-byte character, and a shorter one leaves the
                    // remaining bytes unchanged.
                    i = 10;
                }
                for (int index = 0; index < i; index++)
                {
                    Data[index + 21] = Convert.ToByte(name[index]);
                }
            }
        }
    }
}
