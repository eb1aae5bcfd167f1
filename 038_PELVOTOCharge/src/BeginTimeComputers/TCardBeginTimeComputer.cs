/*
 * Computes the charge begin time for a time-limit card. It uses the same handler chain as the
 * month-card computer minus the final valid-area link, so time before the card's expiry is not
 * added here. The result is seeded with the original entry time, the chain is rebuilt on each
 * call, and only its head is invoked.
 */
using System;
using PELVOTO.Charge.Cards;

namespace PELVOTO.Charge.BeginTimeComputers
{
    /// <summary>
    /// 时卡计费开始时间计算器
    /// </summary>
    public class TCardBeginTimeComputer : BeginTimeComputer
    {
        private TCard _card;

        private TCard Card
        {
            get { return _card; }
            set { _card = value; }
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="context"></param>
        public TCardBeginTimeComputer(RequestContext context)
            : base(context)
        {
            // Only a TCard is accepted; a plain MCard fails this check.
            if (!(context.IOContext.Card is TCard))
                throw new Exception("计费开始时间计算错误:非时限卡");

            this.Card = Context.IOContext.Card as TCard;
        }

        /// <summary>
        /// 计算
        /// </summary>
        public override TimeResult Compute()
        {
            TimeResult result = new TimeResult();

            result.Time = Context.IOContext.OriginInTime;

            //重复支付
            CurrentHasPayedHandler hasPayedHandler = new CurrentHasPayedHandler();

            //本车场        
            CurrentAreaSelfChargeHandler currentForStockHandler = new CurrentAreaSelfChargeHandler();

            //归属订单
            ComputePayedRecordHandler payRecordComputer = new ComputePayedRecordHandler();

            //免费车场时长
            ComputeFreeAreaRecordHandler freeAreaRecordComputer = new ComputeFreeAreaRecordHandler();

            //构建处理链
            hasPayedHandler.SetSuccessor(currentForStockHandler);
            currentForStockHandler.SetSuccessor(payRecordComputer);
            payRecordComputer.SetSuccessor(freeAreaRecordComputer);

            // The free-area handler is the last link, so nothing runs after it.
            hasPayedHandler.Handle(this.Context, result);

            return result;
        }
    }
}
