/*
 * Builds the 30-byte body of command 0x2416 with the same layout as X2415ReqPackage. The physical
 * type goes at 0 and the card number at 1–8, state and function are packed into byte 9, two 2-byte
 * dates fill 10–13 and eight 2-byte grant IDs cover 14–29. All members are write-only setters into
 * Data, so unset bytes go out as zero and the object cannot report what was set.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X2416ReqPackage: ReqPackage
    {
        /// <summary>
        /// 启用停车功能卡
        /// </summary>
        public X2416ReqPackage()
        {
            // Data is sized here to 30 bytes; every setter below indexes into it, so replacing
            // Data with a shorter array would make later setters throw.
            Command = 0x2416;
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
                // Padding to 16 hex digits lets a short number still yield eight bytes; a longer
                // string is not cut, and only its first eight converted bytes are copied.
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
                // Both this setter and CardFuncType start from the current byte 9 rather than from
                // zero, so the two fields combine in one byte.
                Data[9] = Data[9].SetBitValue(value, 6, 2);
            }
        }
        /// <summary>
        /// 卡片功能，此处为0x08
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
                // The enable date fills bytes 10–11 and the expiry fills 12–13, each taking
                // exactly the first two bytes the converter returns.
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
                // Grant IDs use consecutive two-byte slots from offset 14, so GrantID3 lands at
                // 18–19 and GrantID8 at 28–29, the end of the 30-byte buffer.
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
