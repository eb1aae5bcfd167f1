/*
 * Maps a pay-query reply document to objects for both XmlSerializer and DataContractSerializer. A
 * root element named Document holds a Head with the response type, code, message and time, and a
 * Body with the transaction's state, batch, time, amount, currency, content and memo. Every leaf
 * value is kept as a string, so nothing is parsed or validated when the XML is read, and callers
 * do any conversion. The two attribute sets are independent, so a renamed element has to be
 * changed in both the XmlElement and the DataMember to keep both serializers in step.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using tordenia.UmsService.Boc;
namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// XmlRoot names the outer element Document, while the DataContract name is
    /// BcmPayQueryResponse. Renaming one does not change the other, and XmlSerializer accepts
    /// incoming XML only when its root is Document.
    /// </summary>
    [DataContract(Name = "BcmPayQueryResponse")]
    [XmlRoot("Document")]
    public class BcmPayQueryResponse
    {
        private BcmPayQueryResponHead _Head;
        private BcmPayQueryResponBody _Body;
        [XmlElement("Head")]
        [DataMember(Name = "Head")]
        public BcmPayQueryResponHead Head
        {
            get { return _Head; }
            set { _Head = value; }
        }
        /// <summary>
        /// Head and Body are read independently. Either stays null after reading if its element is
        /// absent, so code that uses them has to check before dereferencing.
        /// </summary>
        [DataMember(Name = "Body")]
        [XmlElement("Body")]
        public BcmPayQueryResponBody Body
        {
            get { return _Body; }
            set { _Body = value; }
        }
    }
    /// <summary>
    /// XmlRoot here applies only when this type is serialized on its own. Inside the document, the
    /// XmlElement on the parent property sets the element name.
    /// </summary>
    [XmlRoot("Head")]
    [DataContract]
    public class BcmPayQueryResponHead
    {
        private string _RspType;
        private string _RspCode;
        private string _RspMsg;
        private string _RspTime;

        [DataMember(Name = "RspType")]
        [XmlElement("RspType")]
        public string RspType
        {
            get { return _RspType; }
            set { _RspType = value; }
        }
        [DataMember(Name = "RspCode")]
        [XmlElement("RspCode")]
        public string RspCode
        {
            get { return _RspCode; }
            set { _RspCode = value; }
        }
        
        [XmlElement("RspMsg")]
        [DataMember(Name = "RspMsg")]
        public string RspMsg
        {
            get { return _RspMsg; }
            set { _RspMsg = value; }
        }
        [XmlElement("RspTime")]
        [DataMember(Name = "RspTime")]
        public string RspTime
        {
            get { return _RspTime; }
            set { _RspTime = value; }
        }
    }
    [DataContract]
    [XmlRoot("Body")]
    public class BcmPayQueryResponBody
    {
        private string _MerTranNo;
        private string _TranState;
        private string _TranStateCode;
        private string _TranStateMsg;
        private string _BatchNo;
        private string _FinalTime;
        private string _Amount;
        private string _Currency;
        private string _TranContent;
        private string _MerMemo;

        [XmlElement("MerTranNo")]
        [DataMember(Name = "MerTranNo")]
        public string MerTranNo
        {
            get { return _MerTranNo; }
            set { _MerTranNo = value; }
        }
        [XmlElement("TranState")]
        [DataMember(Name = "TranState")]
        public string TranState
        {
            get { return _TranState; }
            set { _TranState = value; }
        }
        [DataMember(Name = "TranStateCode")]
        [XmlElement("TranStateCode")]
        public string TranStateCode
        {
            get { return _TranStateCode; }
            set { _TranStateCode = value; }
        }
        [DataMember(Name = "TranStateMsg")]
        [XmlElement("TranStateMsg")]
        public string TranStateMsg
        {
            get { return _TranStateMsg; }
            set { _TranStateMsg = value; }
        }
        [XmlElement("BatchNo")]
        [DataMember(Name = "BatchNo")]
        public string BatchNo
        {
            get { return _BatchNo; }
            set { _BatchNo = value; }
        }
        [XmlElement("FinalTime")]
        [DataMember(Name = "FinalTime")]
        public string FinalTime
        {
            get { return _FinalTime; }
            set { _FinalTime = value; }
        }
        /// <summary>
        /// Amount is kept as text, so its decimal format and scale pass through exactly as
        /// received, with no rounding or parsing.
        /// </summary>
        [XmlElement("Amount")]
        [DataMember(Name = "Amount")]
        public string Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        [XmlElement("Currency")]
        [DataMember(Name = "Currency")]
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }
        [DataMember(Name = "TranContent")]
        [XmlElement("TranContent")]
        public string TranContent
        {
            get { return _TranContent; }
            set { _TranContent = value; }
        }
        [XmlElement("MerMemo")]
        [DataMember(Name = "MerMemo")]
        public string MerMemo
        {
            get { return _MerMemo; }
            set { _MerMemo = value; }
        }


    }
}
