/*
 * Request for command 0x120A whose 16-byte payload holds four IPv4 addresses in network byte
 * order. The server IP sits at bytes 0–3, the mask at 4–7, the gateway at 8–11 and the IP itself
 * at 12–15.
 */
using System;
using System.Net;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X120AReqPackage : ReqPackage
    {
        public X120AReqPackage()
        {
            Command = 0x120A;
            Data = new byte[16];
            ReqRes = 0;
        }

        public IPAddress ServerIP
        {
            set
            {
                // Only the first 4 address bytes are copied, so an IPv6 address is cut to its
                // leading bytes; a null value throws.
                byte[] ips = value.GetAddressBytes();

                Array.Copy(ips, 0, Data, 0, 4);
            }
        }
        public IPAddress MaskIP
        {
            set
            {
                byte[] ips = value.GetAddressBytes();

                Array.Copy(ips, 0, Data, 4, 4);
            }
        }
        public IPAddress GateWay
        {
            set
            {
                byte[] ips = value.GetAddressBytes();

                Array.Copy(ips, 0, Data, 8, 4);
            }
        }
        public IPAddress IP
        {
            set
            {
                byte[] ips = value.GetAddressBytes();

                Array.Copy(ips, 0, Data, 12, 4);
            }
        }
    }
}
