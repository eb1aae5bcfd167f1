using System;
namespace PELVOTO.Charge
{
    /// <summary>
    /// Ordered by PayDateTime only. Two payments with the same time compare as equal.
    /// </summary>
    public class PayRecord : IComparable<PayRecord>
    {
        /// <summary>
        /// 缴费金额
        /// </summary>
        public decimal PayAmount { get; set; }

        /// <summary>
        /// 缴费时间
        /// </summary>
        public DateTime PayDateTime { get; set; }

        /// <summary>
        /// 预算截至时间
        /// </summary>
        public DateTime? CalcEndTime { get; set; }

        /// <summary>
        /// 缴费人
        /// </summary>
        public int ChargerId { get; set; }

        /// <summary>
        /// 缴费时的停车时长
        /// </summary>
        public TimeSpan PayParkSpan { get; set; }


        /// <summary>
        /// 缴费渠道
        /// </summary>
        public string Source { get; set; }



        /// <summary>
        /// 渠道类型
        /// </summary>
        public SourceType SourceType { get; set; }

        /// <summary>
        /// 缴费类型
        /// </summary>
        public PayType PayType { get; set; }

        /// <summary>
        /// Throws if other is null. This ordering is what IORecord.AddPayRecord uses to keep its
        /// list sorted.
        /// </summary>
        public int CompareTo(PayRecord other)
        {
            return this.PayDateTime.CompareTo(other.PayDateTime);
        }
    }
}
