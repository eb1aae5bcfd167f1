/*
 * Gives a percentage discount with an optional cap, where the rate is the fraction of the charge
 * still paid.
 */
namespace PELVOTO.Charge.Discount
{
    /// <summary>
    /// 百分比优惠计算器
    /// </summary>
    public class PercentDiscountComputer : AmountDiscountComputer
    {
        private decimal _max;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="record">优惠记录</param>
        /// <param name="discount">优惠率</param>
        /// <param name="max">优惠最大额</param>
        public PercentDiscountComputer(DiscountRecord record, decimal discount, decimal max)
            : base(record, discount)
        {
            _max = max;
        }

        /// <summary>
        /// 优惠计算器优惠计算虚方法
        /// </summary>
        protected override void DoCompute()
        {
            //优惠率
            Record.Discount = this.Amount * (1 - Discount);
            // For example, amount 20 at rate 0.8 gives 4 off; with a max of 3, the total becomes
            // 3.
            decimal discountAmount = Record.Discount;

            //减免总额
            if (_max > 0 && discountAmount > _max)
                discountAmount = _max;

            // Record.Discount keeps the uncapped value, and a max of 0 or less means no cap.
            Record.TotalDiscount = discountAmount;
        }
    }
}
