using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Parking
{
    /// <summary>
    /// 获取停车事件码表结果
    /// </summary>
    [DataContract()]
    [System.Serializable()]
    public class ParkingEventCodeResult
    {
        /// <summary>
        ///停车事件列表
        /// </summary>
        [DataMember(Name = "eventCode")]
        public List<BasicCodeModel> eventCode { get; set; }
    }
}
