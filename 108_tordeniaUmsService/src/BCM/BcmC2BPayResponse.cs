/*
 * Defines the Head and Body of a BCM refund reply for both XmlSerializer and
 * DataContractSerializer: every property carries an XmlElement and a DataMember with the same
 * element name, so either serializer maps <RspCode> to RspCode and so on. Head holds the reply
 * type, code, message and time; Body holds the transaction state, its code and message, the refund
 * merchant number and a RequireValues block. All values are strings taken as they come, with no
 * parsing.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// The XmlRoot name applies only when Head is serialized on its own; when nested, the element
    /// attribute on the parent's property decides the name.
    /// </summary>
    [DataContractAttribute]
    [XmlRootAttribute("Head")] 
    public class BcmRefundResponHead
    {
        /// <summary>
        /// With DataContractSerializer and no Order set, members are read in alphabetical order
        /// (RspCode, RspMsg, RspTime, RspType), so elements arriving in another order may be left
        /// null; XmlSerializer does not need that order.
        /// </summary>
        private string _rspType;
        private string _rspCode;
        private string _rspMsg;
        private string _rspTime;

        /// <summary>
        /// 应答交易类型
        /// </summary>
        [XmlElementAttribute("RspType")]
        [DataMemberAttribute(Name = "RspType")]
        public string RspType
        {
            get { return this._rspType; }
            set { this._rspType = value; }
        }
        [XmlElementAttribute("RspCode")]
        [DataMemberAttribute(Name = "RspCode")]
        public string RspCode
        {
            get { return this._rspCode; }
            set { this._rspCode = value; }
        }
        [XmlElementAttribute("RspMsg")]
        [DataMemberAttribute(Name = "RspMsg")]
        public string RspMsg
        {
            get { return this._rspMsg; }
            set { this._rspMsg = value; }
        }
        [XmlElementAttribute("RspTime")]
        [DataMemberAttribute(Name = "RspTime")]
        public string RspTime
        {
            get { return this._rspTime; }
            set { this._rspTime = value; }
        }

    }

    [DataContractAttribute]
    [XmlRootAttribute("Body")]  
    public class BcmRefundResponBody 
    {
        private string _tranState;
        private string _tranStateCode;
        private string _tranStateMsg;
        private string _refundMerTranNo;
        private RefundRequireValuesData _requireValues;

        /// <summary>
        /// 交易状态
        /// </summary>
        [XmlElementAttribute("TranState")]
        [DataMemberAttribute(Name = "TranState")]
        public string TranState
        {
            get { return this._tranState; }
            set { this._tranState = value; }
        }
        [DataMemberAttribute(Name = "TranStateCode")]
        [XmlElementAttribute("TranStateCode")]
        public string TranStateCode
        {
            get { return this._tranStateCode; }
            set { this._tranStateCode = value; }
        }
        [DataMemberAttribute(Name = "TranStateMsg")]
        [XmlElementAttribute("TranStateMsg")]
        public string TranStateMsg
        {
            get { return this._tranStateMsg; }
            set { this._tranStateMsg = value; }
        }
        [DataMemberAttribute(Name = "RefundMerTranNo")]
        [XmlElementAttribute("RefundMerTranNo")]
        public string RefundMerTranNo
        {
            get { return this._refundMerTranNo; }
            set { this._refundMerTranNo = value; }
        }
        /// <summary>
        /// 响应附加域数据
        /// </summary>
        [DataMemberAttribute(Name = "RequireValues")]
        [XmlElementAttribute("RequireValues")]
        public RefundRequireValuesData RequireValues
        {
            get { return this._requireValues; }
            set { this._requireValues = value; }
        }

    }

    #region 响应附加域数据
    /// <summary>
    /// Has no members, so a RequireValues element reads into an empty object and any child values
    /// are dropped; a property with a matching element name is needed to keep one.
    /// </summary>
    [XmlRootAttribute("RequireValues")]
    [DataContractAttribute] 
    public class RefundRequireValuesData
    {

    }
    #endregion
}
