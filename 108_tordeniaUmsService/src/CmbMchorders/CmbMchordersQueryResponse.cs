/*
 * Holds the result of a merchant order query against Cmb, one string property per key, with
 * DataMember names equal to the camelCase keys. The class has no constructor or logic, so any key
 * absent from the reply leaves its property null and callers must check before use. All amounts,
 * times and nested details arrive as text and are converted, if at all, by the code that reads
 * this object.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.CmbMchorders
{
    public class CmbMchordersQueryResponse
    {
        /// <summary>
        /// Both the merchant's own order id and the Cmb-side order id are kept, so a reply can be
        /// matched to the local order by either one.
        /// </summary>
        private string merId;
        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "merId")]
        public string MerId
        {
            get { return merId; }
            set { merId = value; }
        }

        private string orderId;
        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        private string cmbOrderId;
        /// <summary>
        /// 招行订单号
        /// </summary>
        [DataMember(Name = "cmbOrderId")]
        public string CmbOrderId
        {
            get { return cmbOrderId; }
            set { cmbOrderId = value; }
        }

        /// <summary>
        /// The error text lives in the same object as the trade fields, so callers read it from
        /// here rather than from a separate error type.
        /// </summary>
        private string errDescription;
        /// <summary>
        /// 错误描述
        /// </summary>
        [DataMember(Name = "errDescription")]
        public string ErrDescription
        {
            get { return errDescription; }
            set { errDescription = value; }
        }

        /// <summary>
        /// Amounts are strings, so arithmetic such as subtracting the discount from the transaction
        /// amount needs parsing first. A null or empty value has to be handled before that step.
        /// </summary>
        private string txnAmt;
        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember(Name = "txnAmt")]
        public string TxnAmt
        {
            get { return txnAmt; }
            set { txnAmt = value; }
        }

        private string dscAmt;
        /// <summary>
        /// 优惠金额
        /// </summary>
        [DataMember(Name = "dscAmt")]
        public string DscAmt
        {
            get { return dscAmt; }
            set { dscAmt = value; }
        }

        /// <summary>
        /// Coupon info, promotion detail and discount goods detail are each kept as a single
        /// string, and any structure inside them stays unparsed here.
        /// </summary>
        private string couponInfo;
        /// <summary>
        /// 优惠信息
        /// </summary>
        [DataMember(Name = "couponInfo")]
        public string CouponInfo
        {
            get { return couponInfo; }
            set { couponInfo = value; }
        }

        private string promotionDetail;
        [DataMember(Name = "promotionDetail")]
        public string PromotionDetail
        {
            get { return promotionDetail; }
            set { promotionDetail = value; }
        }

        private string issAddnData;
        [DataMember(Name = "issAddnData")]
        public string IssAddnData
        {
            get { return issAddnData; }
            set { issAddnData = value; }
        }

        /// <summary>
        /// The original order amount and the order coupon amount are separate from TxnAmt and
        /// DscAmt; this class does not relate them to each other.
        /// </summary>
        private string orderOrigAmt;
        [DataMember(Name = "orderOrigAmt")]
        public string OrderOrigAmt
        {
            get { return orderOrigAmt; }
            set { orderOrigAmt = value; }
        }

        private string orderCouponAmt;
        [DataMember(Name = "orderCouponAmt")]
        public string OrderCouponAmt
        {
            get { return orderCouponAmt; }
            set { orderCouponAmt = value; }
        }

        private string discountGoodsDetail;
        [DataMember(Name = "discountGoodsDetail")]
        public string DiscountGoodsDetail
        {
            get { return discountGoodsDetail; }
            set { discountGoodsDetail = value; }
        }

        private string currencyCode;
        /// <summary>
        /// 币种CNY
        /// </summary>
        [DataMember(Name = "currencyCode")]
        public string CurrencyCode
        {
            get { return currencyCode; }
            set { currencyCode = value; }
        }

        private string payType;
        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember(Name = "payType")]
        public string PayType
        {
            get { return payType; }
            set { payType = value; }
        }

        /// <summary>
        /// The payer identifiers here are opaque strings passed through unchanged.
        /// </summary>
        private string openId;
        [DataMember(Name = "openId")]
        public string OpenId
        {
            get { return openId; }
            set { openId = value; }
        }

        private string payBank;
        [DataMember(Name = "payBank")]
        public string PayBank
        {
            get { return payBank; }
            set { payBank = value; }
        }

        private string thirdOrderId;
        /// <summary>
        /// 第三方交易流水（支付宝交易号、微信交易单号等）
        /// </summary>
        [DataMember(Name = "thirdOrderId")]
        public string ThirdOrderId
        {
            get { return thirdOrderId; }
            set { thirdOrderId = value; }
        }

        private string buyerLogonId;
        [DataMember(Name = "buyerLogonId")]
        public string BuyerLogonId
        {
            get { return buyerLogonId; }
            set { buyerLogonId = value; }
        }

        /// <summary>
        /// The trade state is raw text, and mapping it to success or failure is left to callers.
        /// </summary>
        private string tradeState;
        /// <summary>
        /// 交易状态
        /// </summary>
        [DataMember(Name = "tradeState")]
        public string TradeState
        {
            get { return tradeState; }
            set { tradeState = value; }
        }

        /// <summary>
        /// The transaction time is a string with no format enforced by this class.
        /// </summary>
        private string txnTime;
        [DataMember(Name = "txnTime")]
        public string TxnTime
        {
            get { return txnTime; }
            set { txnTime = value; }
        }

        /// <summary>
        /// To get one timestamp, concatenate EndDate and EndTime: an eight-digit date followed by a
        /// six-digit time gives a fourteen-character yyyyMMddHHmmss string.
        /// </summary>
        private string endDate;
        /// <summary>
        /// 交易接入方的入账日期（格式：yyyyMMdd）
        /// </summary>
        [DataMember(Name = "endDate")]
        public string EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        private string endTime;
        /// <summary>
        /// 交易接入方的入账时间（格式：HHmmss）
        /// </summary>
        [DataMember(Name = "endTime")]
        public string EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// Merchant reserved data and the contract response are passed through untouched.
        /// </summary>
        private string mchReserved;
        [DataMember(Name = "mchReserved")]
        public string MchReserved
        {
            get { return mchReserved; }
            set { mchReserved = value; }
        }

        private string contractResp;
        [DataMember(Name = "contractResp")]
        public string ContractResp
        {
            get { return contractResp; }
            set { contractResp = value; }
        }
    }
}
