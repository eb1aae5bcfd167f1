/*
 * Builds the reply to a payment notification. XmlSerializer writes it as a Document root holding
 * Head and Body elements, and data contract serialization uses the same member names. The
 * constructor pre-fills a success Head stamped with the local time and leaves Body null. A caller
 * that needs a failure reply or a transaction number must change Head or assign a Body after
 * construction.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.BCM
{
    [DataContract(Name = "BcmPayNotifyResponse")]
    [XmlRoot("Document")]
    public class BcmPayNotifyResponse
    {
        /// <summary>
        /// Set by the constructor, so Head is never null right after creation.
        /// </summary>
        private BcmPayNotifyResponseHead head;

        
        /// <summary>
        /// Starts null. XmlSerializer leaves out a null element, so the reply has no Body unless
        /// one is assigned.
        /// </summary>
        private BcmPayNotifyResponseBody body;

        [XmlElement("Head")]
        [DataMember(Name = "Head")]
        public BcmPayNotifyResponseHead Head
        {
            get { return head; }
            set { head = value; }
        }

        [DataMember(Name = "Body")]
        [XmlElement("Body")]
        public BcmPayNotifyResponseBody Body
        {
            get { return body; }
            set { body = value; }
        }

        public BcmPayNotifyResponse()
        {
            // Success values are fixed here. RspTime is built from DateTime.Now as 14 digits: four
            // for the year, then two each for month, day, 24-hour hour, minute and second.
            BcmPayNotifyResponseHead tmpHead = new BcmPayNotifyResponseHead
            {
                RspType = "NORMAL",
                RspCode = "MAPIPY0000",
                RspMsg = "交易成功",
                RspTime = DateTime.Now.ToString("yyyyMMddHHmmss")
            };
            Head = tmpHead;
        }
    }

    /// <summary>
    /// XmlRoot only takes effect when this class is serialized on its own. Inside the Document, the
    /// XmlElement on the Head property names the element.
    /// </summary>
    [DataContract]
    [XmlRoot("Head")]
    public class BcmPayNotifyResponseHead
    {
        /// <summary>
        /// 返回结果类型
        /// </summary>  
        private string rspType;
        [DataMember(Name = "RspType")]
        [XmlElement("RspType")]
        public string RspType
        {
            get { return rspType; }
            set { rspType = value; }
        }

        /// <summary>
        /// 返回结果码
        /// </summary> 
        private string rspCode;
        [DataMember(Name = "RspCode")]
        [XmlElement("RspCode")]
        public string RspCode
        {
            get { return rspCode; }
            set { rspCode = value; }
        }

        /// <summary>
        /// 返回结果信息
        /// </summary> 
        private string rspMsg;
        [DataMember(Name = "RspMsg")]
        [XmlElement("RspMsg")]
        public string RspMsg
        {
            get { return rspMsg; }
            set { rspMsg = value; }
        }

        /// <summary>
        /// 应答时间
        /// </summary> 
        private string rspTime;
        [DataMember(Name = "RspTime")]
        [XmlElement("RspTime")]
        public string RspTime
        {
            get { return rspTime; }
            set { rspTime = value; }
        }
    }

    /// <summary>
    /// Carries only the merchant transaction number. As with the head, the element name inside
    /// Document comes from the Body property's XmlElement.
    /// </summary>
    [XmlRoot("Body")]
    [DataContract]
    public class BcmPayNotifyResponseBody
    {
        
        private string merTranNo;
        [DataMember(Name = "MerTranNo")]
        [XmlElement("MerTranNo")]
        public string MerTranNo
        {
            get { return merTranNo; }
            set { merTranNo = value; }
        }
    }
}
