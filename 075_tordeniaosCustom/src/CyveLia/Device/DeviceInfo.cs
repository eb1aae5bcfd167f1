using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.Device
{
    /// <summary>
    /// Wire names are the camel-case DataMember names, so renaming the properties does not change
    /// the JSON.
    /// 设备信息类
    /// </summary>
    [DataContract]
    public class DeviceInfo : ResultData
    {
        [DataMember(Name = "machineId")]
        public string MachineId { get; set; }

        [DataMember(Name = "machineName")]
        public string MachineName { get; set; }

        [DataMember(Name = "machineIp")]
        public string MachineIp { get; set; }

        [DataMember(Name = "passagewayId")]
        public int PassagewayId { get; set; }

        [DataMember(Name = "passagewayName")]
        public string PassagewayName { get; set; }
    }
}
