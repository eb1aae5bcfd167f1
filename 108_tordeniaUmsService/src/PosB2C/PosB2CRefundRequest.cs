/*
 * Extends the common POS B2C request with the order identifiers and the amount that a refund call
 * needs. Each property is a data member whose contract name is the key it is serialized under.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosB2C
{
    [DataContract]
    public class PosB2CRefundRequest : PosB2CRequest
    {
        private string merchantOrderId;
        private string originalOrderId;
        private string refundRequestId;
        /// <summary>
        /// The amount is an int counted in fen, so 12.50 yuan is sent as 1250. No rounding or range
        /// check happens in this class.
        /// </summary>
        private int transactionAmount;

        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "merchantOrderId")]
        public string MerchantOrderId
        {
            get => merchantOrderId;
            set => merchantOrderId = value;
        }

        /// <summary>
        /// 退款流水号
        /// </summary>
        [DataMember(Name = "originalOrderId")]
        public string OriginalOrderId
        {
            get => originalOrderId;
            set => originalOrderId = value;
        }

        /// <summary>
        /// 退款订单号
        /// </summary>
        [DataMember(Name = "refundRequestId")]
        public string RefundRequestId
        {
            get => refundRequestId;
            set => refundRequestId = value;
        }

        /// <summary>
        /// 交易金额，单位为分
        /// </summary>
        [DataMember(Name = "transactionAmount")]
        public int TransactionAmount
        {
            get => transactionAmount;
            set => transactionAmount = value;
        }
    }
}
