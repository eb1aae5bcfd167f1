using System.ServiceModel;

using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    /// <summary>
    /// NuoNuo SDK contract. No method carries OperationContract, so all of them are in-process
    /// only. Every call supplies appKey, appSecret and token itself.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(NuoNuoSdkOpenRequest))]
    [ServiceKnownType(typeof(NuoNuoSdkFastInvoiceRedRequest))]
    [ServiceKnownType(typeof(NuoNuoSdkOpenResponse))]
    public interface NuoNuoSdkService
    {
        /// <summary>
        /// Saves the red-letter confirmation that comes before FastInvoiceRed.
        /// </summary>
        NuoNuoSdkSaveInvoiceRedConfirmResponse SaveInvoiceRedConfirm(NuoNuoSdkSaveInvoiceRedConfirmRequest request, string taxnum, string appKey, string appSecret, string token);

        /// <summary>
        /// 红票开具
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        NuoNuoSdkOpenResponse FastInvoiceRed(NuoNuoSdkFastInvoiceRedRequest request, string appKey, string appSecret, string token);

        /// <summary>
        /// Polls for the red confirmation result, bounded by eInvoicePollingTimes attempts spaced
        /// eInvoicePollingInterval apart.
        /// </summary>
        NuoNuoSdkQueryInvoiceRedConfirmResponse QueryInvoiceRedConfirm(NuoNuoSdkQueryInvoiceRedConfirmRequest request, string appKey, string appSecret, string token, string taxnum,int eInvoicePollingTimes,int eInvoicePollingInterval);
        
        /// <summary>
        /// 发票开具（开票方推送模式）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        NuoNuoSdkOpenResponse OpenEInvoice(NuoNuoSdkOpenRequest request, string appKey, string appSecret, string token);


        /// <summary>
        /// 发票票面信息查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        NuoNuoSdkQueryResponse QueryEinvoice(NuoNuoSdkQueryRequest request, string appKey, string appSecret, string token,string salerTaxNum, int eInvoicePollingTimes, int eInvoicePollingInterval);
    }
}
