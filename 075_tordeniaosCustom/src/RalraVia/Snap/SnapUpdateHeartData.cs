using System;
using System.Runtime.Serialization;
namespace tordenia.os.Custom.RalraVia.Snap
{
    /// <summary>
    /// 心跳参数
    /// </summary>
    [Serializable]
    [DataContract]
    public class SnapUpdateHeartData
    {
        /// <summary>
        /// 通道编码
        /// </summary>
        [DataMember(Name = "deviceId", IsRequired = true, EmitDefaultValue = true)]
        public string DeviceId;

        /// <summary>
        /// 卡口点经纬度
        /// </summary>
        [DataMember(Name = "gis", IsRequired = false, EmitDefaultValue = true)]
        public GisWithFloorModel Gis;
    }

}
