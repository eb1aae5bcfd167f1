/*
 * Result data contract for a video-controller call. It is serialized with the lowercase member
 * names msg, success and total instead of the property names.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.VideoCtrl
{
    [DataContract]
    public class VideoCtrlStatusModel : ResultData
    {
        /// <summary>
        /// 处理结果1
        /// </summary>
        [DataMember(Name="msg")] 
        public string Msg { get; set; }

        /// <summary>
        /// 处理结果2
        /// </summary>
        [DataMember(Name="success")] 
        public bool Success { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [DataMember(Name = "total")] 
        public int Total { get; set; }

    }
}
