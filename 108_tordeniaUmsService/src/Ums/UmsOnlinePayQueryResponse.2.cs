/*
 * Holds the reply to an online-payment order query. Its nine members extend
 * UmsOnlinePayResponseBase. Each member has the same element name for XmlSerializer and the same
 * member name for the data contract, so an XML reply and a JSON reply fill the same object in the
 * same way. Every value stays a string, including the amount and the dates, and no parsing or
 * range check happens here. A caller who needs a number or a date must convert the text itself and
 * handle empty or null values.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 银联订单查询应答包
    /// </summary>
    [DataContract]
    public class UmsOnlinePayQueryResponse : UmsOnlinePayResponseBase
    {
        private string shoppingDate;
        /// <summary>
        /// The amount is kept as the exact text received, so its unit and format come from the
        /// sender.
        /// </summary>
        private string orderAmount;
        private string orderNo;

        private string termNo;
        private string systemSSN;
        /// <summary>
        /// RespCode is this query's own answer code, separate from whatever the base class carries.
        /// </summary>
        private string respCode;

        private string settDate;
        /// <summary>
        /// The two reserved fields are passed through as received, with no meaning assigned here.
        /// </summary>
        private string reserved01;
        private string reserved02;

        /// <summary>
        /// 订单交易系统日期
        /// </summary>
        [XmlElement("ShoppingDate")]
        [DataMember(Name = "ShoppingDate")]
        public string ShoppingDate { get => shoppingDate; set => shoppingDate = value; }
        /// <summary>
        /// 订单金额
        /// </summary>
        [XmlElement("OrderAmount")]
        [DataMember(Name = "OrderAmount")]
        public string OrderAmount { get => orderAmount; set => orderAmount = value; }
        /// <summary>
        /// 商户订单号
        /// </summary>
        [XmlElement("OrderNo")]
        [DataMember(Name = "OrderNo")]
        public string OrderNo { get => orderNo; set => orderNo = value; }
        /// <summary>
        /// 终端号
        /// </summary>
        [XmlElement("TermNo")]
        [DataMember(Name = "TermNo")]
        public string TermNo { get => termNo; set => termNo = value; }
        /// <summary>
        /// 系统流水号
        /// </summary>
        [XmlElement("SystemSSN")]
        [DataMember(Name = "SystemSSN")]
        public string SystemSSN { get => systemSSN; set => systemSSN = value; }
        /// <summary>
        /// 应答码
        /// </summary>
        [XmlElement("RespCode")]
        [DataMember(Name = "RespCode")]
        public string RespCode { get => respCode; set => respCode = value; }
        /// <summary>
        /// 清算日期
        /// </summary>
        [XmlElement("SettDate")]
        [DataMember(Name = "SettDate")]
        public string SettDate { get => settDate; set => settDate = value; }
        /// <summary>
        /// 备用字段一
        /// </summary>
        [XmlElement("Reserved01")]
        [DataMember(Name = "Reserved01")]
        public string Reserved01 { get => reserved01; set => reserved01 = value; }
        /// <summary>
        /// 备用字段二
        /// </summary>
        [XmlElement("Reserved02")]
        [DataMember(Name = "Reserved02")]
        public string Reserved02 { get => reserved02; set => reserved02 = value; }
    }
}
