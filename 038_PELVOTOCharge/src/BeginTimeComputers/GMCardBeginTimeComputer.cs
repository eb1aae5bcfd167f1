/*
 * Computes the begin time for a GMCard stay, starting from the original entry time. The result
 * passes through a handler chain: current-paid, current-area self charge, paid records, then
 * free-area records. Valid-area records are appended last unless the force type is 1.
 */
using System;
using PELVOTO.Charge.Cards;

namespace PELVOTO.Charge.BeginTimeComputers
{
    public class GMCardBeginTimeComputer : BeginTimeComputer
    {
        private int _forceType;

        protected GMCard Card
        {
            get;
            private set;
        }

        public GMCardBeginTimeComputer(RequestContext context):base(context)
        {
			// Any other card type is rejected here, so Card is never null once construction
			// succeeds.
			if(context.IOContext.Card is GMCard == false)
				throw new Exception("计费开始时间计算错误:非临时卡");
            
			Card = Context.IOContext.Card as GMCard;
            _forceType = context.Parameters.ForceType;
        }

        public override TimeResult Compute()
        {
            TimeResult result = new TimeResult();
            result.Time = Context.IOContext.OriginInTime;

			var currentPayedFilter = new CurrentHasPayedHandler();
			var currentAreaSelfCalcFilter = new CurrentAreaSelfChargeHandler();
            var computePayedRecordFilter = new ComputePayedRecordHandler();
            var computeFreeAreaRecordFilter = new ComputeFreeAreaRecordHandler();

            var computeValidAreaRecordFilter = new ComputeValidAreaRecordHandler();

			currentPayedFilter.SetSuccessor(currentAreaSelfCalcFilter);
			currentAreaSelfCalcFilter.SetSuccessor(computePayedRecordFilter);
			computePayedRecordFilter.SetSuccessor(computeFreeAreaRecordFilter);

            // With force type 1 the chain stops after the free-area handler.
            if (_forceType != 1)
                computeFreeAreaRecordFilter.SetSuccessor(computeValidAreaRecordFilter);

            currentPayedFilter.Handle(Context, result);

			return result;
        }
    }
}
