using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Area
{
    ///  <summary>
    /// 剩余车位信息
    ///  </summary>
    [DataContract]
    public class SurplusStallInfo
    {
        /// <summary>
        /// 区域编号
        /// </summary>
        [DataMember(Name = "areaNo")]
        public string AreaNo { get; set; }


        /// <summary>
        /// 区域ID
        /// </summary>
        [DataMember(Name = "areaId")]
        public string AreaId { get; set; }

        /// <summary>
        /// 总车位数
        /// </summary>
        [DataMember(Name = "total")]
        public int Total { get; set; }

        /// <summary>
        /// 剩余车位
        /// </summary>
        [DataMember(Name = "overSpace")]
        public int OverSpace { get; set; }
    }
}
