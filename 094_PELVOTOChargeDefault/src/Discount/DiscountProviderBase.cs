/*
 * Gives discount providers a shared way to turn a DiscountRecord and a numeric discount value into
 * the computer that matches the record's DiscountType. Subclasses must supply credential
 * validation, computer lookup and commit logging.
 */
using System;
using PELVOTO.Charge.Discount;

namespace PELVOTO.Charge.Default.Discount
{
    /// <summary>
    /// 折扣提供者基类
    /// </summary>
    public abstract class DiscountProviderBase : IDiscountProvider
    {
        #region IDiscountProvider 成员

        public abstract IDiscountComputer GetDiscountComputer(DiscountCredential credential, RequestContext context);

        public abstract void Log(DiscountRecord record, CommitResult commitResult);


        public abstract bool Valid(DiscountCredential credential, RequestContext context);

        /// <summary>
        /// An unknown type throws ArgumentException. The max argument reaches only the percent
        /// computer.
        /// </summary>
        public virtual IDiscountComputer CreateDiscountComputer(DiscountRecord record, decimal discount, decimal max = 0)
        {
            IDiscountComputer comp = null;
            switch (record.Type)
            {
                case DiscountType.Amount:
                    comp = new AmountDiscountComputer(record, discount);
                    break;
                case DiscountType.TimeSpan:
                    // The decimal is cast to int before conversion, so fractions are dropped: 30.9
                    // becomes 30 minutes.
                    comp = new TimeSpanDiscountComputer(record, TimeSpan.FromMinutes((int)discount));
                    break;
                case DiscountType.Percent:
                    // The value is read as a whole percentage, so 15 becomes 0.15.
                    comp = new PercentDiscountComputer(record, discount / 100, max);
                    break;
                case DiscountType.Free:
                    comp = new FreeDiscountComputer(record);
                    break;
                default:
                    throw new ArgumentException("折扣类型错误");
            }

            return comp;
        }
        #endregion
    }
}
