/*
 * Gives a fixed-amount discount. SetParameters supplies the charge, then Compute fills in and
 * returns the DiscountRecord given at construction. Subclasses change only DoCompute.
 */
using System;

namespace PELVOTO.Charge.Discount
{
    /// <summary>
    /// 金额计算优惠
    /// </summary>
    public class AmountDiscountComputer : IDiscountComputer
    {
        /// <summary>
        /// 优惠
        /// </summary>
        protected decimal Discount;
        private decimal _amount;
        private DateTime _calcTime;
        /// <summary>
        /// 优惠记录
        /// </summary>
        protected DiscountRecord Record;
        /// <summary>
        /// Only SetParameters sets this flag.
        /// </summary>
        private bool _isPrepared;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="record">优惠记录</param>
        /// <param name="discount">优惠额</param>
        public AmountDiscountComputer(DiscountRecord record, decimal discount)
        {
            Record = record;
            this.Discount = discount;
        }

        /// <summary>
        /// 前置赋值
        /// </summary>
        /// <param name="amount">金额</param>
        public void SetParameters(decimal amount)
        {
            _amount = amount;
            _isPrepared = true;
        }

        /// <summary>
        /// 计费金额
        /// </summary>
        protected decimal Amount
        {
            get { return _amount; }
        }

        /// <summary>
        /// 开始计算
        /// </summary>
        public virtual DiscountRecord Compute()
        {
            // Calling Compute first throws; an amount of zero is valid once it has been set.
            if (!_isPrepared)
                throw new Exception("请先设置参数");

            this.DoCompute();
            // The same Record instance is filled in and returned, so repeated calls overwrite it.
            return Record;
        }

        /// <summary>
        /// 优惠计算
        /// </summary>
        protected virtual void DoCompute()
        {
            // The discount is capped at the amount: a discount of 10 on an amount of 6 gives
            // TotalDiscount 6, while Record.Discount keeps 10.
            decimal discountAmount = (this.Discount > _amount) ? _amount : this.Discount;
            Record.Discount = this.Discount;
            Record.TotalDiscount = discountAmount;
        }
    }
}
