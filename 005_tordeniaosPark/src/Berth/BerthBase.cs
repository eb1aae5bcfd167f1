using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Berth
{
    /// <summary>
    /// 车位基本信息
    /// </summary>
    [DataContract]
    public class BerthBase
    {
       
        /// <summary>
        /// BerthStatus starts at -2, not 0, so a model that never had its status set can be told
        /// apart from one set to 0.
        /// </summary>
        public BerthBase() { BerthStatus = -2; }


         /// <summary>
        /// 同步类型
        /// </summary>
        [DataMember]
        public int SyncType { get; set; }

        /// <summary>
        /// 同步版本号
        /// </summary>
        [DataMember]
        public int SyncVersion { get; set; }


        /// <summary>
        /// 区域编号
        /// </summary>
        [DataMember]
        public string AreaNo { get; set; }

        /// <summary>
        /// 车位编号
        /// </summary>
        [DataMember]
        public string BerthNo { get; set; }

        /// <summary>
        /// 车位状态
        /// </summary>
        [DataMember]
        public int BerthStatus { get; set; }

        /// <summary>
        /// 是否预留
        /// </summary>
        [DataMember]
        public bool? Reserved { get; set; }

        /// <summary>
        /// 车位探测器ID
        /// </summary>
        [DataMember]
        public int BerthDetectID { get; set; }
    }
}
