using System.Runtime.Serialization;

namespace tordenia.os.Park.Area
{
    /// <summary>
    /// Space counts for one area, serialised over WCF; both AreaNo and AreaId are sent, one as text
    /// and one as a number.
    /// </summary>
    [DataContract]
    public class AreaStatusInfo
    {
        /// <summary>
        /// 总车位数
        /// </summary>
        [DataMember]
        public int Total { set; get; }

        /// <summary>
        /// 包月车位数
        /// </summary>
        [DataMember]
        public int MonthNumber { set; get; }

        /// <summary>
        /// 临停车位数
        /// </summary>
        [DataMember]
        public int TempNumber { set; get; }

        /// <summary>
        /// 使用车位数
        /// </summary>
        [DataMember]
        public int UseLotNow { set; get; }

        /// <summary>
        /// 区域ID
        /// </summary>

        [DataMember]
        public string AreaNo { get; set; }

        /// <summary>
        /// 区域ID
        /// </summary>
        [DataMember]
        public int AreaId { get; set; }
    }
}
