using tordenia.os.Custom.CyveLia.Device;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia
{
    /// <summary>
    /// 飞繁 结果集
    /// </summary>
    [DataContract]
    [KnownType(typeof(DeviceInfo))]
    [KnownType(typeof(DeviceStatusInfo))]
    public class ResultList
    {
        /// <summary>
        /// 列表
        /// </summary>
        [DataMember(Name = "datas", EmitDefaultValue = false)]
        public List<DeviceStatusInfo> List { get; set; }
    }
}
