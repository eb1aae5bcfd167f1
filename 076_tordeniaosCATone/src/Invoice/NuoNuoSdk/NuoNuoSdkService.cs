/*
 * WCF contract for the NuoNuo SDK, covering opening and querying e-invoices plus the InvoiceRed
 * confirm calls. Every method takes appKey, appSecret and token, so credentials travel with each
 * call.
 */
using System.ServiceModel;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    [ServiceKnownType(typeof(NuoNuoSdkOpenRequest))]
    [ServiceKnownType(typeof(NuoNuoSdkFastInvoiceRedRequest))]
    [ServiceKnownType(typeof(NuoNuoSdkOpenResponse))]
    [ServiceContract]
    public interface NuoNuoSdkService
    {
        /// <summary>
        /// Takes taxnum as well as the credentials; FastInvoiceRed does not.
        /// </summary>
        NuoNuoSdkSaveInvoiceRedConfirmResponse SaveInvoiceRedConfirm(NuoNuoSdkSaveInvoiceRedConfirmRequest request, string taxnum, string appKey, string appSecret, string token);

        NuoNuoSdkOpenResponse FastInvoiceRed(NuoNuoSdkFastInvoiceRedRequest request, string appKey, string appSecret, string token);

        /// <summary>
        /// Like QueryEinvoice, this query takes a polling count and interval alongside the request.
        /// </summary>
        NuoNuoSdkQueryInvoiceRedConfirmResponse QueryInvoiceRedConfirm(NuoNuoSdkQueryInvoiceRedConfirmRequest request, string appKey, string appSecret, string token, string taxnum, int eInvoicePollingTimes, int eInvoicePollingInterval);

        NuoNuoSdkOpenResponse OpenEInvoice(NuoNuoSdkOpenRequest request, string appKey, string appSecret, string token);

        NuoNuoSdkQueryResponse QueryEinvoice(NuoNuoSdkQueryRequest request, string appKey, string appSecret, string token, string salerTaxNum, int eInvoicePollingTimes, int eInvoicePollingInterval);
    }
}
