using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.os.Custom.RalraVia.Alarm
{
    /// <summary>
    /// AlarmAddEventResult
    /// </summary>
    [Serializable]
    [DataContract]
    public class AlarmAddEventDataResult
    {
        /// <summary>
        /// 事件编码
        /// </summary>
        [DataMember(Name = "eventCode", EmitDefaultValue = false, IsRequired = false)]
        public string EventCode;

        /// <summary>
        /// 事件ID
        /// </summary>
        [DataMember(Name = "eventId", EmitDefaultValue = false, IsRequired = false)]
        public string EventId;
    }
}
