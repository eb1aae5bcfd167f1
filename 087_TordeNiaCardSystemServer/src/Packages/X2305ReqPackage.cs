/*
 * Builds a 6-byte request. Each of the first three bytes packs four 2-bit fields, and the last
 * three bytes are fixed at 0xFF. B1S to B4S fill byte 0, B5S to B8S byte 1 and B9S to B12S byte 2,
 * each group running from offset 6 down to offset 0. These are the same bit positions
 * X2385ResPackage reads.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 发送月月假期
    /// </summary>
    public class X2305ReqPackage : ReqPackage
    {
        public X2305ReqPackage()
        {
            Command = 0x2305;
            ReqRes = 0;
            Data = new byte[6];
            // No setter here changes bytes 3 to 5, so they always go out as 0xFF.
            Data[3] = 0xFF;
            Data[4] = 0xFF;
            Data[5] = 0xFF;
        }

        /// <summary>
        /// 设置假日设置某一天的字节数偏移量，指定起始位与长度
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        public void SetBit(byte value, int index, int offset, int length)
        {
            // Applied to the byte's current value, so a field can be written into a byte that
            // already holds others. Because the method is public, callers can also address any
            // byte, offset and width directly; an index past 5 throws IndexOutOfRangeException.
            Data[index] = Data[index].SetBitValue(value, offset, length);
        }

        /// <summary>
        /// 一月1-15号下班时段参数
        /// </summary>
        public byte B1S
        {
            set
            {
                // Offset 6 and width 2 give the highest field in byte 0; B2S, B3S and B4S use
                // offsets 4, 2 and 0.
                SetBit(value, 0, 6, 2);
            }
        }

        /// <summary>
        /// 一月16-31号下班时段参数
        /// </summary>
        public byte B2S
        {
            set
            {
                SetBit(value, 0, 4, 2);
            }
        }

        /// <summary>
        /// 二月1-15号下班时段参数
        /// </summary>
        public byte B3S
        {
            set
            {
                SetBit(value, 0, 2, 2);
            }
        }

        /// <summary>
        /// 二月16-31号下班时段参数
        /// </summary>
        public byte B4S
        {
            set
            {
                SetBit(value, 0, 0, 2);
            }
        }

        /// <summary>
        /// 三月1-15号下班时段参数
        /// </summary>
        public byte B5S
        {
            set
            {
                // The same pattern starts again at offset 6 of byte 1 for B5S to B8S, and of byte
                // 2 for B9S to B12S.
                SetBit(value, 1, 6, 2);
            }
        }

        /// <summary>
        /// 三月16-31号下班时段参数
        /// </summary>
        public byte B6S
        {
            set
            {
                SetBit(value, 1, 4, 2);
            }
        }

        /// <summary>
        /// 四月1-15号下班时段参数
        /// </summary>
        public byte B7S
        {
            set
            {
                SetBit(value, 1, 2, 2);
            }
        }

        /// <summary>
        /// 四月16-31号下班时段参数
        /// </summary>
        public byte B8S
        {
            set
            {
                SetBit(value, 1, 0, 2);
            }
        }

        /// <summary>
        /// 五月1-15号下班时段参数
        /// </summary>
        public byte B9S
        {
            set
            {
                SetBit(value, 2, 6, 2);
            }
        }

        /// <summary>
        /// 五月16-31号下班时段参数
        /// </summary>
        public byte B10S
        {
            set
            {
                SetBit(value, 2, 4, 2);
            }
        }

        /// <summary>
        /// 六月1-15号下班时段参数
        /// </summary>
        public byte B11S
        {
            set
            {
                SetBit(value, 2, 2, 2);
            }
        }

        /// <summary>
        /// 六月16-31号下班时段参数
        /// </summary>
        public byte B12S
        {
            set
            {
                SetBit(value, 2, 0, 2);
            }
        }
    }
}
