/*
 * Declares the WCF contract for QR code, C2B and B2C payment, refund and query. Model forms take
 * publicKey then privateKey, while flat forms take privateKey then pubSysKey, so the key order is
 * reversed between them. Flat amounts are double.
 */
using System.ServiceModel;
using tordenia.Util;

namespace tordenia.UmsService.SandPay
{
    [ServiceContract]
    public interface SandPayService
    {
        /// <summary>
        /// Model and flat forms use different method names, such as GetQrcode and C2BPay, so no
        /// OperationContract Name is needed.
        /// </summary>
        [OperationContract]
        SandPayResponse GetQrcode(SandPayRequest request, string publicKey, string privateKey);

        /// <summary>
        /// Only this flat form takes areaId.
        /// </summary>
        [OperationContract]
        SandPayResponse C2BPay(string appId, string storeNo, string notifyUrl, string txnOrderId, string txnOrderTime,
            string txnExpireTime, string txnOrderBody, double txnAmt, string areaId, string privateKey,string pubSysKey);

        [OperationContract]
        SandPayResponse B2CPay(SandPayRequest request, string publicKey, string privateKey);

        [OperationContract]
        SandPayResponse SandB2CPay(string appId, string storeNo,  string payMerTranNo, double amount, string tranContent,
            string scanCodeText, string notifyUrl,  string privateKey, string pubSysKey);

        [OperationContract]
        SandPayResponse Refund(SandPayRequest request, string publicKey, string privateKey);

        [OperationContract]
        SandPayResponse SandRefund(string appId, string storeNo, string txnOrderId, string origTxnOrderId,
            string origRespTxnTime, double txnAmt, string privateKey, string pubSysKey);

        [OperationContract]
        SandPayResponse SandQuery(string appId, string storeNo, string orderNo, string time, string privateKey, string pubSysKey);

        [OperationContract]
        SandPayResponse Query(SandPayRequest request, string publicKey, string privateKey);
    }
}
