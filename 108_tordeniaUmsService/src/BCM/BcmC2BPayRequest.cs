/*
 * Builds the C2B payment request message as an XML "Document" root holding a Head and a Body. The
 * classes carry both XmlSerializer and DataContract attributes, so the same object can be written
 * either way. The parameterless constructor fills every fixed field in advance: transaction code,
 * version, merchant id, currency, location, required fields, a request timestamp and a validity
 * window. A caller then sets only the per-order values before serializing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// BCM C2B支付请求类
    /// </summary>
    [XmlRoot("Document")]
    [DataContract(Name = "BcmC2BPayRequest")]
    public class BcmC2BPayRequest
    {
        [XmlElement(ElementName = "Head")]
        [DataMember(Name = "Head")]
        public BcmC2BPayRequestPayHead Head { get; set; }

        [XmlElement(ElementName = "Body")]
        [DataMember(Name = "Body")]
        public BcmC2BPayRequestPayBody Body { get; set; }

        /// <summary>
        /// XmlSerializer runs this constructor when reading, so these defaults stay for any element
        /// missing from the XML. DataContractSerializer does not run constructors.
        /// </summary>
        public BcmC2BPayRequest()
        {
            // ReqTime and ValidPeriod both read DateTime.Now when the object is built. A request
            // built at 10:00:00 is valid until 10:05:00, so any delay between building and sending
            // shortens that window.
            BcmC2BPayRequestPayHead headRequest = new BcmC2BPayRequestPayHead()
            {
                ReqTime = DateUtil.ToLongText(DateTime.Now),
                TranCode = "MAPIPY5114",
                Version = "1.1.20181206",
                MerPtcId = BcmBankConfig.MerPtcId//特约商户编号必须在报文中
            };
            Head = headRequest;

            //Body
            BcmC2BPayRequestPayBody bodyRequest = new BcmC2BPayRequestPayBody()
            {
                Location = "ONLINE",
                Currency = "CNY",
                ValidPeriod = DateTime.Now.AddMinutes(5).ToString("yyyyMMddHHmmss"),
                RequireFields = new List<C2BRequireFieldsData>()
                {
                    new C2BRequireFieldsData(){ RequireField = new string[] { "PayMerTranNo", "ValidPeriod" } }
                }
            };
            Body = bodyRequest;
        }
    }

    /// <summary>
    /// BCM C2B支付请求类_请求报文头类
    /// </summary>
    [XmlRoot(ElementName = "Head")]
    [DataContract]
    public class BcmC2BPayRequestPayHead
    {
        [XmlElement(ElementName = "TranCode")]
        [DataMember(Name = "TranCode")]
        public string TranCode { get; set; }

        [XmlElement(ElementName = "MerPtcId")]
        [DataMember(Name = "MerPtcId")]
        public string MerPtcId { get; set; }

        [XmlElement(ElementName = "ReqTime")]
        [DataMember(Name = "ReqTime")]
        public string ReqTime { get; set; }

        [XmlElement(ElementName = "Version")]
        [DataMember(Name = "Version")]
        public string Version { get; set; }
    }
}
