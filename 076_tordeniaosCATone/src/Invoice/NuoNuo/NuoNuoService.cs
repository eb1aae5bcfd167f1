/*
 * WCF contract for the NuoNuo e-invoice provider: open an invoice from a request model, then query
 * it by identity and fpqqLsh with a polling count and interval.
 */
using System.ServiceModel;

namespace tordenia.os.CATone.Invoice.NuoNuo
{
    [ServiceContract]
    [ServiceKnownType(typeof(NuoNuoEInvoiceOpenResponse))]
    [ServiceKnownType(typeof(NuoNuoEInvoiceOpenRequest))]
    [ServiceKnownType(typeof(NuoNuoResponse))]
    [ServiceKnownType(typeof(NuoNuoRequest))]
    public interface NuoNuoService
    {
        NuoNuoEInvoiceOpenResponse OpenEInvoice(NuoNuoEInvoiceOpenRequest request);

        NuoNuoResponse QueryEinvoice(string identity, string fpqqLsh, int eInvoicePollingTimes, int eInvoicePollingInterval);
    }
}
