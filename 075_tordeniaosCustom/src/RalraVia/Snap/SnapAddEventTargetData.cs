using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Snap
{
    /// <summary>
    /// 抓拍图片的检框数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class SnapAddEventTargetData
    {
        /// <summary>
        /// 距离图片顶端的距离
        /// </summary>
        [DataMember(Name = "top")]
        public int top;
        /// <summary>
        /// 距离图片左侧的距离
        /// </summary>
        [DataMember(Name = "left")]
        public int left;
        /// <summary>
        /// 高度
        /// </summary>
        [DataMember(Name = "hight")]
        public int hight;
        /// <summary>
        /// 宽度
        /// </summary>
        [DataMember(Name = "width")]
        public int width;
    }
}
