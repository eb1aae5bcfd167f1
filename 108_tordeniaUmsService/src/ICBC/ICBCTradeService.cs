/*
 * Declares the WCF contract for C2B, B2C, payment status query, refund and refund query. Each
 * comes as a model overload exposed with an ICBC prefix and a flat overload exposed under its own
 * name. Amounts, dates and times in the flat forms are strings.
 */
using System.ServiceModel;

namespace tordenia.UmsService.ICBC
{

    [ServiceContract]
    public interface ICBCTradeService
    {

        [OperationContract(Name = "ICBCC2B")]
        ICBCC2BPayResponse C2B(ICBCC2BPayRequest request, string privateKey, string icbcAppid);

        /// <summary>
        /// Only the flat C2B also takes publicKey.
        /// </summary>
        [OperationContract(Name = "C2B")]
        ICBCC2BPayResponse C2B(string icbcAppid, string merId, string outTradeNo, string orderAmt, string tradeDate,
            string tradeTime, string attach, string notifyUrl,string privateKey,string publicKey);

        /// <summary>
        /// The model overloads take privateKey before the app id parameter.
        /// </summary>
        [OperationContract(Name = "ICBCB2C")]
        ICBCB2CPayResponse B2C(ICBCB2CPayRequest request, string privateKey, string appid);

        [OperationContract(Name = "B2C")]
        ICBCB2CPayResponse B2C(string merId, string qrCode, string outTradeNo, string tradeDate, string tradeTime,
            string orderAmt, string appid, string privateKey);

        [OperationContract(Name = "ICBCQuery")]
        ICBCPaystatusQueryResponse Query(ICBCPaystatusQueryRequest request, string privateKey, string appid);

        /// <summary>
        /// Here icbcAppid comes before privateKey, but the flat RefundQuery puts privateKey first.
        /// Both are strings, so a swapped argument compiles and fails only at run time.
        /// </summary>
        [OperationContract(Name = "Query")]
        ICBCPaystatusQueryResponse Query(string merid, string outTradeNo, string tradeDate, string icbcAppid,
            string privateKey);

        [OperationContract(Name = "ICBCRefund")]
        ICBCRefundResponse Refund(ICBCRefundRequest request, string privateKey, string appid);

        [OperationContract(Name = "Refund")]
        ICBCRefundResponse Refund(string merId, string outTradeNo, string rejectNo, string rejectAmt, string operId,
            string icbcAppid, string privateKey);

        [OperationContract(Name = "ICBCRefundQuery")]
        ICBCRefundQueryResponse RefundQuery(ICBCRefundQueryRequest request, string privateKey, string appid);

        [OperationContract(Name = "RefundQuery")]
        ICBCRefundQueryResponse RefundQuery(string merId, string outTradeNo, string rejectNo, string privateKey,
            string icbcAppid);
    }
}
