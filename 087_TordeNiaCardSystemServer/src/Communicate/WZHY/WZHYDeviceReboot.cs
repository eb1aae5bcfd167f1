using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Communicate.WZHY
{
    /// <summary>
    /// 设备重启配置
    /// </summary>
    [Serializable]
    [DataContract]
    public class WZHYDeviceReboot
    {
        /// <summary>
        /// 设备重启:Reboot; 延迟重启:DelayReboot
        /// </summary>
        [DataMember(Name = "type")]
        public string Type { get; set; }

        /// <summary>
        /// 重启时间（秒）
        /// </summary>
        [DataMember(Name = "value")]
        public int Value { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public WZHYDeviceReboot()
        {
            // The default Type is DelayReboot, so a new instance asks for a delayed reboot unless
            // the caller sets Type to Reboot. Value holds the delay in seconds.
            Type = "DelayReboot";
        }
    }
}
