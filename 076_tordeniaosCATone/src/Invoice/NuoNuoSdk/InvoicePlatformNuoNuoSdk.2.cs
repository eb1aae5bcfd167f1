using tordenia.os.Park.Area;
using tordenia.os.Park.Invoice;
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    public partial class InvoicePlatformNuoNuoSdk : InvoicePlatform
    {
    }
}
