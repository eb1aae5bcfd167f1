/*
 * Models the Head and Body parts of a C2B pay response. Each property is mapped by XmlElement for
 * XmlSerializer and by DataMember for DataContractSerializer under the same element name. Head
 * holds the response type, code, message and time, and Body holds the QR code content and the
 * system order number. Every value is a plain string with no parsing or checks.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// XmlRoot names the element only when this class is the root of what is serialized. As a
    /// member of another type, the containing property's attribute decides the name.
    /// </summary>
    [XmlRoot("Head")]
    [DataContract]
    public class BcmC2BPayResponHead
    {

        /// <summary>
        /// The backing fields stay null when the matching element is absent from the response.
        /// </summary>
        private string _RspType;
        private string _RspCode;
        private string _RspMsg;
        private string _RspTime;
        /// <summary>
        /// 响应类型
        /// </summary>
        [XmlElement("RspType")]
        [DataMember(Name = "RspType")]
        public string RspType
        {
            get { return _RspType; }
            set { _RspType = value; }
        }


        /// <summary>
        /// 响应码
        /// </summary>
        [XmlElement("RspCode")]
        [DataMember(Name = "RspCode")]
        public string RspCode
        {
            get { return _RspCode; }
            set { _RspCode = value; }
        }

        /// <summary>
        /// 响应消息
        /// </summary>
        [XmlElement("RspMsg")]
        [DataMember(Name = "RspMsg")]
        public string RspMsg
        {
            get { return _RspMsg; }
            set { _RspMsg = value; }
        }

        /// <summary>
        /// 响应时间
        /// </summary>
        [XmlElement("RspTime")]
        [DataMember(Name = "RspTime")]
        public string RspTime
        {
            get { return _RspTime; }
            set { _RspTime = value; }
        }

    }

    [XmlRoot("Body")]
    [DataContract]
    public class BcmC2BPayResponBody
    {
        private string _DisplayCodeText;
        private string _PayMerTranNo;
        /// <summary>
        /// 二维码内容
        /// </summary>
        [XmlElement("DisplayCodeText")]
        [DataMember(Name = "DisplayCodeText")]
        public string DisplayCodeText {
            get { return _DisplayCodeText; }
            set { _DisplayCodeText = value; }

        }
        /// <summary>
        /// 系统订单号
        /// </summary>
        [XmlElement("PayMerTranNo")]
        [DataMember(Name = "PayMerTranNo")]
        public string PayMerTranNo {
            get { return _PayMerTranNo; }
            set { _PayMerTranNo = value; }


        }
    }
}
