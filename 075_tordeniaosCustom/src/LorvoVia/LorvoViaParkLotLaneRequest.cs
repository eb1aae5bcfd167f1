/*
 * Data contract for one lane of a parking lot. Each property maps to a camelCase member name such
 * as parklotCode or laneCode.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.LorvoVia
{
    /// <summary>
    /// LaneType is the only numeric member. ReleaseMode and AutoRelease are strings, so their
    /// values pass through as text with no check in this class.
    /// </summary>
    [DataContract]
    public class LorvoViaParkLotLaneRequest
    {
        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "parklotCode")]
        public string ParklotCode { get; set; }

        /// <summary>
        /// 车道编码
        /// </summary>
        [DataMember(Name = "laneCode")]
        public string LaneCode { get; set; }

        /// <summary>
        /// 车道名称
        /// </summary>
        [DataMember(Name = "laneName")]
        public string LaneName { get; set; }

        /// <summary>
        /// 车道类型
        /// </summary>
        [DataMember(Name = "laneType")]
        public int LaneType { get; set; }

        /// <summary>
        /// 放行模式
        /// </summary>
        [DataMember(Name = "releaseMode")]
        public string ReleaseMode { get; set; }

        /// <summary>
        /// 自动抬杆
        /// </summary>
        [DataMember(Name = "autoRelease")]
        public string AutoRelease { get; set; }


    }
}
