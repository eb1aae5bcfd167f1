/*
 * Refund request for a parking order, created either with defaults only or with merchant, park and
 * order details. Both constructors set Version to V1.0. Only the parameterized constructor passes
 * TRANS_ID and merCode to the base and formats merDate with DateUtil.ToShortText.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 停车场订单退款请求包
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsSzNoPswPayRefundRequest : UmsSzNoPswPayRequestBase
    {
        /// <summary>
        /// 交易代码
        /// </summary>
        public const string TRANS_ID = "40301";

        /// <summary>
        /// 无感支付平台分配停车场编码
        /// </summary>
		[DataMember(Name = "ParkCode")]
		public string ParkCode { get; set; }   

        /// <summary>
        /// 停车场名称
        /// </summary>
        [XmlElement("ParkName")]
		[DataMember(Name = "ParkName")]
		public string ParkName { get; set; }        
        
        /// <summary>
        /// 商户日期
        /// </summary>
        [XmlElement("MerDate")]
		[DataMember(Name = "MerDate")]
		public string MerDate { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        [XmlElement("OutTradeNo")]
		[DataMember(Name = "OutTradeNo")]
		public string OutTradeNo { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        [XmlElement("Version")]
		[DataMember(Name = "Version")]
		public string Version { get; set; }

        /// <summary>
        /// TransId is assigned here because the implicit base call passes no transaction code.
        /// DataContractSerializer skips constructors, so these defaults apply only to instances
        /// created with new.
        /// </summary>
        public UmsSzNoPswPayRefundRequest()
        {
            TransId = TRANS_ID;
            Version = "V1.0";
        }

        public UmsSzNoPswPayRefundRequest(string merCode, string parkCode, string parkName, DateTime merDate, string outTradeNo)
            : base(TRANS_ID, merCode)
        {
            this.ParkCode = parkCode;
            this.ParkName = parkName;
            // The DateTime becomes text here, so MerDate holds whatever format
            // DateUtil.ToShortText produces.
            this.MerDate = DateUtil.ToShortText(merDate);
            this.OutTradeNo = outTradeNo;
            this.Version = "V1.0";
        }
    }
}
