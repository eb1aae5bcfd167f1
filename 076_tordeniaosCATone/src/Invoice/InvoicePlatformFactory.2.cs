using tordenia.os.Park.Invoice;
using System;

namespace tordenia.os.CATone.Invoice
{
    public partial class InvoicePlatformFactory
    {
    }
}
