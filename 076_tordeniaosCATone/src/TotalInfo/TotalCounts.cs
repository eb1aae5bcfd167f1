using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.TotalInfo
{
    /// <summary>
    /// 统计合计
    /// </summary>
    [DataContract]
    public class TotalCounts : ResultData
    {
        /// <summary>
        /// 新增的App用户数
        /// </summary>
        [DataMember]
        public int NewAppUserCount { get; set; }
        /// <summary>
        /// 新增的停车缴费笔数
        /// </summary>
        [DataMember]
        public int NewParkPayCount { get; set; }
        /// <summary>
        /// 昨日登录数
        /// </summary>
        [DataMember]
        public int YestodayLoginCount { get; set; }
    }
}
