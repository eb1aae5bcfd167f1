using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Invoice
{
    public partial class EInvoiceBuyerHistoryModel : ResultData
    {
    }
}
