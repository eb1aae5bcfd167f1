/*
 * Maps a B2C pay response whose XML root is Document, holding a Head with response type, code,
 * message and time and a Body with transaction state, state code, state message, merchant
 * transaction number and RequireValues. Each property carries both an XmlElement and a DataMember
 * name, so XmlSerializer and DataContractSerializer read the same element names.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.BCM
{
    [DataContract(Name = "BcmB2CPayResponse")]
    [XmlRoot(ElementName = "Document")]
    public class BcmB2CPayResponse
    {
        [DataMember(Name = "Head")]
        [XmlElement("Head")]
        public BcmB2CPayResponHead Head { get; set; }

        [DataMember(Name = "Body")]
        [XmlElement("Body")]
        public BcmB2CPayResponBody Body { get; set; }
    }

    /// <summary>
    /// XmlRoot here applies only when a head is serialized on its own; inside the response the Head
    /// XmlElement name governs. With no Order set, DataContractSerializer expects members in
    /// ordinal name order: RspCode, RspMsg, RspTime, then RspType.
    /// </summary>
    [DataContract]
    [XmlRoot(ElementName = "Head")]
    public class BcmB2CPayResponHead
    {
        [XmlElement("RspType")]
        [DataMember(Name = "RspType")]
        public string RspType { get; set; }
         [DataMember(Name = "RspCode")]
        [XmlElement("RspCode")]
        public string RspCode { get; set; } 

        [XmlElement("RspMsg")]
        [DataMember(Name = "RspMsg")]
        public string RspMsg { get; set; } 
         [DataMember(Name = "RspTime")]
        [XmlElement("RspTime")]
        public string RspTime { get; set; } 
    }

    [DataContract]
    [XmlRoot(ElementName = "Body")]
    public class BcmB2CPayResponBody
    {
        [DataMember(Name = "TranState")]
        [XmlElement("TranState")]
        public string TranState { get; set; } 
        [XmlElement("TranStateCode")]
        [DataMember(Name = "TranStateCode")]
        public string TranStateCode { get; set; }
         [DataMember(Name = "TranStateMsg")]
        [XmlElement("TranStateMsg")]
        public string TranStateMsg { get; set; } 
        [XmlElement("PayMerTranNo")]
        [DataMember(Name = "PayMerTranNo")]
        public string PayMerTranNo { get; set; }

         /// <summary>
         /// RequireValuesData declares no members, so anything nested inside RequireValues is
         /// dropped on reading and only an empty object remains when the element is present.
         /// </summary>
         [DataMember(Name = "RequireValues")]
        [XmlElement("RequireValues")]
        public RequireValuesData RequireValues { get; set; }
    }

    [DataContract]
    [XmlRoot(ElementName = "RequireValues")]
    public class RequireValuesData { }
}
