/*
 * Base request type for the bank calls. It holds only the merchant number, written as merchantNo
 * under a Document root. Derived requests such as the refund request inherit this field and add
 * their own.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.Boc
{
    [DataContract]
    [XmlRoot("Document")]
    public class BocC2BRequest
    {
        #region 属性
        private string _MerchantNo;
        [XmlElement("merchantNo")]
        [DataMember(Name = "merchantNo")]
        public string MerchantNo
        {
            get
            {
                return _MerchantNo;
            }
            set { _MerchantNo = value; }
        }
        #endregion

        public BocC2BRequest() { }
    }
}
