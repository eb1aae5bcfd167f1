/*
 * Pairs a request with no payload and a 6-byte response that unpacks twelve 2-bit fields from
 * bytes 0 to 2, four per byte from offset 6 down to 0. These are the bit positions X2305ReqPackage
 * writes, and bytes 3 to 5 are not read.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X2385ReqPackage : ReqPackage
    {
        public X2385ReqPackage()
        {
            Command = 0x2385;
            ReqRes = 0;
            // An explicit empty array, so the request carries no payload bytes.
            Data = new byte[0];
        }
    }

    public class X2385ResPackage : ResPackage
    {
        public X2385ResPackage()
        {
            Data = new byte[6];
        }

        /// <summary>
        /// 一月上下班时段参数
        ///     1-15号1
        ///     1-15号2
        ///     16-31号1
        ///     16-31号2
        /// </summary>
        public int B1S
        {
            get
            {
                // Offset 6, width 2 in byte 0; B2S to B4S continue at offsets 4, 2 and 0 of the
                // same byte.
                return Data[0].GetBitValue(6, 2);
            }
        }

        /// <summary>
        /// 二月上下班时段参数
        /// </summary>
        public int B2S
        {
            get
            {
                return Data[0].GetBitValue(4, 2);
            }
        }

        /// <summary>
        /// 三月上下班时段参数
        /// </summary>
        public int B3S
        {
            get
            {
                return Data[0].GetBitValue(2, 2);
            }
        }

        /// <summary>
        /// 四月上下班时段参数
        /// </summary>
        public int B4S
        {
            get
            {
                return Data[0].GetBitValue(0, 2);
            }
        }

        /// <summary>
        /// 五月上下班时段参数
        /// </summary>
        public int B5S
        {
            get
            {
                // Byte 1 repeats the same four offsets for B5S to B8S.
                return Data[1].GetBitValue(6, 2);
            }
        }

        /// <summary>
        /// 六月上下班时段参数
        /// </summary>
        public int B6S
        {
            get
            {
                return Data[1].GetBitValue(4, 2);
            }
        }

        /// <summary>
        /// 七月上下班时段参数
        /// </summary>
        public int B7S
        {
            get
            {
                return Data[1].GetBitValue(2, 2);
            }
        }

        /// <summary>
        /// 八月上下班时段参数
        /// </summary>
        public int B8S
        {
            get
            {
                return Data[1].GetBitValue(0, 2);
            }
        }

        /// <summary>
        /// 九月上下班时段参数
        /// </summary>
        public int B9S
        {
            get
            {
                // Byte 2 repeats them for B9S to B12S, the last fields read.
                return Data[2].GetBitValue(6, 2);
            }
        }

        /// <summary>
        /// 十月上下班时段参数
        /// </summary>
        public int B10S
        {
            get
            {
                return Data[2].GetBitValue(4, 2);
            }
        }

        /// <summary>
        /// 十一月上下班时段参数
        /// </summary>
        public int B11S
        {
            get
            {
                return Data[2].GetBitValue(2, 2);
            }
        }

        /// <summary>
        /// 十二月上下班时段参数
        /// </summary>
        public int B12S
        {
            get
            {
                return Data[2].GetBitValue(0, 2);
            }
        }
    }
}
