/*
 * Data-contract record of one gate reading, with each field serialized under its lower camel-case
 * name and kept as a string; no field is parsed, converted or checked here.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.JalneRel
{
    [DataContract]
    public class GateState
    {
        [DataMember(Name = "serviceKey")]
        public string ServiceKey { get; set; }

        [DataMember(Name = "deviceID")]
        public string DeviceID { get; set; }

        [DataMember(Name = "controllerNo")]
        public string ControllerNo { get; set; }

        [DataMember(Name = "fullName")]
        public string FullName { get; set; }

        [DataMember(Name = "inOut")]
        public string InOut { get; set; }

        /// <summary>
        /// Time stays as text in whatever format the sender uses, so callers comparing or sorting
        /// readings must parse it themselves.
        /// </summary>
        [DataMember(Name = "time")]
        public string Time { get; set; }

        [DataMember(Name = "gateLimitState")]
        public string GateLimitState { get; set; }

        [DataMember(Name = "coilGateState")]
        public string CoilGateState { get; set; }
    }
}
