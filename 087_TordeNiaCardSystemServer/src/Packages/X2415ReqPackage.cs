/*
 * Builds the 30-byte body of command 0x2415 through write-only setters, each placing its value at
 * a fixed offset. The type goes at 0 and the card number at 1–8, state and function share byte 9,
 * the dates sit at 10–13, and eight two-byte grant IDs fill 14–29. Bytes never set stay zero and
 * nothing can be read back, so callers must set every field they need before the package is
 * packed.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X2415ReqPackage : ReqPackage
    {
        public X2415ReqPackage()
        {
            Command = 0x2415;
            Data = new byte[30];
        }
        /// <summary>
        /// 卡片物理类型
        /// </summary>
        public byte CardPhysicsType
        {
            set { Data[0] = value; }
        }
        /// <summary>
        /// 物理卡号
        /// </summary>
        public string CardPhysicsNo
        {
            set
            {
                // A short number is left-padded with zeros to 16 hex digits, so "1A2B" becomes
                // "0000000000001A2B"; only the first 8 converted bytes are copied, and a null
                // value throws on PadLeft.
                value = value.PadLeft(16, '0');
                var bytes = HexStringToBytes(value);
                Array.Copy(bytes, 0, Data, 1, 8);
            }
        }

        /// <summary>
        /// 卡片状态,具体见卡状态
        /// </summary>
        public byte CardState
        {
            set
            {
                // Reads byte 9 and stores back what SetBitValue returns, so CardState and
                // CardFuncType are both written into that one byte instead of each replacing it.
                Data[9] = Data[9].SetBitValue(value, 6, 2);
            }
        }
        /// <summary>
        /// 卡片功能，此处为0x15，具体见卡功能定义
        /// </summary>
        public byte CardFuncType
        {
            set
            {
                Data[9] = Data[9].SetBitValue(value, 0, 6);
            }
        }
        /// <summary>
        /// 启用时间（2个字节）
        /// </summary>
        public DateTime EnableDate
        {
            set
            {
                // The enable date goes to bytes 10–11 and the expiry to 12–13, each taking exactly
                // the first two bytes the converter returns.
                var bytes = DateTimeToTwoByte(value);
                Data[10] = bytes[0];
                Data[11] = bytes[1];
            }
        }

        /// <summary>
        /// 失效时间（2个字节）
        /// </summary>
        public DateTime ExpireDate
        {
            set
            {
                var bytes = DateTimeToTwoByte(value);
                Data[12] = bytes[0];
                Data[13] = bytes[1];
            }
        }
        /// <summary>
        /// 权限ID1
        /// </summary>
        public ushort GrantID1
        {
            set
            {
                // GrantID1 through GrantID8 take consecutive pairs, with ID n at offset 12 + 2n,
                // so GrantID8 ends on byte 29, the last byte of Data.
                var bytes = UShortToTwoByte(value);
                Data[14] = bytes[0];
                Data[15] = bytes[1];
            }
        }
        public ushort GrantID2
        {
            set
            {
                var bytes = UShortToTwoByte(value);
                Data[16] = bytes[0];
                Data[17] = bytes[1];
            }
        }
        public ushort GrantID3
        {
            set
            {
                var bytes = UShortToTwoByte(value);
                Data[18] = bytes[0];
                Data[19] = bytes[1];
            }
        }
        public ushort GrantID4
        {
            set
            {
                var bytes = UShortToTwoByte(value);
                Data[20] = bytes[0];
                Data[21] = bytes[1];
            }
        }
        public ushort GrantID5
        {
            set
            {
                var bytes = UShortToTwoByte(value);
                Data[22] = bytes[0];
                Data[23] = bytes[1];
            }
        }
        public ushort GrantID6
        {
            set
            {
                var bytes = UShortToTwoByte(value);
                Data[24] = bytes[0];
                Data[25] = bytes[1];
            }
        }
        public ushort GrantID7
        {
            set
            {
                var bytes = UShortToTwoByte(value);
                Data[26] = bytes[0];
                Data[27] = bytes[1];
            }
        }
        /// <summary>
        /// 权限ID8
        /// </summary>
        public ushort GrantID8
        {
            set
            {
                var bytes = UShortToTwoByte(value);
                Data[28] = bytes[0];
                Data[29] = bytes[1];
            }
        }

    }
}
