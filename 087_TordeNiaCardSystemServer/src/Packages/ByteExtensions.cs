/*
 * Bit-field helpers on a single byte, with bits numbered from 0 at the least significant end and
 * every run required to fit inside the byte. CreateMask builds an inverted mask that clears a run
 * of bits, SetBitValue uses it to write a small value into that run, and GetBitValue reads a run
 * back. StringToBCD in ByteHelper and Package writes each 4-bit digit through SetBitValue.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{

    public static class ByteExtensions
    {
        /// <summary>
        /// 设置指定一个字节中指定位（包含）开始的任意位
        /// </summary>
        /// <param name="me">原字节</param>
        /// <param name="value">待设置值</param>
        /// <param name="index">从0开始的起始位</param>
        /// <param name="length">设置范围</param>
        /// <returns></returns>
        public static byte SetBitValue(this byte me, byte value, int index = 0, int length = 1)
        {
            // value must fit in length bits, for example at most 15 when length is 4.
            if (value < 0 || value > (1 << length) - 1)
                throw new ArgumentOutOfRangeException(string.Format("参数{0}超出范围(0-{1})"
                    , nameof(value)
                    , (1 << length) - 1));
            // The target bits are cleared, then the shifted value is added. With me 0xFF, value 5,
            // index 4 and length 4, the mask is 0x0F, giving 0x0F + 0x50 = 0x5F.
            byte mask = CreateMask(index, length);
            return (byte)((me & mask) + (value << index));
        }

        /// <summary>
        /// 根据index和length创建带偏移的掩码
        /// </summary>
        /// <param name="index">从0开始的起始位</param>
        /// <param name="length">掩码长度</param>
        /// <returns></returns>
        public static byte CreateMask(int index, int length = 1)
        {
            if (index < 0 || index > 8)
                throw new ArgumentOutOfRangeException("参数index超出范围(0-7)");
            if (length < 1 || length > 8 - index)
                throw new ArgumentException("参数length超出范围(1-(8-index))");
            // Returns the complement of the run: index 2 and length 3 give 0x07 << 2 = 0x1C,
            // inverted to 0xE3, so bits 2 to 4 are cleared and all others are kept.
            int mask = (1 << length) - 1;
            mask <<= index;
            return (byte)~mask;
        }

        /// <summary>
        /// 获取一个字节中指定位（包含）开始的任意位
        /// </summary>
        /// <param name="me">原字节</param>
        /// <param name="index">从0开始的起始位</param>
        /// <param name="length">设置范围</param>
        /// <returns></returns>
        public static int GetBitValue(this byte me, int index = 0, int length = 1)
        {
            if (index < 0 || index > 7)
                throw new ArgumentOutOfRangeException("参数index超出范围(0-7)");
            if (length < 1 || length > 8 - index)
                throw new ArgumentException("参数length超出范围(1-(8-index))");
            // Shifting right drops the bits below index, shifting the byte left by 8 - length
            // drops the bits above the run, and shifting back right leaves the value. For 0xB4
            // with index 2 and length 3 the steps give 0x2D, then 0xA0, then 5.
            if (index > 0)
            {
                me >>= index;
            }
            me <<= 8 - length;
            return me >> 8 - length;
        }

    }
}
