/*
 * Defines data-contract request types for the no-password pay service: a base type carrying the
 * plate number, a caller reserve field and the signature, and a query type that adds a merchant
 * code and a platform order number. Properties serialize under short wire names (usr_num, buss_cd,
 * bill_no) rather than their C# names, so renaming a property leaves the wire format alone but
 * changing a DataMember Name alters it.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// The KnownType list lets a DataContractSerializer accept the listed subclasses where the
    /// declared type is this base.
    /// </summary>
    [Serializable]
    [KnownType(typeof(UmsNoPswPayPreQueryRequest))]
    [KnownType(typeof(UmsNoPswPayCarQueryRequest))]

    [KnownType(typeof(UmsNoPswPayRequest))]
    [KnownType(typeof(UmsNoPswPayRefundRequest))]
    [KnownType(typeof(UmsNoPswPayParkInRequest))]
    [KnownType(typeof(UmsNoPswPayParkOutRequest))]
    [DataContract]
    public class UmsNoPswPayRequestBase
    {
        private String _carNo;
        private String _reserve;
        private String _sign;

        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "usr_num")]
        public String CarNo
        {
            get { return _carNo; }
            set { _carNo = value; }
        }

        /// <summary>
        /// 请求方预留字段
        /// </summary>
        [DataMember(Name = "reserve")]
        public String Reserve
        {
            get { return _reserve; }
            set { _reserve = value; }
        }


        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "sign")]
        public String Sign
        {
            get { return _sign; }
            set { _sign = value; }
        }

        public UmsNoPswPayRequestBase()
        {
        }

        /// <summary>
        /// Only CarNo is set here; Reserve and Sign stay null until assigned.
        /// </summary>
        public UmsNoPswPayRequestBase(string carNo)
        {
            this.CarNo = carNo;
        }
    }

    [DataContract]
    public class UmsNoPswPayQueryRequest : UmsNoPswPayRequestBase
    {
        private String _merCode;
        private String _outTradeNo;

        /// <summary>
        /// 商家编码
        /// </summary>
        [DataMember(Name = "buss_cd")]
        public String MerCode
        {
            get { return _merCode; }
            set { _merCode = value; }
        }

        /// <summary>
        /// 平台侧订单号
        /// </summary>
        [DataMember(Name = "bill_no")]
        public String OutTradeNo
        {
            get { return _outTradeNo; }
            set { _outTradeNo = value; }
        }

        public UmsNoPswPayQueryRequest()
        {
        }

        /// <summary>
        /// The plate number goes through the base constructor; parameter order is merchant code,
        /// plate, then order number.
        /// </summary>
        public UmsNoPswPayQueryRequest(string merCode, string carNo, string outTradeNo)
            : base(carNo)
        {
            this.MerCode = merCode;
            this.OutTradeNo = outTradeNo;
        }
    }
}
