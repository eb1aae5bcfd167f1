/*
 * Declares the QR code, B2C pay, pay list, query and refund operations, each taking openKey. The
 * interface carries no ServiceContract attribute, so it is a plain .NET interface.
 */
namespace tordenia.UmsService.Cmb
{
    public interface CmbTradeService
    {
        CmbPayResponse GetQrcode(CmbPayRequest request, CmbC2BRequestData cmbC2BRequestData, string openKey);
        CmbPayResponse GetQrcode(string pmtTag, string openId, string notifyUrl, string txnOrderId, string txnOrderBody,
            string txnAmt, string openKey);
        CmbPayResponse CmbB2CPay(CmbPayRequest request, CmbB2CPayRequestData cmbB2CPayRequestData, string openKey);
        /// <summary>
        /// The amount is a decimal here, while GetQrcode and CmbPayReFund take amounts as strings.
        /// </summary>
        CmbPayResponse CmbB2CPay(string pmtTag, string payMerTranNo, decimal amount, string tranContent,string scanCodeText, string notifyUrl, string openKey,string openId);
        string GetPaylist(string openId, string payType, string openKey, string payMagType);
        CmbPayQueryResponseData CmbPayQuery(string openId, string orderNo,string openKey);
        CmbPayReFundResponseData CmbPayReFund(string refundAmount, string openId, string orderNo, string openKey,
            string refundOrderNo);
    }

}
