/*
 * Models a notice that a car has entered a car park, carrying the car park code and name, a serial
 * number, the plate number, the entry time and a version. Both constructors set Version to "V1.0".
 * The parameterless one also sets TransId to TRANS_ID itself, while the full one hands TRANS_ID
 * and the merchant code to the base class. All values are exposed as strings under the same XML
 * and data-contract names.
 */
using System;
using System.Xml.Serialization;
using System.Web;
using tordenia.Util;
using Newtonsoft.Json;
using log4net;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 无感支付入场信息通知申请
    /// </summary>
    [DataContract]
    public class UmsSzNoPswPayParkInRequest : UmsSzNoPswPayRequestBase
    {
        //交易代码
        public const string TRANS_ID = "40101";

        //停车场编码
        private string parkCode;

        //停车场名称
        private string parkName;

        //停车场流水号
        private string refNo;

        //车牌号
        private string carNo;

        //入场时间
        private string inTime;

        //版本号
        private string version;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UmsSzNoPswPayParkInRequest()
        {
            // DataContractSerializer creates objects without running constructors, so a
            // deserialized instance gets TransId and Version only from the payload. XmlSerializer
            // does call this constructor, so missing elements keep these defaults.
            this.TransId = TRANS_ID;
            this.Version = "V1.0";
        }

        /// <summary>
        /// 构造函数2
        /// </summary>
        /// <param name="merCode">商户号</param>
        /// <param name="parkCode">停车场编码</param>
        /// <param name="parkName">停车场名称</param>
        /// <param name="refNo">停车场流水号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="inTime">入场时间</param>
        public UmsSzNoPswPayParkInRequest(string merCode, string parkCode, string parkName, string refNo, string carNo, DateTime inTime)
            : base(TRANS_ID, merCode)
        {
            // The car park values and plate number are copied as given. No field is checked for
            // null or empty.
            this.ParkCode = parkCode;
            this.ParkName = parkName;
            this.RefNo = refNo;
            this.CarNo = carNo;
            // The entry time is stored as text formatted by DateUtil.Format, not as a DateTime.
            this.InTime = DateUtil.Format(inTime);
            this.Version = "V1.0";
        }

        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "ParkCode")]
        [XmlElement("ParkCode")]
        public string ParkCode
        {
            get { return this.parkCode; }
            set { this.parkCode = value; }
        }

        /// <summary>
        /// 停车场名字
        /// </summary>
        [DataMember(Name = "ParkName")]
        [XmlElement("ParkName")]
        public string ParkName
        {
            get { return this.parkName; }
            set { this.parkName = value; }
        }

        /// <summary>
        /// 停车场流水号
        /// </summary>
        [DataMember(Name = "RefNo")]
        [XmlElement("RefNo")]
        public string RefNo
        {
            get { return this.refNo; }
            set { this.refNo = value; }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "CarNo")]
        [XmlElement("CarNo")]
        public string CarNo
        {
            get { return this.carNo; }
            set { this.carNo = value; }
        }

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "InTime")]
        [XmlElement("InTime")]
        public string InTime
        {
            get { return this.inTime; }
            set { this.inTime = value; }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        [DataMember(Name = "Version")]
        [XmlElement("Version")]
        public string Version
        {
            // A plain string with no check. Code that changes it after construction replaces the
            // "V1.0" the constructors set.
            get { return this.version; }
            set { this.version = value; }
        }
    }
}
