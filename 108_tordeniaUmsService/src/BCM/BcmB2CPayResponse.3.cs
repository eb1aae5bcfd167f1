/*
 * Maps a reply document to objects. The reply has a Document root with a Head (response type,
 * code, message and time) and a Body (transaction state, state code and message, merchant
 * transaction number and a RequireValues element). XmlSerializer reads the XmlRoot and XmlElement
 * names, and DataContractSerializer reads the DataMember names, so one class tree serves both. All
 * values stay strings and nothing here parses or checks them.
 */
using System.Xml.Serialization;
using tordenia.Util;
using System.Web;
using System.Xml;
using System.Runtime.Serialization;

namespace tordenia.UmsService.BCM
{
    [DataContract(Name="BcmB2CPayResponse")]
    [XmlRoot("Document")]
    public class BcmB2CPayResponse
    {
        private BcmB2CPayResponHead _Head;
        /// <summary>
        /// DataContractSerializer puts members without an Order in alphabetical order, so its
        /// layout has Body ahead of Head. This differs from the order the XML reply uses.
        /// </summary>
        [DataMember(Name = "Head")]
        [XmlElement("Head")]
        public BcmB2CPayResponHead Head
        {
            get { return _Head; }
            set { _Head = value; }
        }
        private BcmB2CPayResponBody _Body;
        [XmlElement("Body")]
        [DataMember(Name = "Body")]
        public BcmB2CPayResponBody Body
        {
            get { return _Body; }
            set { _Body = value; }
        }
    }
    /// <summary>
    /// XmlRoot on this class only matters when it is serialized on its own. Inside the response,
    /// the Head element name comes from the property's XmlElement.
    /// </summary>
    [DataContract]
    [XmlRoot("Head")]
    public class BcmB2CPayResponHead
    {
        private string _RspType;
        [XmlElement("RspType")]
        [DataMember(Name = "RspType")]
        public string RspType
        {
            get { return _RspType; }
            set { _RspType = value; }
        }
        private string _RspCode;
        [XmlElement("RspCode")]
        [DataMember(Name = "RspCode")]
        public string RspCode
        {
            get { return _RspCode; }
            set { _RspCode = value; }
        }
        private string _RspMsg;
        [XmlElement("RspMsg")]
        [DataMember(Name = "RspMsg")]
        public string RspMsg
        {
            get { return _RspMsg; }
            set { _RspMsg = value; }
        }
        private string _RspTime;
        [DataMember(Name = "RspTime")]
        [XmlElement("RspTime")]
        public string RspTime
        {
            get { return _RspTime; }
            set { _RspTime = value; }
        }
    }
    [DataContract]
    [XmlRoot("Body")]
    public class BcmB2CPayResponBody
    {
        /// <summary>
        /// TranState, TranStateCode and TranStateMsg are copied from the reply as they are. Code
        /// that reads the outcome must interpret these strings itself.
        /// </summary>
        private string _TranState;
        [XmlElement("TranState")]
        [DataMember(Name = "TranState")]
        public string TranState
        {
            get { return _TranState; }
            set { _TranState = value; }
        }
        private string _TranStateCode;
        [DataMember(Name = "TranStateCode")]
        [XmlElement("TranStateCode")]
        public string TranStateCode
        {
            get { return _TranStateCode; }
            set { _TranStateCode = value; }
        }
        private string _TranStateMsg;
        [DataMember(Name = "TranStateMsg")]
        [XmlElement("TranStateMsg")]
        public string TranStateMsg
        {
            get { return _TranStateMsg; }
            set { _TranStateMsg = value; }
        }
        private string _PayMerTranNo;
        [DataMember(Name = "PayMerTranNo")]
        [XmlElement("PayMerTranNo")]
        public string PayMerTranNo
        {
            get { return _PayMerTranNo; }
            set { _PayMerTranNo = value; }
        }
        /// <summary>
        /// Null when the reply has no RequireValues element. When the element is present, an empty
        /// RequireValuesData instance is created.
        /// </summary>
        private RequireValuesData _RequireValues;
        [XmlElement("RequireValues")]
        [DataMember(Name = "RequireValues")]
        public RequireValuesData RequireValues
        {
            get { return _RequireValues; }
            set { _RequireValues = value; }
        }
    }
    /// <summary>
    /// Has no members, so XmlSerializer skips any child content under RequireValues. The only
    /// information kept is whether the element was there.
    /// </summary>
    [DataContract]
    [XmlRoot("RequireValues")]
    public class RequireValuesData
    {
    }
}
