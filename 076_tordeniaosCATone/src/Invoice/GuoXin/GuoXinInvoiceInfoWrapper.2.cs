using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    public partial class GuoXinInvoiceInfoWrapper
    {
    }
}
