/*
 * Request with command 0x1000 and a four-byte payload; setting No writes the four bytes from
 * UIntToFourByte over the whole payload.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.Park
{
    public class X21C8ReqPackage : ReqPackage
    {
        public X21C8ReqPackage()
        {
            this.Command = 0x1000;
            this.ReqRes = 0;
            this.Data = new byte[4];
        }

        public uint No
        {
            set
            {
                var arr = UIntToFourByte(value);
                Array.Copy(arr, this.Data, 4);
            }
        }
    }
}
