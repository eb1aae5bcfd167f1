/*
 * Screen packet with command byte 0x54; the data layout and framing come from ComDisplayPackage
 * and ComPackage.
 */
using System.IO.Ports;
using System.Security.Permissions;

namespace TordeNia.CardSystem.Server.Com
{
    /// <summary>
    /// 54显示屏通讯包
    /// </summary>
    public class X54ComPackage : ComDisplayPackage
    {
        public X54ComPackage()
        {
            Command = 0x54;
        }
    }
}
