/*
 * Works out the time from which a stored-value card is charged. It seeds a result with the
 * original entry time and runs it through a fixed chain of four handlers. Each handler can advance
 * the time or stop further handling.
 */
using System;
using PELVOTO.Charge.Cards;
namespace PELVOTO.Charge.BeginTimeComputers
{
    public class SCardBeginTimeComputer : BeginTimeComputer
    {
        protected SCard Card { get; private set; }
        public SCardBeginTimeComputer(RequestContext context)
            : base(context)
        {
            // Any other card type is rejected here, so Card is always a non-null SCard after
            // construction.
            if (!(context.IOContext.Card is SCard)) throw new Exception("计费开始时间计算错误:非储值卡");
            this.Card = this.Context.IOContext.Card as SCard;
        }
        public override TimeResult Compute()
        {
            var result = new TimeResult();
            result.Time = Context.IOContext.OriginInTime;
            var currentPayed = new CurrentHasPayedHandler();
            var currentIsSelf = new CurrentAreaSelfChargeHandler();
            var computePayed = new ComputePayedRecordHandler();
            var computeFree = new ComputeFreeAreaRecordHandler();
            // The handlers run in the order linked here. ComputePayedRecordHandler forwards to the
            // free-area handler only while IsEnd is false.
            currentPayed.SetSuccessor(currentIsSelf);
            currentIsSelf.SetSuccessor(computePayed);
            computePayed.SetSuccessor(computeFree);
            currentPayed.Handle(this.Context, result);
            return result;
        }
    }
}
