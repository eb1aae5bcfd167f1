/*
 * Packs the same 23-byte card layout as X2148ReqPackage under command 0x2149. The id goes in bytes
 * 1 to 8 and the status and function bits in byte 9, with the group, dates, password, limit and
 * car type at fixed offsets. Unlike X2148, TimeLimit gets no default here, so byte 17 stays 0
 * unless it is set.
 */
using System;
using System.Linq;
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 卡片初始化，之前注册暂时搁置，等发完卡操作完成之后重新注册
    /// </summary>
    public class X2149ReqPackage : ReqPackage
    {
        public X2149ReqPackage()
        {
            Command = 0x2149;
            ReqRes = 0;
            Data = new byte[23];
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
                var offset = 8 - cardId.Length;
                // The id is right-aligned within bytes 1 to 8; a 3-byte id gives offset 5 and
                // fills bytes 6 to 8.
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
                // Applied to byte 9's current value, so this two-bit field at offset 6 can be
                // combined with the six-bit CardFuncType field at offset 0.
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
                // Blank or non-digit input is ignored without error. Digits are left-padded to six
                // and cut to the first six, so "42" becomes "000042".
                if (!string.IsNullOrWhiteSpace(value)
                    && value.All(i => char.IsDigit(i)))
                {
                    var pwd = value.PadLeft(6, '0');
                    byte[] bt = StringToBCD(pwd.Substring(0, 6));
                    int offset = 3 - bt.Length;
                    // The converted bytes are right-aligned so that their last byte is byte 16.
                    Array.Copy(bt, 0, Data, 14 + offset, bt.Length);
                }
            }
        }

        /// <summary>
        /// 卡片有效次数、剩余秒数
        /// </summary>
        public byte TimeLimit
        {
            set
            {
                // A single byte, so the stored limit cannot exceed 255.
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
                // The three dates each take two bytes: ExpireDate uses 12–13, BasementExpireDate
                // 19–20 and StartDate 21–22.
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
}
