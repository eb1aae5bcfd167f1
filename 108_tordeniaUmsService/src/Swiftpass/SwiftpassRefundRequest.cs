/*
 * Refund request for Swiftpass, written as an XML Document element or through DataContract. Both
 * forms use the same wire name for each member, such as out_trade_no for OrderNo.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml.Schema;

namespace tordenia.UmsService.Swiftpass
{
    [DataContract]
    [XmlRoot("Document")]
    public class SwiftpassRefundRequest:SwiftpassC2BRequest
    {
        [DataMember(Name = "service")] [XmlElement("service")] public string Service { get; set; }
        [XmlElement("version")] [DataMember(Name = "version")] public string Version { get; set; }
        [DataMember(Name = "sign_type")] [XmlElement("sign_type")] public string SignType { get; set; }
        [DataMember(Name = "out_refund_no")] [XmlElement("out_refund_no")] public string RefundSeq { get; set; }
        [DataMember(Name = "total_fee")] [XmlElement("total_fee")] public int TotalFee { get; set; }
        [XmlElement("refund_fee")] [DataMember(Name = "refund_fee")] public int RefundAmount { get; set; }
        [XmlElement("out_trade_no")] [DataMember(Name = "out_trade_no")] public string OrderNo { get; set; }
        [XmlElement("op_user_id")] [DataMember(Name = "op_user_id")] public string OpUserID { get; set; }
        [XmlElement("nonce_str")] [DataMember(Name = "nonce_str")] public string NonceStr { get; set; }
        [XmlElement("sign")] [DataMember(Name = "sign")] public string SignData { get; set; }
        /// <summary>
        /// Sets the fixed service name, version and sign type, plus a fresh nonce from
        /// Utils.random, so each instance carries its own nonce. Values set in an object
        /// initializer are applied after this constructor runs, so they override these defaults.
        /// </summary>
        public SwiftpassRefundRequest()
        {
            Service = "unified.trade.refund";
            Version = "1.0";
            SignType = "RSA_1_1";
            NonceStr = tordenia.Util.Utils.random();
        }
    }
}
