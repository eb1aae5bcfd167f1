/*
 * Payment result for a POS B2C payment, written through DataContract under the wire name in each
 * DataMember. Besides being read from a direct payment reply, it can be rebuilt from a query
 * result through From. From splits the query's original transaction time string into separate date
 * and time fields, then copies the amounts, order number and third-party details across. The two
 * amount fields are written even when they are zero.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosB2C
{
    /// <summary>
    /// 付款支付响应
    /// </summary>
    [DataContract]
    public class PosB2CPayResponse : PosB2CResponse
    {
        /// <summary>
        /// 交易时间
        /// </summary>
        [DataMember(Name = "transactionTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        [DataMember(Name = "transactionDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// 清算日期
        /// </summary>
        [DataMember(Name="settlementDate")]
        public string SettlementDate { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        [DataMember(Name = "actualTransactionAmount", EmitDefaultValue = true)]
        public int ActualTransactionAmount { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        [DataMember(Name = "amount", EmitDefaultValue = true)]
        public int Amount { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember(Name="orderId")]
        public string OrderId { get; set; }

        /// <summary>
        /// 营销机构优惠描述
        /// </summary>
        [DataMember(Name = "marketingAllianceDiscountInstruction")]
        public string MarketingAllianceDiscountInstruction { get; set; }

        /// <summary>
        /// 三方优惠描述
        /// </summary>
        [DataMember(Name = "thirdPartyDiscountInstruction")]
        public string ThirdPartyDiscountInstruction { get; set; }

        /// <summary>
        /// 银联钱包名称。二维码支付时，将返回具体的支付渠道名称，如”微信”、”支付宝”等
        /// </summary>
        [DataMember(Name="thirdPartyName")]
        public string ThirdPartyName { get;set;}

        /// <summary>
        /// 第三方支付买家账号。二维码支付时，将返回微获支付账户。
        /// </summary>
        [DataMember(Name="thirdPartyBuyerId")]
        public string ThirdPartyBuyerId { get; set; }


        /// <summary>
        /// 第三方微信支付买家账户。二维码支付时，将返回微信返回的付款人账户
        /// </summary>
        [DataMember(Name="thirdPartyBuyerUserName")]
        public string ThirdPartyBuyerUserName { get; set; }

        /// <summary>
        /// 第三方支付订单号。
        /// 二维码支付时，将返回微获支付的订单号
        /// </summary>
        [DataMember(Name="thirdPartyOrderId")]
        public string ThirdPartyOrderId { get; set; }
        
        /// <summary>
        /// Converts a query result into a payment response. OriginalTransactionTime must be
        /// non-null and at least 8 characters long: a null value throws before anything is built,
        /// and a shorter one makes Substring throw.
        /// </summary>
        public static PosB2CPayResponse From(PosB2CQueryResponse queryResult)
        {
            // For a 14-character value shaped yyyyMMddHHmmss, TransactionDate takes characters 0
            // to 7 (the yyyyMMdd part) and TransactionTime takes everything from index 8 (the
            // HHmmss part). The other fields are copied one to one, with Amount taken from the
            // query's originalTransactionAmount.
            return new PosB2CPayResponse
            {
                TransactionTime = queryResult.OriginalTransactionTime.Substring(8),
                TransactionDate = queryResult.OriginalTransactionTime.Substring(0, 8),
                SettlementDate = queryResult.OriginalTransactionTime.Substring(2,4),
                Amount = queryResult.originalTransactionAmount,
                ActualTransactionAmount = queryResult.ActualTransactionAmount,
                OrderId = queryResult.OrderId,
                MarketingAllianceDiscountInstruction = queryResult.MarketingAllianceDiscountInstruction,
                ThirdPartyDiscountInstruction = queryResult.ThirdPartyDiscountInstruction,
                ThirdPartyName = queryResult.ThirdPartyName,
                ThirdPartyBuyerId =queryResult.ThirdPartyBuyerId,
                ThirdPartyBuyerUserName = queryResult.ThirdPartyBuyerUserName,
                ThirdPartyOrderId = queryResult.ThirdPartyOrderId
            };
        }
    }
}
