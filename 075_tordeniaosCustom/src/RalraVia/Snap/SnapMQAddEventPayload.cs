/*
 * Builds a message-queue payload for an added event. Only method has the default emit setting, so
 * it is always written.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.RalraVia.Snap
{
    [Serializable]
    [DataContract]
    public class SnapMQAddEventPayload
    {
        [DataMember(Name = "method")]
        public string Method { get; set; }

        /// <summary>
        /// Id, EventCode, DeviceId, Notify and Code are left out when they hold their defaults. For
        /// example, Id = 0, EventCode = 0 or Code = 0 sends no key at all.
        /// </summary>
        [DataMember(Name = "id", IsRequired = false, EmitDefaultValue = false)]
        public long Id { get; set; }

        [DataMember(Name = "eventCode", IsRequired = false, EmitDefaultValue = false)]
        public int EventCode { get; set; }
        [DataMember(Name = "deviceId", IsRequired = false, EmitDefaultValue = false)]
        public string DeviceId { get; set; }
        /// <summary>
        /// A Notify value of false is never written, so a reader sees the key missing rather than
        /// the value false.
        /// </summary>
        [DataMember(Name = "notify", IsRequired = false, EmitDefaultValue = false)]
        public bool Notify { get; set; }
        [DataMember(Name = "code", IsRequired = false, EmitDefaultValue = false)]
        public int Code { get; set; }
    }
}
