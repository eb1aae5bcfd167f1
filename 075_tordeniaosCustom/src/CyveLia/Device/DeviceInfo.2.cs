using System.Runtime.Serialization;
using tordenia.os.Park.Device;

namespace tordenia.os.Custom.CyveLia.Device
{
    /// <summary>
    /// 设备信息类
    /// </summary>
    [DataContract]
    public class DeviceInfo : ResultData
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        [DataMember(Name = "machineId")]
        public string MachineId { get; set; }
        
        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember(Name = "machineName")]
        public string MachineName { get; set; }
        
        /// <summary>
        /// IP地址
        /// </summary>
        [DataMember(Name = "machineIp")]
        public string MachineIp { get; set; }

        /// <summary>
        /// 通道ID
        /// </summary>
        [DataMember(Name = "passagewayId")]
        public int PassagewayId { get; set; }

        /// <summary>
        /// 通道名称
        /// </summary>
        [DataMember(Name = "passagewayName")]
        public string PassagewayName { get; set; }
    }
}
