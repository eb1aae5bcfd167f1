/*
 * Packs card fields into a fixed 23-byte request payload through write-only setters: id, status
 * and function bits, group, dates, password, limit and car type. It also reads a yes/no flag from
 * the first byte of the matching response. Each setter owns fixed byte positions, so they can be
 * called in any order. CardStatus and CardFuncType share byte 9 and are each applied to that
 * byte's current value.
 */
using System;
using System.Linq;
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 发卡的时候读取水柜状态
    /// </summary>
    public class X2148ReqPackage : ReqPackage
    {
        public X2148ReqPackage()
        {
            Command = 0x2148;
            ReqRes = 0;
            Data = new byte[23];
            // Set through the property, so byte 17 starts at 15 instead of 0; X2149ReqPackage has
            // no such default.
            TimeLimit = 15;
        }

        /// <summary>
        /// 卡片物理类型
        /// </summary>
        public byte CardMaterial
        {
            set
            {
                Data[0] = value;
            }
        }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID
        {
            set
            {
                byte[] cardId = HexStringToBytes(value);
                // The id is right-aligned in bytes 1 to 8: a 4-byte id gives offset 4 and lands in
                // bytes 5 to 8, leaving bytes 1 to 4 unchanged.
                var offset = 8 - cardId.Length;
                Array.Copy(cardId, 0, Data, 1 + offset, cardId.Length);
            }
        }

        /// <summary>
        /// 卡片有效状态
        /// </summary>
        public byte CardStatus
        {
            set
            {
                // Byte 9 is shared: the status takes two bits from offset 6, and CardFuncType
                // takes six bits from offset 0.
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
        /// 卡片群组
        /// </summary>
        public ushort CardGroup
        {
            set
            {
                var bt = UShortToTwoByte(value);
                Data[10] = bt[0];
                Data[11] = bt[1];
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
                // Only non-blank strings made entirely of digits are stored; any other input
                // leaves bytes 14 to 16 untouched. Digits are left-padded to six, so "123" becomes
                // "000123", and only the first six are kept, so "1234567" gives "123456".
                if (!string.IsNullOrWhiteSpace(value) 
                    && value.All(i => char.IsDigit(i)))
                {
                    var pwd=value.PadLeft(6,'0');
                    byte[] bt = StringToBCD(pwd.Substring(0, 6));
                    int offset = 3 - bt.Length;
                    // Offset 3 minus the converted length right-aligns the result so that it ends
                    // at byte 16.
                    Array.Copy(bt, 0, Data, 14 + offset, bt.Length);
                }
            }
        }

        /// <summary>
        /// 卡片停车时长限制
        /// </summary>
        public byte TimeLimit
        {
            set
            {
                Data[17] = value;
            }
        }

        /// <summary>
        /// 车辆类型
        /// </summary>
        public byte CarType
        {
            set
            {
                Data[18] = value;
            }
        }

        /// <summary>
        /// 地库终止日期
        /// </summary>
        public DateTime BasementExpireDate
        {
            set
            {
                var date = DateTimeToTwoByte(value);
                Data[19] = date[0];
                Data[20] = date[1];
            }
        }

        /// <summary>
        /// 卡片有效期
        /// </summary>
        public DateTime StartDate
        {
            set
            {
                var date = DateTimeToTwoByte(value);
                Data[21] = date[0];
                Data[22] = date[1];
            }
        }
    }

    /// <summary>
    /// 发卡的时候获取水柜的状态
    /// </summary>
    public class X2148ResPackage : ResPackage
    {
        /// <summary>
        /// 返回水柜的状态
        /// </summary>
        public bool IsFull
        {
            get
            {
                // Only the value 1 means true; 0 and every other byte read as false.
                return Data[0] == 1;
            }
        }
    }
}
