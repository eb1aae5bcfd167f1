/*
 * Response whose 4-byte payload is read as a big-endian count of seconds since the Unix epoch;
 * bytes 00 00 01 2C give 300 seconds past it.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X1281ResPackage : ResPackage
    {
        public X1281ResPackage()
            : base()
        {
            this.Data = new byte[4];
        }

        public DateTime Time
        {
            get
            {
                int i = 0;
                i += Data[0] << 24;
                i += Data[1] << 16;
                i += Data[2] << 8;
                i += Data[3];
                return new DateTime(1970, 1, 1) + new TimeSpan(i * 10000000L);
            }
        }
    }
}
