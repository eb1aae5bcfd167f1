/*
 * Builds the command 0x2428 request as a fixed 31-byte payload written through write-only
 * properties. The layout is card type at 0, card number at 1–8, state and function type sharing
 * byte 9, start and end dates at 10–13, eight two-byte permission group IDs at 14–29 and one extra
 * byte at 30. The setters may run in any order, since only CardState and CardFuncType touch the
 * same byte.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    /// <summary>
    /// 下发或修改一张梯控卡
    /// </summary>
    public class X2428ReqPackage : ReqPackage
    {
        public X2428ReqPackage()
        {
            this.Command = 0x2428;
            // Any field that no setter writes keeps the zero that a new byte array starts with.
            this.Data = new byte[31];
        }
        /// <summary>
        /// 卡片物理类型
        /// </summary>
        public byte CardPhysicsType
        {
            set { Data[0] = value; }
        }
        /// <summary>
        /// 卡片物理卡号
        /// </summary>
        public string CardPhysicsNo
        {
            set
            {
                // PadLeft only lengthens, so "1A2B" becomes 0000000000001A2B; only the first eight
                // converted bytes are copied, whatever the input length.
                value = value.PadLeft(16, '0');
                var bytes = HexStringToBytes(value);
                Array.Copy(bytes, 0, this.Data, 1, 8);
            }
        }
        /// <summary>
        /// 卡片状态
        /// </summary>
        public byte CardState
        {
            // The setter passes the current Data[9] into SetBitValue instead of overwriting it, so
            // CardState and CardFuncType can share one byte; the argument pairs 6,2 and 0,6 keep
            // them apart.
            set { Data[9] = Data[9].SetBitValue(value, 6, 2); }
        }
        /// <summary>
        /// 卡功能类型
        /// </summary>
        public byte CardFuncType
        {
            set { Data[9] = Data[9].SetBitValue(value, 0, 6); }
        }
        /// <summary>
        /// 卡有效起始时间
        /// </summary>
        public DateTime EnableDate
        {
            set
            {
                // DateTimeToTwoByte yields two bytes, stored at 10–11 here, while ExpireDate uses
                // 12–13.
                var bytes = DateTimeToTwoByte(value);
                Data[10] = bytes[0];
                Data[11] = bytes[1];
            }
        }
        /// <summary>
        /// 卡有效终止时间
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
        /// 梯控权限组ID1
        /// </summary>
        public ushort GrantID1
        {
            set
            {
                // GrantIDn occupies bytes 14+2(n-1) and 15+2(n-1): GrantID1 sits at 14–15 and
                // GrantID8 at 28–29, which leaves only byte 30 after them.
                var bytes = UShortToTwoByte(value);
                Data[14] = bytes[0];
                Data[15] = bytes[1];
            }
        }
        /// <summary>
        /// 梯控权限组ID2
        /// </summary>
        public ushort GrantID2
        {
            set
            {
                var bytes = UShortToTwoByte(value);
                Data[16] = bytes[0];
                Data[17] = bytes[1];
            }
        }
        /// <summary>
        /// 梯控权限组ID3
        /// </summary>
        public ushort GrantID3
        {
            set
            {
                var bytes = UShortToTwoByte(value);
                Data[18] = bytes[0];
                Data[19] = bytes[1];
            }
        }
        /// <summary>
        /// 梯控权限组ID4
        /// </summary>
        public ushort GrantID4
        {
            set
            {
                var bytes = UShortToTwoByte(value);
                Data[20] = bytes[0];
                Data[21] = bytes[1];
            }
        }
        /// <summary>
        /// 梯控权限组ID5
        /// </summary>
        public ushort GrantID5
        {
            set
            {
                var bytes = UShortToTwoByte(value);
                Data[22] = bytes[0];
                Data[23] = bytes[1];
            }
        }
        /// <summary>
        /// 梯控权限组ID6
        /// </summary>
        public ushort GrantID6
        {
            set
            {
                var bytes = UShortToTwoByte(value);
                Data[24] = bytes[0];
                Data[25] = bytes[1];
            }
        }
        /// <summary>
        /// 梯控权限组ID7
        /// </summary>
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
        /// 梯控权限组ID8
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

        /// <summary>
        /// 卡片属性2
        /// </summary>
        public string CardNoToRoomNo
        {
            set
            {
                // Only the first byte of the converted value is kept, so a longer hex string
                // contributes nothing beyond it.
                this.Data[30] = HexStringToBytes(value)[0];
            }
        }
        
    }
}
