/*
 * Network settings data contract for a device. Every constructor except the single-bool one chains
 * to the five-argument one, which encodes DHCP as 1 for on and 2 for off and fixes dns1.
 */
using TordeNia.Common;
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    [Serializable]
    [DataContract]
    public class YFNetworkCfg
    {
        /// <summary>
        /// Only Dhcp is set here, so IP, mask, gateway and both DNS fields stay null.
        /// </summary>
        public YFNetworkCfg(bool dhcp)
        {
            Dhcp = dhcp ? 1 : 2;
        }

        public YFNetworkCfg(string ip, string netmask, string gateway)
            : this(false, ip, netmask, gateway)
        {
        }

        public YFNetworkCfg(string ip, string netmask, string gateway, string dns)
            : this(false, ip, netmask, gateway, dns)
        {
        }

        public YFNetworkCfg(bool dhcp, string ip, string netmask, string gateway)
            : this(dhcp, ip, netmask, gateway, "114.114.114.114")
        {
        }

        public YFNetworkCfg(bool dhcp, string ip, string netmask, string gateway, string dns)
        {
            Dhcp = dhcp ? 1 : 2;
            IP = ip;
            NetMask = netmask;
            Gateway = gateway;
            Dns = dns;
            Dns1 = "8.8.8.8";
        }

        [DataMember(Name = "isDHCPMod")]
        public int Dhcp { get; set; }

        [DataMember(Name = "ip")]
        public string IP { get; set; }

        [DataMember(Name = "subnetMask")]
        public string NetMask { get; set; }

        [DataMember(Name = "gateway")]
        public string Gateway { get; set; }

        [DataMember(Name = "DNS")]
        public string Dns { get; set; }

        [DataMember(Name = "dns1")]
        public string Dns1 { get; set; }
    }
}
