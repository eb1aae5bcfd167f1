using System.ServiceModel;

using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.NuoNuo
{
    /// <summary>
    /// NuoNuo contract. Its methods carry no OperationContract, so WCF does not expose them.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(NuoNuoEInvoiceOpenRequest))]
    [ServiceKnownType(typeof(NuoNuoEInvoiceOpenResponse))]
    [ServiceKnownType(typeof(NuoNuoRequest))]
    [ServiceKnownType(typeof(NuoNuoResponse))]
    public interface NuoNuoService
    {
        NuoNuoEInvoiceOpenResponse OpenEInvoice(NuoNuoEInvoiceOpenRequest request);

        /// <summary>
        /// Polling is bounded by eInvoicePollingTimes attempts spaced eInvoicePollingInterval
        /// apart.
        /// </summary>
        NuoNuoResponse QueryEinvoice(string identity,string fpqqLsh,int eInvoicePollingTimes,int eInvoicePollingInterval);
    }
}
