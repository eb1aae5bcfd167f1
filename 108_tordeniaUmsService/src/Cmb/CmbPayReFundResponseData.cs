/*
 * Carries the data part of a refund response as a data contract whose member names match the
 * snake_case wire keys, while the C# properties use PascalCase. Every value, including amounts and
 * times, is kept as an unparsed string, so format checks and conversions fall to whoever reads it.
 * No member sets IsRequired, so a key missing from the payload leaves its property null rather
 * than failing deserialization.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Cmb
{
    /// <summary>
    /// 退款响应数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class CmbPayReFundResponseData
    {
        /// <summary>
        /// With DataContract present, the data contract serializer reads and writes only the
        /// DataMember properties, while the Serializable attribute lets field-based serializers
        /// copy these private backing fields directly.
        /// </summary>
        private string ord_no;
        /// <summary>
        /// 订单退款号
        /// </summary>
        [DataMember(Name = "ord_no")]
        public string OrdNo
        {
            get { return ord_no; }
            set { this.ord_no = value; }
        }

        private string ord_shop_id;
        /// <summary>
        /// 门店号
        /// </summary>
        [DataMember(Name = "ord_shop_id")]
        public string OrdShopId
        {
            get { return ord_shop_id; }
            set { this.ord_shop_id = value; }
        }

        private string ord_mct_id;
        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "ord_mct_id")]
        public string OrdMctId
        {
            get { return ord_mct_id; }
            set { this.ord_mct_id = value; }
        }

        /// <summary>
        /// Amount is kept as text, so a value such as "12.50" passes through unchanged; no rounding
        /// or unit conversion happens in this class.
        /// </summary>
        private string trade_amount;

        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember(Name = "trade_amount")]
        public string TradeAmount
        {
            get { return trade_amount; }
            set { this.trade_amount = value; }
        }

        /// <summary>
        /// The member name must match the incoming key character for character, spelling included,
        /// or this value deserializes as null.
        /// </summary>
        private string trade_discout_amount;
        /// <summary>
        /// 优惠金额
        /// </summary>
        [DataMember(Name = "trade_discout_amount")]
        public string TradeDiscoutAmount
        {
            get { return trade_discout_amount; }
            set { this.trade_discout_amount = value; }
        }

        private string ord_currency;
        /// <summary>
        /// 订单币种
        /// </summary>
        [DataMember(Name = "ord_currency")]
        public string OrdCurrency
        {
            get { return ord_currency; }
            set { this.ord_currency = value; }
        }

        private string currency_sign;
        /// <summary>
        /// 币种符号
        /// </summary>
        [DataMember(Name = "currency_sign")]
        public string CurrencySign
        {
            get { return currency_sign; }
            set { this.currency_sign = value; }
        }

        private string trade_time;
        /// <summary>
        /// 交易退款时间
        /// </summary>
        [DataMember(Name = "trade_time")]
        public string TradeTime
        {
            get { return trade_time; }
            set { this.trade_time = value; }
        }

        private string original_ord_no;
        /// <summary>
        /// 原交易订单号
        /// </summary>
        [DataMember(Name = "original_ord_no")]
        public string OriginalOrdNo
        {
            get { return original_ord_no; }
            set { this.original_ord_no = value; }
        }

        /// <summary>
        /// Status arrives as free text; no set of allowed values is enforced here, so callers must
        /// compare against the codes they expect.
        /// </summary>
        private string status;
        /// <summary>
        /// 退款状态
        /// </summary>
        [DataMember(Name = "status")]
        public string Status
        {
            get { return status; }
            set { this.status = value; }
        }

        private string pmt_tag;
        /// <summary>
        /// 支付平台(支付宝，微信等)
        /// </summary>
        [DataMember(Name = "pmt_tag")]
        public string PmtTag
        {
            get { return pmt_tag; }
            set { this.pmt_tag = value; }
        }
    }
}
