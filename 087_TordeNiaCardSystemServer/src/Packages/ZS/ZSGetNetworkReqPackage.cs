/*
 * Defines the get-network and set-network requests and the network-settings body they carry. Both
 * request classes set their command code in the constructor. The setter's three-argument
 * constructor chains to the parameterless one first, so the code is in place before the body is
 * attached. ZSLocalPack.UnPack routes the replies by these same command strings.
 */
using System;
using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    /// <summary>
    /// 获取网络请求包 by Mqtt
    /// </summary>
    public class ZSGetNetworkReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "ss_get_rj45_net";

        public ZSGetNetworkReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            // Request constructors set ReqRes to 0, while response constructors set only Cmd.
            this.ReqRes = 0;
        }


        #region 继承方法
        public override string GetPackageName()
        {
            return "获取网络";
        }
        #endregion
    }

    /// <summary>
    /// 设置网络请求包
    /// </summary>
    public class ZSSetNetworkReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "ss_set_rj45_net";

        public ZSSetNetworkReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        public ZSSetNetworkReqPackage(string ip, string netmask, string gateway)
            : this() 
        {
            // The three addresses are stored as given, with no format check, and the body also
            // fills in both DNS entries.
            this.Body = new ZSNetworkPackageBody(ip, netmask, gateway);
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "设置网络";
        }
        #endregion

        [DataMember(Name = "body")]
        public ZSNetworkPackageBody Body { get; set; }
    }

    /// <summary>
    /// 网络配置消息体（序列化对象）
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSNetworkPackageBody
    {
        public ZSNetworkPackageBody(string ip, string netmask, string gateway)
        {
            this.IP = ip;
            this.NetMask = netmask;
            this.Gateway = gateway;
            // Dhcp is not assigned, so it serializes as 0 unless a caller sets it after
            // construction. Both DNS entries are fixed defaults that can only be changed by
            // setting the properties afterwards.
            this.Dns = "114.114.114.114";
            this.Dns1 = "8.8.8.8";
        }

        /// <summary>
        /// 是否DHCP
        /// </summary>
        [DataMember(Name = "dhcp")]
        public int Dhcp { get; set; }

        /// <summary>
        /// ip地址
        /// </summary>
        [DataMember(Name = "ip")]
        public string IP { get; set; }

        /// <summary>
        /// 子网掩码
        /// </summary>
        [DataMember(Name = "netmask")]
        public string NetMask { get; set; }

        /// <summary>
        /// 网关
        /// </summary>
        [DataMember(Name = "gateway")]
        public string Gateway { get; set; }

        /// <summary>
        /// 首选DNS
        /// </summary>
        [DataMember(Name = "dns")]
        public string Dns { get; set; }

        /// <summary>
        /// 备用DNS
        /// </summary>
        [DataMember(Name = "dns1")]
        public string Dns1 { set; get; }
    }
}
