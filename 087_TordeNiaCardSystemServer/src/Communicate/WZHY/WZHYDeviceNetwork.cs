using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Communicate.WZHY
{
    /// <summary>
    /// 设备网络配置
    /// </summary>
    [Serializable]
    [DataContract]
    public class WZHYDeviceNetwork
    {
        /// <summary>
        /// 是否开启动态ip
        /// </summary>
        [DataMember(Name = "isDhcp")]
        public bool IsDhcp { get; set; }

        /// <summary>
        /// ip地址
        /// </summary>
        [DataMember(Name = "ip")]
        public string Ip { get; set; }

        /// <summary>
        /// 网关地址
        /// </summary>
        [DataMember(Name = "gateway")]
        public string Gateway { get; set; }

        /// <summary>
        /// 子网掩码
        /// </summary>
        [DataMember(Name = "mask")]
        public string Mask { get; set; }

        /// <summary>
        /// DNS
        /// </summary>
        [DataMember(Name = "dns")]
        public string Dns { get; set; }
    }
}
