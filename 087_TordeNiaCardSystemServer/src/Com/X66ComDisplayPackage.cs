/*
 * Screen packet like the 0x54 one but with command byte 0x66 in the frame.
 */
using System.IO.Ports;
namespace TordeNia.CardSystem.Server.Com
{
    /// <summary>
    /// 66显示屏通讯包
    /// </summary>
    public class X66ComDisplayPackage : ComDisplayPackage
    {
        public X66ComDisplayPackage()
        {
            Command = 0x66;
        }
    }
}
