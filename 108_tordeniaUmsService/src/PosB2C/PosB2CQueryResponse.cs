/*
 * Holds the answer to a POS B2C transaction query as a data contract extending PosB2CResponse.
 * Each property binds to the key in its DataMember Name, not to the C# name, so the wire format
 * changes only if Name changes. QueryResCode reports whether the query itself succeeded,
 * separately from the result of the original payment. The other fields describe that original
 * payment: its time, batch and trace numbers, amounts in fen, discount notes, and the third-party
 * channel and buyer.
 */
using log4net;
using tordenia.Util;
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosB2C
{
    /// <summary>
    /// 交易查询响应对象实体
    /// </summary>
    [DataContract]
    public class PosB2CQueryResponse : PosB2CResponse
    {

        /// <summary>
        /// 原交易时间。格式：yyMMddHHmmss。	160330192856
        /// </summary>
        [DataMember(Name = "originalTransactionTime")]
        public string OriginalTransactionTime
        {
            // Kept as the raw string, so any conversion to DateTime has to handle the two-digit
            // year.
            get;
            set;
        }

        /// <summary>
        /// 查询是否成功的返回码。返回码说明，返回“00”表示查询成功。	00
        /// </summary>
        [DataMember(Name = "queryResCode")]
        public string QueryResCode
        {
            get;
            set;
        }

        /// <summary>
        /// 查询是否成功的返回码的描述信息。
        /// </summary>
        [DataMember(Name = "queryResDesc")]
        public string QueryResDesc
        {
            get;
            set;
        }

        /// <summary>
        /// 原交易的支付方式
        ///	微信：“00”
        ///	支付宝：“01”
        ///	京东：“07”
        ///	聚合码： “24”
        /// </summary>
        [DataMember(Name = "originalPayCode")]
        public string OriginalPayCode
        {
            // A string, so codes such as "07" keep their leading zero.
            get;
            set;
        }

        /// <summary>
        /// 原交易的批次号。格式：YYYYMMDD。	20160330
        /// </summary>
        [DataMember(Name = "originalBatchNo")]
        public string OriginalBatchNo
        {
            get;
            set;
        }

        /// <summary>
        /// 原交易的流水号。	000001
        /// </summary>
        [DataMember(Name = "originalSystemTraceNum")]
        public string OriginalSystemTraceNum
        {
            get;
            set;
        }

        /// <summary>
        /// 原交易的系统参考号	000001
        /// </summary>
        [DataMember(Name = "origialRetrievalRefNum")]
        public string OrigialRetrievalRefNum
        {
            // The property name and the DataMember Name are both spelled origial, and the Name
            // string is the key matched when serializing.
            get;
            set;
        }

        /// <summary>
        /// 原交易的交易金额,注意的是查询返回的金额是以“分”为单位。	1
        /// </summary>
        [DataMember(Name = "originalTransactionAmount")]
        public int originalTransactionAmount
        {
            // The lower-case property name is used as declared, while the serialized key comes
            // from DataMember Name. An absent field leaves 0, which cannot be told apart from a
            // zero amount.
            get;
            set;
        }

        /// <summary>
        /// 原订单号,对应消费交易的消费订单号。	20160101123019
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OrderId
        {
            get;
            set;
        }

        /// <summary>
        /// 已退货金额（以“分”为单位）,cupsOrigActualTransactionAmount- refundedAmount得出的金额就是：交易的净收金额。	1
        /// </summary>
        [DataMember(Name = "refundedAmount")]
        public int RefundedAmount
        {
            // For example, 1000 fen received with 300 fen refunded leaves 700 fen, which is 7.00
            // yuan, as the net amount.
            get;
            set;
        }

        /// <summary>
        /// 交易的实收金额（以“分”为单位，是原始交易金额扣除营销优惠返回值。如果代收机构和合作借鉴/商户有对账需要，建议使用这个值）。	1
        /// </summary>
        [DataMember(Name = "actualTransactionAmount")]
        public int ActualTransactionAmount
        {
            // Also in fen. After a marketing discount it can be below originalTransactionAmount:
            // 1000 fen with a 50 fen discount gives 950.
            get;
            set;
        }

        /// <summary>
        /// 营销优惠说明	2
        /// </summary>
        [DataMember(Name = "marketingAllianceDiscountInstruction")]
        public string MarketingAllianceDiscountInstruction
        {
            get;
            set;
        }

        /// <summary>
        /// 商户优惠说明	8
        /// </summary>
        [DataMember(Name = "thirdPartyDiscountInstruction")]
        public string ThirdPartyDiscountInstruction
        {
            get;
            set;
        }

        /// <summary>
        /// 第三方支付渠道名称	WE_CHAT
        /// </summary>
        [DataMember(Name = "thirdPartyName")]
        public string ThirdPartyName
        {
            get;
            set;
        }

        /// <summary>
        /// 第三方买家id
        /// </summary>
        [DataMember(Name = "thirdPartyBuyerId")]
        public string ThirdPartyBuyerId
        {
            get;
            set;
        }

        /// <summary>
        /// 第三方买家用户名
        /// </summary>
        [DataMember(Name = "thirdPartyBuyerUserName")]
        public string ThirdPartyBuyerUserName
        {
            get;
            set;
        }

        /// <summary>
        /// 第三方支付渠道订单号	TP123
        /// </summary>
        [DataMember(Name = "thirdPartyOrderId")]
        public string ThirdPartyOrderId
        {
            get;
            set;
        }
    }
}
