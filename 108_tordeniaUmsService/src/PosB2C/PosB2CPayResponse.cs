/*
 * Holds a scan-payment query result as sent back to the caller, built by From out of a
 * PosB2CQueryResponse. From copies the amounts, order and third-party fields across unchanged and
 * splits the original transaction time string into date, time and settlement parts. Both amount
 * fields set EmitDefaultValue, so a zero amount is still written out on serialization.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosB2C
{
    /**
     * 扫一扫交易支付查询返回
     */
    [DataContract]
    public class PosB2CPayResponse : PosB2CResponse
    {
        /// <summary>
        /// pos交易时间
        /// </summary>
        [DataMember(Name = "transactionTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// pos交易日期
        /// </summary>
        [DataMember(Name = "transactionDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// 清算数据  
        /// </summary>
        [DataMember(Name = "settlementDate")]
        public string SettlementDate { get; set; }

        /// <summary>
        /// 实际交易金额
        /// </summary>
        [DataMember (Name="actualTransactionAmount",EmitDefaultValue=true)]
        public int ActualTransactionAmount { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember(Name = "amount",EmitDefaultValue=true)]
        public int Amount { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OrderId { get; set; }

        /// <summary>
        /// 营销机构优惠说明
        /// </summary>
        [DataMember(Name = "marketingAllianceDiscountInstruction")]
        public string MarketingAllianceDiscountInstruction { get; set; }

        /// <summary>
        /// 第三方优惠说明
        /// </summary>
        [DataMember(Name = "thirdPartyDiscountInstruction")]
        public string ThirdPartyDiscountInstruction { get; set; }

        /// <summary>
        /// 第三方名称
        /// </summary>
        [DataMember(Name = "thirdPartyName")]
        public string ThirdPartyName { get; set; }

        /// <summary>
        /// 第三方买家标识
        /// </summary>
        [DataMember(Name = "thirdPartyBuyerId")]
        public string ThirdPartyBuyerId { get; set; }

        /// <summary>
        /// 第三方买家账户
        /// </summary>
        [DataMember(Name = "thirdPartyBuyerUserName")]
        public string ThirdPartyBuyerUserName { get; set; }

        /// <summary>
        /// 第三方商户端订单号
        /// </summary>
        [DataMember(Name = "thirdPartyOrderId")]
        public string ThirdPartyOrderId { get; set; }

        /// <summary>
        /// Builds the reply purely by slicing and copying the query result. OriginalTransactionTime
        /// must be at least 8 characters long, or Substring throws. For a 14-character value,
        /// characters 0–7 become TransactionDate, characters 8 onward become TransactionTime, and
        /// characters 2–5 become SettlementDate. A value of exactly 8 characters gives an empty
        /// TransactionTime. A null time makes the call throw before any object is returned.
        /// </summary>
        public static PosB2CPayResponse From(PosB2CQueryResponse queryResult)
        {
            // Amount comes from originalTransactionAmount, while ActualTransactionAmount is copied
            // from the field of the same name, so the two can differ when a discount applies.
            return new PosB2CPayResponse
            {
                TransactionTime = queryResult.OriginalTransactionTime.Substring(8),
                TransactionDate = queryResult.OriginalTransactionTime.Substring(0, 8),
                SettlementDate = queryResult.OriginalTransactionTime.Substring(2, 4),
                Amount = queryResult.originalTransactionAmount,
                ActualTransactionAmount = queryResult.ActualTransactionAmount,
                OrderId = queryResult.OrderId,
                MarketingAllianceDiscountInstruction = queryResult.MarketingAllianceDiscountInstruction,
                ThirdPartyDiscountInstruction = queryResult.ThirdPartyDiscountInstruction,
                ThirdPartyName = queryResult.ThirdPartyName,
                ThirdPartyBuyerId = queryResult.ThirdPartyBuyerId,
                ThirdPartyBuyerUserName = queryResult.ThirdPartyBuyerUserName,
                ThirdPartyOrderId = queryResult.ThirdPartyOrderId
            };
        }
    }
}
