/*
 * Computes the charge begin time for a month card. It seeds a TimeResult with the original entry
 * time, then passes it through a five-link handler chain that adjusts it in place. The chain is
 * rebuilt on every Compute call and only its head is invoked. Its last link is the valid-area
 * handler, which adds time covered by the card before its delayed expiry.
 */
using System;
using PELVOTO.Charge.Cards;

namespace PELVOTO.Charge.BeginTimeComputers
{
    /// <summary>
    /// 月卡计费开始时间计算器
    /// </summary>
    public class MCardBeginTimeComputer : BeginTimeComputer
    {
        private MCard _card;

        private MCard Card
        {
            get { return _card; }
            set { _card = value; }
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="context"></param>
        public MCardBeginTimeComputer(RequestContext context)
            : base(context)
        {
            // TCard derives from MCard, so a time-limit card also passes this check; any other
            // card type throws before a computer exists.
            if (!(context.IOContext.Card is MCard))
                throw new Exception("计费开始时间计算错误:非月卡");

            this.Card = Context.IOContext.Card as MCard;
        }

        /// <summary>
        /// 计算
        /// </summary>
        public override TimeResult Compute()
        {
            TimeResult result = new TimeResult();

            // The handlers work on this value in place, adding durations to the entry time.
            result.Time = Context.IOContext.OriginInTime;

            //重复支付
            CurrentHasPayedHandler hasPayedHandler = new CurrentHasPayedHandler();            

            //本车场        
            CurrentAreaSelfChargeHandler currentForStockHandler = new CurrentAreaSelfChargeHandler();

            //归属订单
            ComputePayedRecordHandler payRecordComputer = new ComputePayedRecordHandler();

            //免费车场时长
            ComputeFreeAreaRecordHandler freeAreaRecordComputer = new ComputeFreeAreaRecordHandler();

            //有效车场计算器
            ComputeValidAreaRecordHandler parkingAreaRecordComputer = new ComputeValidAreaRecordHandler();

            //构建处理链
            hasPayedHandler.SetSuccessor(currentForStockHandler);
            currentForStockHandler.SetSuccessor(payRecordComputer);
            payRecordComputer.SetSuccessor(freeAreaRecordComputer);
            freeAreaRecordComputer.SetSuccessor(parkingAreaRecordComputer);

            // Whatever the chain leaves in result is returned; the valid-area link forwards only
            // while result.IsEnd is false.
            hasPayedHandler.Handle(this.Context, result);

            return result;
        }
    }
}
