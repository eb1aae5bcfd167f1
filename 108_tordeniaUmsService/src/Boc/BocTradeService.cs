/*
 * Declares the WCF contract for C2B QR payment, payment query, trade query and refund. Each
 * operation takes the merchant certificate path, password and key as plain strings. The two
 * BocC2BPay overloads are told apart by exposing the flat one as BocC2BPayByAllParams.
 */
using System;
using System.ServiceModel;

namespace tordenia.UmsService.Boc
{
    [ServiceContract]
    public interface BocTradeService
    {
        /// <summary>
        /// Unlike every other operation in this contract, this overload takes no merCertId.
        /// </summary>
        [OperationContract]
        BocC2BPayResponse BocC2BPay(string merCertPath, string merCertPassword, string merCertKey, BocC2BPayRequest request);



        /// <summary>
        /// 生成中行C2B支付（微信支付宝）的二维码url
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="orderAmount"></param>
        /// <param name="orderTime"></param>
        /// <param name="orderNote"></param>
        /// <param name="notifyUrl"></param>
        /// <param name="orderTimeoutDate"></param>
        /// <param name="tradeType"></param>
        /// <param name="body"></param>
        /// <param name="subject"></param>
        /// <param name="merCertPath"></param>
        /// <param name="merCertPassword"></param>
        /// <param name="merCertKey"></param>
        /// <returns></returns>
        [OperationContract(Name = "BocC2BPayByAllParams")]
        BocC2BPayResponse BocC2BPay(string merCertId, string merCertPath, string merCertPassword, string merCertKey, string orderNo,
            decimal orderAmount,DateTime orderTime, string orderNote, string notifyUrl, DateTime orderTimeoutDate, string tradeType,
            string body,string subject);

        /// <summary>
        /// QueryPayOrder and QueryTradeOrder take identical arguments but return different response
        /// types, so the choice of call decides what comes back.
        /// </summary>
        [OperationContract]
        BocPayQueryResponse QueryPayOrder(string merCertId, string merCertPath, string merCertPassword, string merCertKey,
            string orderNo);

        [OperationContract]
        BocTradeQueryResponse QueryTradeOrder(string merCertId, string merCertPath, string merCertPassword, string merCertKey,
            string orderNo);

        /// <summary>
        /// refundAmount is the only decimal here; orderNo and refundSeq are strings passed after
        /// the certificate arguments.
        /// </summary>
        [OperationContract]
        BocRefundResponse Refund(string merCertId, string merCertPath, string merCertPassword, string merCertKey,
            string orderNo, string refundSeq, decimal refundAmount);
    }
}
