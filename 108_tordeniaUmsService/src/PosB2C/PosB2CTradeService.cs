/*
 * Declares the WCF contract for terminal activation, barcode payment, reversal, void, refund and
 * query. Every operation returns the PosB2CResponse base type. The derived types listed with
 * ServiceKnownType are what let DataContractSerializer send them, so a new derived type must be
 * added there. Amounts in the flat forms are int.
 */
using System.ServiceModel;

namespace tordenia.UmsService.PosB2C
{
    [ServiceContract]
    [ServiceKnownType(typeof (PosB2CPayRequest))]
    [ServiceKnownType(typeof (PosB2CPayResponse))]
    [ServiceKnownType(typeof (PosB2CVoidPaymentResponse))]
    [ServiceKnownType(typeof (PosB2CQueryRequest))]
    [ServiceKnownType(typeof (PosB2CQueryResponse))]
    [ServiceKnownType(typeof (PosB2CRefundRequest))]
    [ServiceKnownType(typeof (PosB2CRefundResponse))]
    public interface PosB2CTradeService
    {
      

        /// <summary>
        /// ActiveTerminal has only a model form and no flat overload.
        /// </summary>
        [OperationContract]
        PosB2CResponse ActiveTerminal(PosB2CRequest request);


        /// <summary>
        /// 被扫缴费（条码支付）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "PayByModel")]
        PosB2CResponse Pay(PosB2CRequest request);

        /// <summary>
        /// 被扫缴费（条码支付）
        /// </summary>
        /// <param name="appId">appId	系统分配的应用ID</param>
        /// <param name="merchantCode">商户号	商户在系统的标识</param>
        /// <param name="terminalCode">终端号	商户在系统下的终端号，由商户指定</param>
        /// <param name="merchantOrderId">商户订单号	商户系统内部唯一标识的订单商户的定单号</param>
        /// <param name="transactionAmount">交易金额	单位为分</param>
        /// <param name="payCode">支付条码	微信钱包条形码（25-30位数字）	int</param>
        /// <param name="remark">订单备注			</param>
        /// <returns></returns>
        [OperationContract]
        PosB2CResponse Pay(string appId, string merchantCode, string terminalCode, string merchantOrderId, int transactionAmount,
            string payCode, string remark);


        /// <summary>
        /// ReversePayment names the order by merchantOrderId and repeats the amount, while
        /// VoidPayment names it by originalOrderId with no amount.
        /// </summary>
        [OperationContract]
        PosB2CResponse ReversePayment(string appId, string merchantCode, string terminalCode, string merchantOrderId,
            int transactionAmount);
      
        [OperationContract]
        PosB2CResponse VoidPayment(string appId, string merchantCode, string terminalCode, string originalOrderId);
     

        [OperationContract(Name = "RefundByModel")]
        PosB2CResponse Refund(PosB2CRequest request);

        /// <summary>
        /// merchantOrderId, originalOrderId and refundRequestId are three adjacent strings that
        /// compile in any order.
        /// </summary>
        [OperationContract]
        PosB2CResponse Refund(string appId, string merchantCode, string terminalCode, string merchantOrderId,
            string originalOrderId, string refundRequestId, int transactionAmount);

        [OperationContract(Name = "QueryByModel")]
        PosB2CResponse Query(PosB2CRequest request);

        /// <summary>
        /// The flat Query takes both merchantOrderId and originalOrderId.
        /// </summary>
        [OperationContract]
        PosB2CResponse Query(string appId, string merchantCode, string terminalCode, string merchantOrderId, string originalOrderId);
    }

}
