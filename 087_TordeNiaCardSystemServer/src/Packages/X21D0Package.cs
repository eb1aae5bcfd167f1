/*
 * Sends a request with no payload for the number of stored offline records, and reads that number
 * back from four big-endian bytes.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 上位机读脱机流水内存储记录总数
    /// </summary>
    public class X21D0ReqPackage : ReqPackage
    {
        public X21D0ReqPackage()
        {
            ReqRes = 0;
            Command = 0x21D0;
        }

    }

    public class X21D0ResPackage : ResPackage
    {
        public X21D0ResPackage()
        {
            Data = new byte[4];
        }

        public uint Total
        {
            get
            {
                // Byte 0 is the most significant, so 0x00,0x00,0x01,0x02 gives 258; uint
                // arithmetic covers the full range up to 0xFFFFFFFF.
                return ((uint)Data[0]) * 256 * 256 * 256 +
                                    ((uint)Data[1]) * 256 * 256 +
                                    ((uint)Data[2]) * 256 +
                                    ((uint)Data[3]);
            }
        }

    }

}
