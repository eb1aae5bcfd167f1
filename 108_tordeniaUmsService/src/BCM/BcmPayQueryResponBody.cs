/*
 * Maps the Body element of the bank's payment-query reply, which holds the transaction's
 * identifiers, state, timing and money fields. Each XmlElement name equals its DataMember name, so
 * XML and data-contract serialization use the same names.
 */
namespace tordenia.UmsService.BCM
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [XmlRoot("Body"), DataContract]
    public class BcmPayQueryResponBody
    {
        [XmlElement("MerTranNo"), DataMember(Name="MerTranNo")]
        public string MerTranNo { get; set; }

        [XmlElement("TranState"), DataMember(Name="TranState")]
        public string TranState { get; set; }

        /// <summary>
        /// The state comes in three forms: the text state, a code, and a message explaining the
        /// code.
        /// </summary>
        [DataMember(Name="TranStateCode"), XmlElement("TranStateCode")]
        public string TranStateCode { get; set; }

        [XmlElement("TranStateMsg"), DataMember(Name="TranStateMsg")]
        public string TranStateMsg { get; set; }

        [XmlElement("BatchNo"), DataMember(Name="BatchNo")]
        public string BatchNo { get; set; }

        [XmlElement("FinalTime"), DataMember(Name="FinalTime")]
        public string FinalTime { get; set; }

        /// <summary>
        /// Amount and FinalTime stay as the text sent, so any numeric or date parsing falls to the
        /// caller.
        /// </summary>
        [XmlElement("Amount"), DataMember(Name="Amount")]
        public string Amount { get; set; }

        [XmlElement("Currency"), DataMember(Name="Currency")]
        public string Currency { get; set; }

        [XmlElement("TranContent"), DataMember(Name="TranContent")]
        public string TranContent { get; set; }

        [DataMember(Name="MerMemo"), XmlElement("MerMemo")]
        public string MerMemo { get; set; }
    }
}
