/*
 * Body of the trade detail query reply: a QR status flag plus a list of trade detail items. Under
 * XmlSerializer the list is written as repeated "orderTrans" elements directly under "body", with
 * no wrapping element; under DataContractSerializer it becomes one "orderTrans" collection
 * element.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Boc
{
    /// <summary>中行二维码支付交易查询应答交易报文体
    /// 
    /// </summary>
    [XmlRoot("body")]
    [DataContract]
    public class BocTradeQueryResponseBody
    {
        /// <summary>
        /// Both members are marked IsRequired = false, so DataContractSerializer accepts a body
        /// that lacks either element and leaves the matching field null.
        /// </summary>
        private string _qrOvertimeFlag;
        private List<BocTradeQueryResponseBodyItem> _orderTrans;

        /// <summary>二维码状态
        /// 
        /// </summary>
        [XmlElement("qrOvertimeFlag"), DataMember(Name = "qrOvertimeFlag", IsRequired = false)]
        public string QROvertimeFlag
        {
            get { return _qrOvertimeFlag; }
            set { _qrOvertimeFlag = value; }
        }

        /// <summary>交易明细
        /// </summary>
        [XmlElement("orderTrans"), DataMember(Name = "orderTrans", IsRequired = false)]
        public List<BocTradeQueryResponseBodyItem> OrderTrans
        {
            get { return _orderTrans; }
            set { _orderTrans = value; }
        }
    }
}
