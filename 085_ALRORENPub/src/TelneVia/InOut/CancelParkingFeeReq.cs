/*
 * Request body for cancelling a parking fee payment. It has six public fields and one property,
 * each serialized under a camelCase name such as "commType" or "payNo". EmitDefaultValue is not
 * turned off, so members left null are still written.
 */
using System;
using System.Runtime.Serialization;
using log4net;
namespace ALROREN.Pub.TelneVia.InOut {
    [DataContract]
    public class CancelParkingFeeReq {
        /// <summary>
        /// Nothing is initialized here, so every member starts as null until it is assigned.
        /// </summary>
        public CancelParkingFeeReq() {

        }
        /// CommType 通讯命令类型
        [DataMember(Name = "commType")]
        public String CommType;
        /// CarNo 车牌号码
        [DataMember(Name = "carNo")]
        public String CarNo;
        /// CompanyNo 停车场编号
        [DataMember(Name = "companyNo")]
        public String CompanyNo;
        /// InputStr 查询条件
        [DataMember(Name = "inputStr")]
        public String InputStr;
        /// GlideNo 取消支付流水号
        [DataMember(Name = "glideNo")]
        public String GlideNo;
        /// SiteNo 岗亭号
        [DataMember(Name = "siteNo")]
        public String SiteNo;
        /// PayNo 付费流水号
        string _payNo;
        /// PayNo 付费流水号
        [DataMember(Name = "payNo")]
        public String PayNo {
            // PayNo is a property backed by _payNo, while the other members are public fields.
            // Both forms are serialized the same way through their DataMember names.
            get { return _payNo;}
            set { _payNo = value;}
        }
    }
}
