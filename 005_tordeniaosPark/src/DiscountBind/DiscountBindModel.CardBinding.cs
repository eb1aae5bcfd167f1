using System.Runtime.Serialization;

namespace tordenia.os.Park.DiscountBind
{
    /// <summary>
    /// Discount binding for a card or plate. DiscountValue is read according to Type: 1 is a rate,
    /// 2 an amount, 3 a release time.
    /// </summary>
    [DataContract]
    public partial class DiscountBindModel
    {
        /// <summary>
        /// 绑定ID
        /// </summary>
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// 绑定卡号
        /// </summary>
        [DataMember]
        public decimal CardID { get; set; }

        /// <summary>
        /// 折扣方式1折扣，2优惠金额3优惠放行时间
        /// </summary>
        [DataMember]
        public int Type { get; set; }

        /// <summary>
        /// 折扣或优惠金额或放行时间
        /// </summary>
        [DataMember]
        public string DiscountValue { get; set; }

        /// <summary>
        /// 绑定开始时间 即折扣开始时间
        /// </summary>
        [DataMember]
        public string StartDate { get; set; }

        /// <summary>
        /// 绑定结束时间 即折扣结束时间
        /// </summary>
        [DataMember]
        public string EndDate { get; set; }

        /// <summary>
        /// 1黑名单 2免费放行时间 3优惠 即质保过车辆
        /// </summary>
        [DataMember]
        public int BindType { get; set; }

        /// <summary>
        /// 最后操作时间
        /// </summary>
        [DataMember]
        public string OpTime { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        [DataMember]
        public string Description { get; set; }
    }
}
