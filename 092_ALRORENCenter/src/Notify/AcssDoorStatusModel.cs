/*
 * A data contract for a door status notification, with a string time field and integer door number
 * and status. Every member is IsRequired and has EmitDefaultValue true, so null strings and zero
 * values are still written to the serialized output.
 */
using System.Runtime.Serialization;

namespace ALROREN.Center.Notify
{
    [DataContract]//通知门禁状态实体
    public class AcssDoorStatusModel
    {
        [DataMember(Name = "deviceID", IsRequired = true, EmitDefaultValue = true)]
        public string deviceID { get; set; }

        [DataMember(Name = "controllerNo", IsRequired = true, EmitDefaultValue = true)]
        public string controllerNo { get; set; }

        [DataMember(Name = "fullName", IsRequired = true, EmitDefaultValue = true)]
        public string fullName { get; set; }

        [DataMember(Name = "time", IsRequired = true, EmitDefaultValue = true)]
        public string time { get; set; }

        [DataMember(Name = "doorno", IsRequired = true, EmitDefaultValue = true)]
        public int doorno { get; set; }//0X  1X 读卡头出口，2X门禁控制器出口

        [DataMember(Name = "doorStatus", IsRequired = true, EmitDefaultValue = true)]
        public int doorStatus { get; set; }
    }
}
