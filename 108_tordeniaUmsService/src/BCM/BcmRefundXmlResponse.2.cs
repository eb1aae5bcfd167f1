/*
 * Binds a refund reply document to objects for XmlSerializer and DataContractSerializer. A
 * Document root carries a Head with the response type, code, message and time. It also carries a
 * Body with the refund's state, state code and message, the refund transaction number and a
 * RequireValues child. All leaf values are strings read as-is. The Head and Body types share
 * element names with the pay-query reply types in the same namespace but are separate classes, so
 * a change to one reply shape does not carry over to the other.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// As with the other reply roots, XmlRoot and the DataContract name are set separately, so the
    /// XML root must be Document whatever the contract name is.
    /// </summary>
    [DataContract(Name = "BcmRefundXmlResponse")]
    [XmlRoot("Document")]
    public class BcmRefundXmlResponse
    {
        private BcmRefundResponHead _Head;
        private BcmRefundResponBody _Body;

        [XmlElement("Head")]
        [DataMember(Name="Head")]
        public BcmRefundResponHead Head
        {
            get { return _Head; }
            set { _Head = value; }
        }
        [XmlElement("Body")]
        [DataMember(Name="Body")]
        public BcmRefundResponBody Body
        {
            get { return _Body; }
            set { _Body = value; }
        }

    }
    /// <summary>
    /// No Order is given on these members, so DataContractSerializer writes them in alphabetical
    /// order rather than in declaration order.
    /// </summary>
    [DataContract]
    [XmlRoot("Head")]
    public class BcmRefundResponHead
    {

        private string _RspType;
        private string _RspCode;
        private string _RspMsg;
        private string _RspTime;


        [XmlElement("RspType")]
        [DataMember(Name = "RspType")]
        public string RspType
        {
            get { return _RspType; }
            set { _RspType = value; }
        }
        [XmlElement("RspCode")]
        [DataMember(Name = "RspCode ")]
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
    public class BcmRefundResponBody
    {

        private string _TranState;
        private string _TranStateCode;
        private string _TranStateMsg;
        private string _RefundMerTranNo;
        private RefundRequireValuesData _refurequervalues;
        
        [DataMember(Name = "TranState")]
        [XmlElement("TranState")]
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
        [DataMember(Name = "RefundMerTranNo")]
        [XmlElement("RefundMerTranNo")]
        public string RefundMerTranNo
        {
            get { return _RefundMerTranNo; }
            set { _RefundMerTranNo = value; }
        }

        /// <summary>
        /// RequireValues maps to a type with no members. XmlSerializer creates an instance when the
        /// element is present and leaves the property null when it is absent, and any child
        /// elements inside it are not bound to anything.
        /// </summary>
        [DataMember(Name = "RequireValues")]
        [XmlElement("RequireValues")]
        public RefundRequireValuesData RequireValues
        {
            get { return _refurequervalues; }
            set { _refurequervalues = value; }
        }
    }
    [DataContract]
    [XmlRoot("RequireValues")]
    public class RefundRequireValuesData
    {

    }
}
