/*
 * Exit-time no-password payment request for the UmsSz channel, extending the entry request with
 * entry and exit time fields. Both constructors stamp TRANS_ID and version V1.0 after the base
 * constructor has run, so these values replace whatever the base set. The full constructor passes
 * outTime to the base and also formats it with DateUtil.Format into ExitTime.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using tordenia.Util;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 出场免密缴费请求
    /// </summary>
    [DataContract]
    public class UmsSzNoPswPayParkOutRequest : UmsSzNoPswPayParkInRequest
    {
        /// <summary>
        /// 交易接口号
        /// </summary>
        public const string TRANS_ID = "40201";

        /// <summary>
        /// 入场时间，格式为“yyyyMMdd HH:mm:ss”
        /// </summary>
        private string inTime;

        /// <summary>
        /// 出场时间，格式为“yyyyMMdd HH:mm:ss”
        /// </summary>
        private string outTime;

        /// <summary>
        /// 入场时间，格式为“yyyyMMdd HH:mm:ss”
        /// </summary>
        [XmlElement("InTime")]
        [DataMember(Name = "InTime")]
        private string InTime
        {
            get { return this.inTime; }
            set { this.inTime = value; }
        }

        /// <summary>
        /// 出场时间，格式为“yyyyMMdd HH:mm:ss”
        /// </summary>
        [XmlElement("ExitTime")]
        [DataMember(Name = "ExitTime")]
        public string OutTime
        {
            get { return this.outTime; }
            set { this.outTime = value; }
        }

        public UmsSzNoPswPayParkOutRequest()
        {
            this.TransId = TRANS_ID;
            this.Version = "V1.0";
        }

        public UmsSzNoPswPayParkOutRequest(string merCode, string parkCode, string parkName, string refNo, string carNo
            , DateTime outTime)
            : base(merCode, parkCode, parkName, refNo, carNo, outTime) 
        {
            this.TransId = TRANS_ID;
            // ExitTime is serialized from this formatted string; the DateTime value itself is not
            // kept on this object.
            this.OutTime = DateUtil.Format(outTime);
            this.Version = "V1.0";
        }
    }
}
