/*
 * Payment-status query response that extends UmsNoPswPayResponseBase with a pay status and a
 * discount amount. Both are bound to pay_status and discount_amt for the JSON data contract and
 * for XML alike.
 */
using tordenia.Util;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    [DataContract]
    public class UmsNoPswPayQueryResponse : UmsNoPswPayResponseBase
    {
        /// <summary>
        /// 支付状态.   “00”-待缴费"01"-已缴费 
        /// </summary>
        private int _payStatus;
        /// <summary>
        /// 优惠金额. 单位（分）
        /// </summary>
        private int _discountAmount;

        [XmlElement("pay_status")]
        [DataMember(Name = "pay_status")]
        public int PayStatus
        {
            get { return _payStatus; }
            set { _payStatus = value; }
        }

        /// <summary>
        /// Whole number in fen, so a value of 150 stands for 1.50 yuan.
        /// </summary>
        [DataMember(Name = "discount_amt")]
        [XmlElement("discount_amt")]
        public int DiscountAmount
        {
            get { return _discountAmount; }
            set { _discountAmount = value; }
        }
    }
}
