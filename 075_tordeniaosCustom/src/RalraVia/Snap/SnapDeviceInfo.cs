using System;

namespace tordenia.os.Custom.RalraVia.Snap
{
    /// <summary>
    /// 快照设备信息
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class SnapDeviceInfo
    {
        /// <summary>
        /// 设备编号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "deviceId")]
        public string deviceId { get; set; }


        /// <summary>
        /// 触发时间
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "triggerTime")]
        public string triggerTime { get; set; }

        /// <summary>
        /// 是否屏蔽
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "shield")]
        public bool shield { get; set; }


        /// <summary>
        /// 备注
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "note")]
        public string note { get; set; }


        /// <summary>
        /// 位置信息
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "gis")]
        public GisWithFloorModel gis { get; set; }
    }
}
