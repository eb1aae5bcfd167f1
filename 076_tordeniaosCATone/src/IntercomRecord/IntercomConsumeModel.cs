using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.IntercomRecord
{
    /// <summary>
    /// 语音对讲消费类型
    /// </summary>
    [DataContract]
    public class IntercomConsumeModel : ResultData
    {
        /// <summary>
        /// 唯一训息标识
        /// </summary>
        [DataMember]
        public long RequestID { get; set; }

        /// <summary>
        /// 用户标识
        /// </summary>
        [DataMember]
        public int UserID { get; set; }

        /// <summary>
        /// 刷新心跳
        /// </summary>
        [DataMember]
        public bool RefreshHeart { get; set; }
    }
}
