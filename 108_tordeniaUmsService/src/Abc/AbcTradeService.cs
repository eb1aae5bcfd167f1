/*
 * Declares the WCF contract for no-password payment, payment-result query and refund. Each
 * operation takes the request model plus areaID, the private key file name, its password and the
 * public key file name.
 */
using System.ServiceModel;
using tordenia.Util;

namespace tordenia.UmsService.Abc
{
    [ServiceContract]
    [ServiceKnownType(typeof (AbcResponse))]
    [ServiceKnownType(typeof (AbcPayResponse))]
    [ServiceKnownType(typeof (AbcPayQueryResultResponse))]
    public interface AbcTradeService
    {
        [OperationContract(Name = "NoPswPayQuery")]
        AbcPayQueryResultResponse NoPswPayQuery(AbcPayQueryRequest request, string areaID, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);

        [OperationContract(Name = "NoPswPay")]
        AbcPayResponse NoPswPay(AbcPayRequest request, string areaID, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);

        [OperationContract(Name = "Refund")]
        AbcResponse Refund(AbcRefundRequest request, string areaID, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);

        /// <summary>
        /// Without OperationContract, GetQrcode is not part of the WCF contract.
        /// </summary>
        AbcC2BResponse GetQrcode(string areaId, string proCode, string orderNo, decimal amount);
    }
}
