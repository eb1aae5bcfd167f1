/*
 * Maps one orderTrans entry of a pay-query reply: order and bank sequence numbers, status, card
 * type, payment time, amount and a further sequence number, all optional strings.
 */
namespace tordenia.UmsService.Boc
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [DataContract]
    [XmlRoot("orderTrans")]
    public class BocPayQueryResponseBodyItem
    {
        [DataMember(Name="orderNo", IsRequired=false), XmlElement("orderNo")]
        public string OrderNo { get; set; }

        [XmlElement("orderSeq"), DataMember(Name="orderSeq", IsRequired=false)]
        public string OrderSeq { get; set; }

        /// <summary>
        /// BocPayQueryResponse compares this as text: "0", "4" and "6" count as undone, "2" and "3"
        /// as done.
        /// </summary>
        [XmlElement("orderStatus"), DataMember(Name="orderStatus", IsRequired=false)]
        public string OrderStatus { get; set; }

        /// <summary>
        /// The wire name is cardTyp while the property is CardType, so renaming the property does
        /// not change the XML or contract name.
        /// </summary>
        [XmlElement("cardTyp"), DataMember(Name="cardTyp", IsRequired=false)]
        public string CardType { get; set; }

        [XmlElement("payTime"), DataMember(Name="payTime", IsRequired=false)]
        public string PayTime { get; set; }

        [XmlElement("payAmount"), DataMember(Name="payAmount", IsRequired=false)]
        public string PayAmount { get; set; }

        [DataMember(Name="unionPaySeq", IsRequired=false), XmlElement("unionPaySeq")]
        public string UnionPaySeq { get; set; }
    }
}
