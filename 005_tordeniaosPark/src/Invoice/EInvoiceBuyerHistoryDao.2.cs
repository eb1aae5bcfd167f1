using System.Collections.Generic;
using tordenia.os.Pub;
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// DAO for the history of buyer e-invoice applications, keyed by auto ID. Lists can be fetched
    /// either paged by condition and query format, or unpaged by user.
    /// </summary>
    public partial interface EInvoiceBuyerHistoryDao
    {
    }
}
