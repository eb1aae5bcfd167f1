/*
 * Declares the Cmb channel operations: C2B QR code, B2C pay, pay list, pay query and refund, each
 * carrying an openKey. The interface has neither ServiceContract nor OperationContract, so it is a
 * plain C# interface rather than a WCF contract.
 */
using System.ServiceModel;
using tordenia.Util;

namespace tordenia.UmsService.Cmb
{
    public interface CmbTradeService
    {
        CmbPayResponse GetQrcode(CmbPayRequest request, CmbC2BRequestData cmbC2BRequestData, string openKey);

        /// <summary>
        /// Amount types differ between methods: txnAmt and refundAmount are strings, while
        /// CmbB2CPay takes a decimal amount.
        /// </summary>
        CmbPayResponse GetQrcode(string pmtTag, string openId, string notifyUrl, string txnOrderId, string txnOrderBody, 
                                  string txnAmt, string openKey);

        /// <summary>
        /// PublicKey和PrivateKey传到了request里面
        /// </summary>
        CmbPayResponse CmbB2CPay(CmbPayRequest request, CmbB2CPayRequestData cmbB2CPayRequestData, string openKey);

        CmbPayResponse CmbB2CPay(string pmtTag, string payMerTranNo, decimal amount, string tranContent, string scanCodeText,
            string notifyUrl, string openKey, string openId);

        string GetPaylist(string openId, string payType, string openKey, string payMagType);

        CmbPayQueryResponseData CmbPayQuery(string openId, string orderNo, string openKey);

        CmbPayReFundResponseData CmbPayReFund(string refundAmount, string openId, string orderNo, string openKey, string refundOrderNo);
    }
}
