/*
 * Heartbeat payload for one parking device. Only deviceId is required and written even when null.
 * Name, note, both space counts and the location are optional and left out of the output when
 * null. The space counts are nullable ints, so an unset count is omitted rather than sent as 0,
 * while an explicit count of 0 is still written.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Parking
{
    [Serializable]
    [DataContract]
    public class ParkingUpdateHeartData
    {
        /// <summary>
        /// 设备编号唯一
        /// </summary>
        [DataMember(Name = "deviceId", IsRequired = true, EmitDefaultValue = true)]
        public string deviceId;

        /// <summary>
        /// 名称
        /// </summary>
        [DataMember(Name = "name", IsRequired = false, EmitDefaultValue = false)]
        public string name;

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "note", IsRequired = false, EmitDefaultValue = false)]
        public string note;

        /// <summary>
        /// 总车位数
        /// </summary>
        [DataMember(Name = "totalSpace", IsRequired = false, EmitDefaultValue = false)]
        public int? totalSpace;

        /// <summary>
        /// 剩余车位数
        /// </summary>
        [DataMember(Name = "leftSpace", IsRequired = false, EmitDefaultValue = false)]
        public int? leftSpace;

        /// <summary>
        /// 停车地理信息
        /// </summary>
        [DataMember(Name = "gis", IsRequired = false, EmitDefaultValue = false)]
        public GisWithFloorModel gis;
    }

}
