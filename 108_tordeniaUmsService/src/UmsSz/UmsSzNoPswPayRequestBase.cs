/*
 * Shared base contract for the Shenzhen no-password payment requests. It carries trade code,
 * merchant code, remark and signature, and its KnownType list names the derived request types for
 * serializers. Derived classes put their trade code in TransId, either through the (transId,
 * merCode) constructor or by setting it in their own empty constructor. The pre-entry query
 * request here adds car number, a source code with default "01" and version "V1.0".
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 支付请求信息
    /// </summary>
    [DataContract]
    [Serializable]
    [KnownType(typeof(UmsSzNoPswPayRequest))]
    [KnownType(typeof(UmsSzNoPswPayPreQueryRequest))]
    [KnownType(typeof(UmsSzNoPswPayCarQueryRequest))]
    [KnownType(typeof(UmsSzNoPswPayParkInRequest))]
    [KnownType(typeof(UmsSzNoPswPayParkOutRequest))]
    [KnownType(typeof(UmsSzNoPswPayRefundRequest))]
    public class UmsSzNoPswPayRequestBase
    {
        ///<summary>
        /// 交易码
        ///</summary>
        private string transId;
        ///<summary>
        /// 商家代码
        ///</summary>
        private string merCode;
        ///<summary>
        /// 备注
        ///</summary>
        private string remark;
        ///<summary>
        /// 签名数据
        ///</summary>                                                       
        private string sign;
        /// <summary>
        /// 交易码
        /// </summary>
        [DataMember(Name = "TransId")]
        public string TransId
        {
            // TransId tells the gateway which operation the request body is, for example "40001"
            // or "40401". The empty constructor leaves it null.
            get { return transId; }
            set { transId = value; }
        }

        /// <summary>
        /// 商家代码
        /// </summary>
        [DataMember(Name = "MerCode")]
        public string MerCode
        {
            get { return merCode; }
            set { merCode = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "Remark")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// 签名数据
        /// </summary>
        [DataMember(Name = "Sign")]
        public string Sign
        {
            // Sign is part of the serialized contract itself. Whatever computes it must not
            // include this field, or must clear it, before it signs.
            get { return sign; }
            set { sign = value; }
        }

        ///<summary>
        /// 初始化
        ///</summary>
        public UmsSzNoPswPayRequestBase()
        {
        }

        ///<summary>
        /// 初始化
        ///</summary>
        public UmsSzNoPswPayRequestBase(string transId, string merCode)
            : this()
        {
            // These are the only fields this constructor sets; Remark and Sign stay null.
            TransId = transId;
            MerCode = merCode;
        }
    }

    /// <summary>
    /// 入场前的查询请求信息
    /// </summary>
    [DataContract]
    public class UmsSzNoPswPayPreQueryRequest : UmsSzNoPswPayRequestBase
    {
        /// <summary>
        ///  交易码
        /// </summary>
        public const string TRANS_ID = "40401";

        /// <summary>
        /// 车牌
        /// </summary>
        private string carNo;
        /// <summary>
        /// 来源码
        /// </summary>
        private string carBusi;
        /// <summary>
        /// 版本
        /// </summary>
        private string version;

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "CarNo")]
        public string CarNo
        {
            // CarNo has no XmlElement, so XmlSerializer uses the property name, which matches the
            // DataMember name.
            get { return carNo; }
            set { carNo = value; }
        }

        /// <summary>
        /// 来源码
        /// </summary>
        [XmlElement("CarBusi")]
        [DataMember(Name = "CarBusi")]
        public string CarBusi
        {
            get { return carBusi; }
            set { carBusi = value; }
        }

        /// <summary>
        /// 版本
        /// </summary>
        [XmlElement("Version")]
        [DataMember(Name = "Version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        ///<summary>
        /// 初始化
        ///</summary>
        public UmsSzNoPswPayPreQueryRequest()
        {
            // The empty path sets the trade code itself, because it does not go through the base
            // (transId, merCode) constructor.
            this.TransId = TRANS_ID;
            this.CarBusi = "01";
            this.Version = "V1.0";
        }

        ///<summary>
        /// 初始化
        ///</summary>
        public UmsSzNoPswPayPreQueryRequest(string merCode, string carNo)
            : base(TRANS_ID, merCode)
        {
            // The parameterized path gets TransId and MerCode from the base, then applies the same
            // CarBusi and Version defaults as the empty constructor.
            CarNo = carNo;
            CarBusi = "01";
            Version = "V1.0";
        }
    }
}
