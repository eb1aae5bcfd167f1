using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// 事件上报接口返回值
    /// </summary>
    [Serializable]
    [DataContract]
    public class BaseAddEventResult
    {
        /// <summary>
        /// 事件Id，第三方系统唯一标识
        /// </summary>
        [DataMember(Name = "eventId",
            IsRequired = true, EmitDefaultValue = true)]
        public string EventId { get; set; }
    }
}
