using System.Runtime.Serialization;

namespace tordenia.os.Custom.Baidu
{
    /// <summary>
    /// 停车费用信息
    /// </summary>
    [DataContract]
    public class BaiduParkingPrice
    {
        /// <summary>
        /// 场库免费停车时长
        /// </summary>
        [DataMember(Name = "freetime")]
        public string FreeTime { get; set; }

        /// <summary>
        /// 白天计费规则
        /// </summary>
        [DataMember(Name = "day")]
        public BaiduParkingPriceItem Day { get; set; }

        /// <summary>
        /// 夜晚计费规则
        /// </summary>
        [DataMember(Name = "night")]
        public BaiduParkingPriceItem Night { get; set; }
        /// <summary>
        /// 全天计费规则
        /// </summary>
        [DataMember(Name = "full")]
        public BaiduParkingPriceItem Full { get; set; }
    }

    /// <summary>
    /// Holds one time band of a price rule. Every field, fees included, travels as a string, so the
    /// partner's text format is passed through without any numeric check here.
    /// </summary>
    [DataContract]
    public class BaiduParkingPriceItem
    {
        /// <summary>
        /// 计费规则生效时间段
        /// </summary>
        [DataMember(Name = "time")]
        public string Time { get; set; }

        /// <summary>
        /// 小车小时收费
        /// </summary>
        [DataMember(Name = "small")]
        public string Small { get; set; }

        /// <summary>
        /// 大车小时收费
        /// </summary>
        [DataMember(Name = "big")]
        public string Big { get; set; }

        /// <summary>
        /// 其它车辆小时收费
        /// </summary>
        [DataMember(Name = "other")]
        public string Other { get; set; }
    }
}
