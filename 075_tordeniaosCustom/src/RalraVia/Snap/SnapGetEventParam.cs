using tordenia.os.Custom.RalraVia.Snap;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Snap
{
    /// <summary>
    /// 查询已经抓拍事件
    /// </summary>
    [Serializable]
    [DataContract]
    public class SnapGetEventParam
    {
        /// <summary>
        /// 事件id，回调给平台的事件id
        /// </summary>
        [DataMember(Name = "eventId")]
        public long EventId { get; set; }
    }
}
