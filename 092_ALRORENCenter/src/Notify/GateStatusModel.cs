/*
 * A data contract for a gate status notification, naming the device and controller with an entry
 * or exit flag, a string time and an integer status. Every member is IsRequired with
 * EmitDefaultValue true, so null and zero values still appear when the model is serialized.
 */
using System.Runtime.Serialization;

namespace ALROREN.Center.Notify
{
    [DataContract]//通知吊闸状态实体
    public class GateStatusModel
    {
        [DataMember(Name = "deviceID", IsRequired = true, EmitDefaultValue = true)]
        public string deviceID { get; set; }

        [DataMember(Name = "controllerNo", IsRequired = true, EmitDefaultValue = true)]
        public string controllerNo { get; set; }

        [DataMember(Name = "fullName", IsRequired = true, EmitDefaultValue = true)]
        public string fullName { get; set; }

        [DataMember(Name = "ioFlag", IsRequired = true, EmitDefaultValue = true)]
        public int ioFlag { get; set; }//0进口 1出口

        [DataMember(Name = "time", IsRequired = true, EmitDefaultValue = true)]
        public string time { get; set; }

        [DataMember(Name = "gateStatus", IsRequired = true, EmitDefaultValue = true)]
        public int gateStatus { get; set; }
    }
}
