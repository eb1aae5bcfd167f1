/*
 * Request for command 0x2104 carrying a one-byte flag payload.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 客户端通知服务器泊位状态
    /// </summary>
    public class X2104ReqPackage : ReqPackage
    {
        public X2104ReqPackage()
        {
            Data = new byte[1];
            Command = 0x2104;
            ReqRes = 0;
        }

        /// <summary>
        /// 标记 1上车，2下车
        /// </summary>
        public int InOutFlag
        {
            set
            {
                // Only 1 and 2 are accepted, and any other value throws ArgumentException. The
                // value 1 is stored as the character '1' and 2 as the character '0'.
                if (value != 1 && value != 2)
                {
                    throw new ArgumentException("InOutFlag in X2104ReqPackage");
                }

                Data[0] = value == 1 ? (byte)'1' : (byte)'0';
            }
        }

    }
}
