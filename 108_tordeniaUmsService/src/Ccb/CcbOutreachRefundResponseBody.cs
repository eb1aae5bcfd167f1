/*
 * Adds the refund-specific fields of a CCB outreach response to the shared response body, binding
 * each one to a single element name used by both XmlSerializer and DataContract serialization.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 退款响应实体类
    /// </summary>
    [Serializable]
    [DataContract]
    public class CcbOutreachRefundResponseBody : CcbOutreachResponseBody
    {
        private string _OrderNo;
        private decimal _PayAmount;
        /// <summary>
        /// The Money property reads the AMOUNT element, while PAY_AMOUNT holds the original order
        /// amount; an element absent from the response leaves its value at 0.
        /// </summary>
        private decimal _money;

        /// <summary>
        /// 原订单号
        /// </summary>
        [XmlElement("ORDER_NUM")]
        [DataMember(Name = "ORDER_NUM")]
        public string OrderNo { get => _OrderNo; set => _OrderNo = value; }

        /// <summary>
        /// 原订单金额
        /// </summary>
        [XmlElement("PAY_AMOUNT")]
        [DataMember(Name = "PAY_AMOUNT")]
        public decimal PayAmount { get => _PayAmount; set => _PayAmount = value; }

        /// <summary>
        /// 退款金额
        /// </summary>
        [XmlElement("AMOUNT")]
        [DataMember(Name = "AMOUNT")]
        public decimal Money { get => _money; set => _money = value; }
    }
}
