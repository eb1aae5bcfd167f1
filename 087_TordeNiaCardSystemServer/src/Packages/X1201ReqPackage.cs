/*
 * Request for command 0x1201 carrying a 4-byte big-endian count of seconds since the Unix epoch.
 * The count is filled from the local clock at construction and can be overwritten through Time.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 下发服务器时间
    /// </summary>
    public class X1201ReqPackage : ReqPackage
    {
        public X1201ReqPackage()
        {
            ReqRes = 0;
            Command = 0x1201;
            Data = new byte[4];
            Time = DateTime.Now;
        }

        public DateTime Time
        {
            set
            {
                // Example: a time 300 seconds past the epoch gives bytes 00 00 01 2C; the int cast
                // keeps whole seconds only.
                TimeSpan sp = value - new DateTime(1970, 1, 1);
                int seconds = (int)sp.TotalSeconds;
                Data[0] = (byte)((seconds & 0xFF000000) >> 24);
                Data[1] = (byte)((seconds & 0x00FF0000) >> 16);
                Data[2] = (byte)((seconds & 0x0000FF00) >> 8);
                Data[3] = (byte)((seconds & 0x000000FF));
            }
        }
    }
}
