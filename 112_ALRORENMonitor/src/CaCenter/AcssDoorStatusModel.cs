/*
 * Data contract for one door status record whose JSON keys are the property names as written;
 * every member is required, so deserializing throws a SerializationException when any key is
 * absent, and serializing always writes every member, including nulls and zeros.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace ALROREN.Monitor.CaCenter
{
    [DataContract]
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
        public int doorno { get; set; }
        [DataMember(Name = "doorStatus", IsRequired = true, EmitDefaultValue = true)]
        public int doorStatus { get; set; }

    }
}
