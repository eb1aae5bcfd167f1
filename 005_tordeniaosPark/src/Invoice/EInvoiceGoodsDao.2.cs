using tordenia.os.Pub;
using System.Collections.Generic;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// DAO for the goods lines of an e-invoice. DeleteEInvoiceGoods removes every line of the
    /// invoice, so replacing the lines means deleting and then adding each one again.
    /// </summary>
    public partial interface EInvoiceGoodsDao
    {
    }
}
