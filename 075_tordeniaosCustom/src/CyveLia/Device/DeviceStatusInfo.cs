/*
 * Describes a device status result extending ResultData, mapping the contract names id, status and
 * desc onto machine id, status code and description.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.Device
{
    [DataContract]
    public class DeviceStatusInfo : ResultData
    {
        [DataMember(Name = "id")]
        public string MachineId { get; set; }

        [DataMember(Name = "status")]
        public int Status { get; set; }

        [DataMember(Name = "desc")]
        public string Desc { get; set; }
    }
}
