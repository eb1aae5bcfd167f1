using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Pub;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// DAO for e-invoices, red-letter invoices and their status. Status codes: 0 pending, 1
    /// sending, 2 success, 3 failed, 4 retried.
    /// </summary>
    public partial interface EInvoiceDao
    {
    }
}
