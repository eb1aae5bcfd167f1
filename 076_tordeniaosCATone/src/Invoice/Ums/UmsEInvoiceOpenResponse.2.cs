using System.Collections.Generic;
using System.Runtime.Serialization;
using log4net;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.Ums
{
    public partial class UmsEInvoiceOpenResponse : UmsEInvoiceResponse
    {
    }
}
