// Written for the build: the members of the cash page that SeparateCashPayment.TicketsAndCoinChange uses and no other piece holds: the e-invoice paths, the
// coupon text queued for the voice prompt and the state of the voice thread.
using System.Collections.Generic;
using System.Threading;
using System.Windows.Controls;

namespace TordeNia.Touch.UI.Payment
{
    public partial class SeparateCashPayment : Page
    {
        /// <summary>发票图片保存目录 and the e-invoice address of the last paid order.</summary>
        private string StrEinvoiceUrl;
        private string EinvoiceUrl;

        /// <summary>The coupon text last queued for the voice prompt.</summary>
        private string _text;

        /// <summary>Set when the voice thread has ended; while it runs, soundThreadExitEvent wakes it for new text.</summary>
        private bool _soundThreadIsExit;
        private readonly AutoResetEvent soundThreadExitEvent = new AutoResetEvent(false);
    }

    /// <summary>Texts waiting for the voice prompt.</summary>
    public static class Queues
    {
        public static readonly List<string> playerList = new List<string>();
    }
}
