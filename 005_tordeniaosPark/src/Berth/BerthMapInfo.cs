using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Berth
{
    /// <summary>
    /// Map payload returned to clients; it inherits the result fields from ResultData.
    /// </summary>
    [DataContract]
    public class BerthMapInfo : ResultData
    {
        /// <summary>
        /// 所属的的ID
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// 地图的唯一标识（暂设为地图名称）
        /// </summary>
        [DataMember]
        public string MapNo { get; set; }

        /// <summary>
        /// 地图文件相对路径
        /// </summary>
        [DataMember]
        public string MapPath { get; set; }

        /// <summary>
        /// 地图文件名
        /// </summary>
        [DataMember]
        public string MapName { get; set; }

        /// <summary>
        /// 图片二进制数据流
        /// </summary>
        [DataMember]
        public byte[] ImgData { get; set; }

        /// <summary>
        /// 图片宽度
        /// </summary>
        [DataMember]
        public int MapWidth { get; set; }

        /// <summary>
        /// 图片高度
        /// </summary>
        [DataMember]
        public int MapHeight { get; set; }
    }
}
