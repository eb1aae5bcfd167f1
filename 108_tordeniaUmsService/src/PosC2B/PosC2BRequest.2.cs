/*
 * Request message for the scan-code payment interface, made of twelve strings. Each is serialized
 * under a camel-case name and omitted from the output while null, because EmitDefaultValue is
 * false. The default constructor leaves every field null for the caller to fill. The
 * eight-argument constructor fills the routing and order fields and converts its two DateTime
 * arguments to text through DateUtil. MsgId, SrcReserve, SignType and Sign are not set by either
 * constructor, so they must be assigned afterwards.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// 银商聚合扫码支付请求信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class PosC2BRequest
    {
        #region 变量定义

        /// <summary>
        /// 统一报文标识
        /// </summary>
        private string _MsgId = null;

        /// <summary>
        /// 报文来源
        /// </summary>
        private string _MsgSrc = null;

        /// <summary>
        /// 报文类型
        /// </summary>
        private string _MsgType = null;

        /// <summary>
        /// 请求信誉签名是日期时间
        /// </summary>
        private string _RequestTimestamp = null;

        /// <summary>
        /// 报文来源保留域
        /// </summary>
        private string _SrcReserve = null;

        /// <summary>
        /// 商户号
        /// </summary>
        private string _Mid = null;

        /// <summary>
        /// 终端号
        /// </summary>
        private string _Tid = null;

        /// <summary>
        /// 受理方验证机构代码
        /// </summary>
        private string _InstMid = null;

        /// <summary>
        /// 商户订件号
        /// </summary>
        private string _BillNo = null;

        /// <summary>
        /// 订单日期
        /// </summary>
        private string _BillDate = null;

        /// <summary>
        /// 签名方式
        /// </summary>
        private string _SignType = null;

        /// <summary>
        /// 签名
        /// </summary>
        private string _Sign = null;

        #endregion

        #region 属性

        /// <summary>
        /// 统一报文标识
        /// </summary>
        [DataMember(Name="msgId", EmitDefaultValue = false)]
        public string MsgId
        {
            // Not set by either constructor, so it stays null and is left out of the serialized
            // message until assigned.
            get { return _MsgId; }
            set { _MsgId = value; }
        }

        /// <summary>
        /// 报文来源
        /// </summary>
        [DataMember(Name="msgSrc", EmitDefaultValue = false)]
        public string MsgSrc
        {
            // The query subclass passes null here when it is given no source, which drops msgSrc
            // from the output rather than sending an empty value.
            get { return _MsgSrc; }
            set { _MsgSrc = value; }
        }

        /// <summary>
        /// 报文类型
        /// </summary>
        [DataMember(Name = "msgType", EmitDefaultValue = false)]
        public string MsgType
        {
            get { return _MsgType; }
            set { _MsgType = value; }
        }

        /// <summary>
        ///  请求时间戳
        /// </summary>
        [DataMember(Name = "requestTimestamp", EmitDefaultValue = false)]
        public string RequestTimestamp
        {
            // Held as already formatted text, and assigning it directly bypasses the
            // DateUtil.Format step the constructor applies.
            get { return _RequestTimestamp; }
            set { _RequestTimestamp = value; }
        }

        /// <summary>
        /// 报文来源保留域
        /// </summary>
        [DataMember(Name = "srcReserve", EmitDefaultValue = false)]
        public string SrcReserve
        {
            // Not set by either constructor; it is serialized only once a non-null value is
            // assigned.
            get { return _SrcReserve; }
            set { _SrcReserve = value; }
        }

        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "mid", EmitDefaultValue = false)]
        public string Mid
        {
            get { return _Mid; }
            set { _Mid = value; }
        }

        /// <summary>
        /// 终端号
        /// </summary>
        [DataMember(Name = "tid", EmitDefaultValue = false)]
        public string Tid
        {
            get { return _Tid; }
            set { _Tid = value; }
        }

        /// <summary>
        /// 受理方验证机构代码
        /// </summary>
        [DataMember(Name = "instMid", EmitDefaultValue = false)]
        public string InstMid
        {
            get { return _InstMid; }
            set { _InstMid = value; }
        }

        /// <summary>
        /// 商户订件号
        /// </summary>
        [DataMember(Name = "billNo", EmitDefaultValue = false)]
        public string BillNo
        {
            get { return _BillNo; }
            set { _BillNo = value; }
        }

        /// <summary>
        /// 订单日期
        /// </summary>
        [DataMember(Name = "billDate", EmitDefaultValue = false)]
        public string BillDate
        {
            // The constructor formats this with DateUtil.FormatDate, a different helper from the
            // one used for RequestTimestamp, so the two need not share a layout.
            get { return _BillDate; }
            set { _BillDate = value; }
        }

        /// <summary>
        /// 签名方法
        /// </summary>
        [DataMember(Name = "signType", EmitDefaultValue = false)]
        public string SignType
        {
            get { return _SignType; }
            set { _SignType = value; }
        }

        /// <summary>
        /// 签名值(base64)
        /// </summary>
        [DataMember(Name = "sign", EmitDefaultValue = false)]
        public string Sign
        {
            // Held as plain text; nothing in this class computes or checks it.
            get { return _Sign; }
            set { _Sign = value; }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PosC2BRequest()
        {
            
        }

        /// <summary>
        /// 带参数的构造方法
        /// </summary>
        public PosC2BRequest(string msgSrc, string msgType, DateTime requestTimestamp,
            string mid, string tid, string instMid, string billNo, DateTime billDate)
        {
            // Values go straight into the backing fields. A null string passes through and is
            // later omitted from serialization.
            _MsgSrc = msgSrc;
            _MsgType = msgType;
            // Here the DateTime is turned into text, with DateUtil deciding the layout; the same
            // applies to the bill date below.
            _RequestTimestamp = DateUtil.Format(requestTimestamp);
            _Mid = mid;
            _Tid = tid;
            _InstMid = instMid;
            _BillNo = billNo;
            _BillDate = DateUtil.FormatDate(billDate);
        }
        #endregion
    }
}
