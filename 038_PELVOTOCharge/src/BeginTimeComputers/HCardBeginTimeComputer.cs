/*
 * Computes the begin time for an HCard. It starts from the first record's entry time and runs a
 * four-link handler chain that may overwrite it: paid, self-charging area, then
 * ComputePayedRecordHandler and ComputeFreeAreaRecordHandler.
 */
using System;

namespace  PELVOTO.Charge.BeginTimeComputers
{
    public class HCardBeginTimeComputer:BeginTimeComputer
    {
        /// <summary>
        /// 临时卡类型
        /// </summary>
        protected Cards.HCard Card { get; private set; }
        public HCardBeginTimeComputer(RequestContext context):base(context)
        {
            // Only an HCard is accepted; any other card, or no card, throws before Card is set.
            if (!(context.IOContext.Card is Cards.HCard)) throw new Exception("计费开始时间计算错误:非临时卡");
            Card = context.IOContext.Card as Cards.HCard;
        }
        /// <summary>
        /// 计费开始时间计算:
        ///     只要有一个小区缴费，便认为已付费
        /// </summary>
        /// <returns></returns>
        public override TimeResult Compute()
        {
            var result = new TimeResult();
            result.Time = Context.IOContext.OriginInTime;

            var currentHasPayedHandler = new CurrentHasPayedHandler();
            var currentStatusHandler = new CurrentAreaSelfChargeHandler();
            var computePayedStatusHandler = new ComputePayedRecordHandler();
            var computeFreeStatusHandler = new ComputeFreeAreaRecordHandler();
 
            // Links run in this order, each only while IsEnd stays false, so a later link can
            // overwrite the Time an earlier one set.
            currentHasPayedHandler.SetSuccessor(currentStatusHandler);
            currentStatusHandler.SetSuccessor(computePayedStatusHandler);
            computePayedStatusHandler.SetSuccessor(computeFreeStatusHandler);


            currentHasPayedHandler.Handle(Context, result);
            return result;
        }
    }
}
