/*
 * Holds one transaction row of a query reply and maps it to the same element names for both
 * XmlSerializer and DataContract JSON. Every value is kept as a string, amounts and times
 * included, so parsing them is left to callers. Each property only reads or writes its own private
 * field.
 */
namespace tordenia.UmsService.Boc
{
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// XmlRoot names the element only when this type is serialized at the top level; as an item
    /// inside another type, the containing member's attributes decide the element name.
    /// </summary>
    [XmlRoot("orderTrans"), DataContract]
    public class BocTradeQueryResponseBodyItem
    {
        /// <summary>
        /// These fields stay null when their element is absent, and no default or validation is
        /// applied.
        /// </summary>
        private string tranSeq;
        private string merchantNo;
        private string orderNo;
        private string custTranId;
        private string tranCode;
        private string tranTime;
        private string tranAmount;
        private string tranStatus;
        private string unionPaySeq;

        /// <summary>
        /// IsRequired is not set here, but its default is false, so as with the other members a
        /// reply without tranSeq still deserializes.
        /// </summary>
        [DataMember(Name="tranSeq"), XmlElement("tranSeq")]
        public string TranSeq
        {
            get
            {
                return this.tranSeq;
            }
            set
            {
                this.tranSeq = value;
            }
        }

        [DataMember(Name="merchantNo", IsRequired=false), XmlElement("merchantNo")]
        public string MerchantNo
        {
            get
            {
                return this.merchantNo;
            }
            set
            {
                this.merchantNo = value;
            }
        }

        [XmlElement("orderNo"), DataMember(Name="orderNo", IsRequired=false)]
        public string OrderNo
        {
            get
            {
                return this.orderNo;
            }
            set
            {
                this.orderNo = value;
            }
        }

        [DataMember(Name="custTranId", IsRequired=false), XmlElement("custTranId")]
        public string CustTranId
        {
            get
            {
                return this.custTranId;
            }
            set
            {
                this.custTranId = value;
            }
        }

        [DataMember(Name="tranCode", IsRequired=false), XmlElement("tranCode")]
        public string TranCode
        {
            get
            {
                return this.tranCode;
            }
            set
            {
                this.tranCode = value;
            }
        }

        [XmlElement("tranTime"), DataMember(Name="tranTime", IsRequired=false)]
        public string TranTime
        {
            get
            {
                return this.tranTime;
            }
            set
            {
                this.tranTime = value;
            }
        }

        [DataMember(Name="tranAmount", IsRequired=false), XmlElement("tranAmount")]
        public string TranAmount
        {
            get
            {
                return this.tranAmount;
            }
            set
            {
                this.tranAmount = value;
            }
        }

        [XmlElement("tranStatus"), DataMember(Name="tranStatus", IsRequired=false)]
        public string TranStatus
        {
            get
            {
                // The raw status text is passed through without mapping to any enum, so
                // comparisons against it must match the sender's exact codes.
                return this.tranStatus;
            }
            set
            {
                this.tranStatus = value;
            }
        }

        [XmlElement("unionPaySeq"), DataMember(Name="unionPaySeq", IsRequired=false)]
        public string UnionPaySeq
        {
            get
            {
                return this.unionPaySeq;
            }
            set
            {
                this.unionPaySeq = value;
            }
        }
    }
}
