using tordenia.os.Pub;
using tordenia.os.Util;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// DAO for invoice records and e-invoice status flags. autoId is a string in
    /// UpdateInvoiceInfoStatusByAutoId but the e-invoice IDs are long.
    /// </summary>
    public partial interface InvoiceDao
    {
    }
}
