using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.Device
{
    /// <summary>
    /// Query criteria for devices; Statuses is a string so that several status codes can be passed
    /// together.
    /// </summary>
    [DataContract]
    public class DeviceConditionModel : DeviceBase
    {
        /// "车道状态(0-未启用 1-启用 2-维修 3-禁用 4-车停止运行,5-车正常运行)"
        [DataMember]
        public string Statuses { get; set; }

        [DataMember]
        public DateTime StartDateStart { get; set; }

        [DataMember]
        public DateTime StartDateEnd { get; set; }
    }
}
