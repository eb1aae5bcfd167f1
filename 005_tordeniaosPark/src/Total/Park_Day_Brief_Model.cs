using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Total
{
    /// <summary>
    /// 停车场首页统计
    /// </summary>
    [Serializable]
    [DataContract]
    public class Park_Day_Brief_Model
    {
        /// <summary>
        /// 统计日期
        /// </summary>
        [DataMember]
        public string stat_date { get; set; }

        /// <summary>
        /// 收取现金
        /// </summary>
        [DataMember]
        public decimal cash { get; set; }

        /// <summary>
        /// 折扣率
        /// </summary>
        [DataMember]
        public decimal DiscountRate { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        [DataMember]
        public decimal Discount { get; set; }

        /// <summary>
        /// 折扣时间
        /// </summary>
        [DataMember]
        public int DiscountParktime { get; set; }

        /// <summary>
        /// 积分折扣
        /// </summary>
        [DataMember]
        public decimal ScoreDiscount { get; set; }

        /// <summary>
        /// 手机结算金额
        /// </summary>
        [DataMember]
        public decimal MobileTimeAmount { get; set; }

        /// <summary>
        /// 积分取舍金额
        /// </summary>
        [DataMember]
        public decimal MobileScoreAmount { get; set; }

        /// <summary>
        /// 微信结算金额
        /// </summary>
        [DataMember]
        public decimal MobileWXAmount { get; set; }

        /// <summary>
        /// 支付宝结算金额
        /// </summary>
        [DataMember]
        public decimal MobileAlipayAmount { get; set; }

        /// <summary>
        /// POS结算金额
        /// </summary>
        [DataMember]
        public decimal POSAmount { get; set; }

        /// <summary>
        /// 记忆结算金额
        /// </summary>
        [DataMember]
        public decimal LastPaidAmount { get; set; }

        /// <summary>
        /// 自主缴费笔数
        /// </summary>
        [DataMember]
        public int SelfPayCount { get; set; }

        /// <summary>
        /// 入场数
        /// </summary>
        [DataMember]
        public int InCount { get; set; }

        /// <summary>
        /// 出场数
        /// </summary>
        [DataMember]
        public int OutCount { get; set; }

        /// <summary>
        /// 折扣金
        /// </summary>
        [DataMember]
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 免费金额
        /// </summary>
        [DataMember]
        public decimal FreeAmount { get; set; }

        /// <summary>
        /// 临时金额
        /// </summary>
        [DataMember]
        public decimal TempAmount { get; set; }

        /// <summary>
        /// 总结金额
        /// </summary>
        [DataMember]
        public decimal Total { get; set; }

        /// <summary>
        /// 总体支付
        /// </summary>
        [DataMember]
        public int TotalPay { get; set; }

        /// <summary>
        /// 手动开闸
        /// </summary>
        [DataMember]
        public int ManualOpen { get; set; }

        /// <summary>
        /// 免费开闸
        /// </summary>
        [DataMember]
        public int FreeOpen { get; set; }

    }
}
