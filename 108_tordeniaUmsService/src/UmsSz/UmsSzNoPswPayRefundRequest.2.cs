/*
 * Builds a refund request for a parking lot's no-password payment. It carries the park code and
 * name, the merchant date, the refund serial number and a version; ParkCode is tagged only for the
 * data-contract serializer. Both constructors set version "V1.0". The default constructor puts
 * TRANS_ID into TransId itself, while the other constructor passes TRANS_ID and the merchant code
 * to the base constructor.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 银联退款请求
    /// </summary>
    [Serializable, DataContract]
    public class UmsSzNoPswPayRefundRequest : UmsSzNoPswPayRequestBase
    {
        /// <summary>
        /// 交易代码（退款为40301）
        /// </summary>
        public const string TRANS_ID = "40301";
        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember(Name = "ParkCode")]
        public string ParkCode { get; set; }
        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "ParkName")]
        [XmlElement(ElementName = "ParkName")]
        public string ParkName { get; set; }
        /// <summary>
        /// Holds the merchant date as text produced by DateUtil.ToShortText in the parameterized
        /// constructor; with the default constructor it stays null.
        /// </summary>
        [DataMember(Name = "MerDate")]
        [XmlElement(ElementName = "MerDate")]
        public string MerDate { get; set; }
        /// <summary>
        /// 退款流水号
        /// </summary>
        [DataMember(Name = "OutTradeNo")]
        [XmlElement(ElementName = "OutTradeNo")]
        public string OutTradeNo { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        [DataMember(Name = "Version")]
        [XmlElement(ElementName = "Version")]
        public string Version { get; set; }

        /// <summary>
        /// The data-contract serializer skips this constructor when it deserializes, so TransId and
        /// Version are set only for objects created in code.
        /// </summary>
        public UmsSzNoPswPayRefundRequest() {
            TransId = TRANS_ID;
            Version = "V1.0";
        }

        /// <summary>
        /// Only merDate is converted to text; parkCode, parkName and outTradeNo are stored
        /// unchanged, and TransId is left to the base constructor.
        /// </summary>
        public UmsSzNoPswPayRefundRequest(string merCode,string parkCode,string parkName,DateTime merDate,string outTradeNo)
            : base(TRANS_ID, merCode) {
            ParkCode = parkCode;
            ParkName = parkName;
            MerDate = DateUtil.ToShortText(merDate);
            OutTradeNo = outTradeNo;
            Version = "V1.0";
        }
    }
}
