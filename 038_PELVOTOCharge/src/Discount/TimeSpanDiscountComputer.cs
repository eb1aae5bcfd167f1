/*
 * Grants a fixed amount of free time to a discount record. SetParameters must be called with the
 * charge period before Compute. Compute writes the nominal and the usable discount, in whole
 * minutes, into the record given to the constructor and returns that same object.
 */
using System;
namespace PELVOTO.Charge.Discount
{
    public class TimeSpanDiscountComputer : IDiscountComputer
    {
        public TimeSpanDiscountComputer(DiscountRecord record, TimeSpan discount)
        {
            this._result = record;
            this.Discount = discount;
        }

        /// <summary>
        /// 优惠的时间
        /// </summary>
        protected TimeSpan Discount;

        DateTime _beginTime;

        DateTime _endTime;

        DiscountRecord _result;

        bool _isPrepared;

        public void SetParameters(DateTime beginTime, DateTime endTime)
        {
            this._beginTime = beginTime;
            this._endTime = endTime;
            this._isPrepared = true;
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        protected DateTime BeginTime
        {
            get
            {
                return this._beginTime;
            }
        }


        /// <summary>
        /// 计算
        /// </summary>
        /// <returns></returns>
        public DiscountRecord Compute()
        {
            if (!_isPrepared) throw new Exception("请先设置参数");
            // The usable span is capped at the period length. With begin 10:00, end 10:20 and a
            // 30-minute discount, span is 20 minutes and the nominal value stays 30.
            var span = (_beginTime + Discount > _endTime) ? _endTime - _beginTime : Discount;
            // The int cast truncates fractional minutes, so 90 seconds is stored as 1.
            _result.Discount = (int)Discount.TotalMinutes;
            _result.TotalDiscount = (int)span.TotalMinutes;
            return _result;
        }
    }
}
