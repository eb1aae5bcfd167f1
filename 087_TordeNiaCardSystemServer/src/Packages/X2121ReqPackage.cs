/*
 * Request for command 0x2121 with four payload bytes, each preset to the backtick character. The
 * bytes can be set through Time1 to Time4 or through the indexer.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X2121ReqPackage : ReqPackage
    {
        public X2121ReqPackage()
        {
            Command = 0x2121;
            ReqRes = 0;
            Data = new byte[4];

            Data[0] = Data[1] = Data[2] = Data[3] = (byte)'`';
        }

        public byte Time1 { set { Data[0] = value; } }
        public byte Time2 { set { Data[1] = value; } }
        public byte Time3 { set { Data[2] = value; } }
        public byte Time4 { set { Data[3] = value; } }

        public byte this[int index]
        {
            set
            {
                // Indexes outside 0 to 3 throw before the array is touched; indexes 0 to 3 write
                // the same bytes as Time1 to Time4.
                if (index < 0 || index > 3)
                    throw new ArgumentOutOfRangeException("索引超出范围");

                Data[index] = value;
            }
        }
    }
}
