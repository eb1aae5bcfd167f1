using System;

namespace PELVOTO.Charge
{
    /// <summary>
    /// 计费提交阶段输入参数
    /// </summary>
    public class CommitParameters : Parameters
    {
        /// <summary>
        /// 原始入场时间
        /// </summary>
        public DateTime OriginInTime { get; set; }
        /// <summary>
        /// 计费开始时间
        /// </summary>
        public DateTime CalcBeginTime { get; set; }
        /// <summary>
        /// 折扣时效
        /// </summary>
        public int DiscountTimeSpan { get; set; }


        /// <summary>
        /// 全额
        /// </summary>
        public virtual decimal Amount { get; set; }
   
        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public PayType PayType { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public int OperId { get; set; }

        /// <summary>
        /// 现金支付金额,用于找零.
        /// </summary>
        public decimal PayAmount { get; set; }

    }
}
