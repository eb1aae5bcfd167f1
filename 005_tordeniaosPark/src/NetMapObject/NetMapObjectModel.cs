using tordenia.os.Park.Berth;
using System.Runtime.Serialization;

namespace tordenia.os.Park.NetMapObject
{
    /// <summary>
    /// A map object placed on a berth map; it inherits every map field, so it serializes them too.
    /// </summary>
    [DataContract]
    public class NetMapObjectModel : BerthMapInfo
    {
        /// <summary>
        /// 唯一编号
        /// </summary>
        [DataMember]
        public string No { get; set; }

        /// <summary>
        /// X方向位置
        /// </summary>
        [DataMember]
        public int X { get; set; }

        /// <summary>
        /// Y方向位置
        /// </summary>
        [DataMember]
        public int Y { get; set; }

        /// <summary>
        /// 网络地图类型
        /// </summary>
        [DataMember]
        public int NetMapObjectType { get; set; }

        /// <summary>
        ///是否包含相片
        /// </summary>
        [DataMember]
        public bool HasPIC { get; set; }
    }
}
