/*
 * Holds one parking booking order as a serializable result, from applicant and contact details to
 * the booking window, credential and lifecycle status. Every property is a plain get/set over a
 * private field, so nothing is validated or cross-checked. Credential's meaning depends on
 * CredentialType, while Status and Type take the small integer codes listed on each property.
 * Date-only fields such as StartTime, EndTime and InTime are expected to carry no meaningful time
 * of day. Unset DateTime fields hold DateTime.MinValue, and unset Nullable ones hold null.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Booking
{
    [DataContract]
    public class BookingOrderModel:ResultData
    {
        /// <summary>
        /// Value-type fields default to 0, false or DateTime.MinValue, while the Nullable ones
        /// default to null, which lets callers tell "not supplied" apart from zero.
        /// </summary>
        private String _orderNo;
        private String _storeNo;
        private String _credential;
        private int _credentialType;
        private DateTime _startTime;
        private DateTime _endTime;
        private int _type;
        private int _status;
        private Nullable<Int64> _cardInId;
        private DateTime _cDateTime;
        private DateTime _LMDateTime;
        private String _applyCausation;
        private Nullable<int> _COperID;
        private int _MOperId;
        private int _InOutCount;
        private DateTime _ApplyDate;
        private String _ApplyComp;
        private String _CertificateType;
        private String _CertificateNo;
        private String _ApplyPerson;
        private String _BookingDeptName;
        private String _BookingPerson;
        private String _BookingPersonTel;
        private String _Telphone;
        private Nullable<int> _Buffer;
        private String _Remark;
        private bool _OrderClose;
        private Nullable<int> _Period;
        private DateTime _InTime;
        private String _ApplyNo;

        /// <summary>
        /// 订单编号
        /// </summary>
        [DataMember]
        public String OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; }
        }

        /// <summary>
        /// 车场编号
        /// </summary>
        [DataMember]
        public String StoreNo
        {
            get { return _storeNo; }
            set { _storeNo = value; }
        }

        /// <summary>
        /// 凭证
        /// 与凭证类型有关，当凭证类型为车牌时，存储车牌
        /// </summary>
        [DataMember]
        public String Credential
        {
            // Its content is interpreted only through CredentialType, so the two have to be set
            // together.
            get { return _credential; }
            set { _credential = value; }
        }

        /// <summary>
        /// 1.车牌
        /// 2.卡号
        /// 3.预约码（该预约订单唯一号）
        /// </summary>
        [DataMember]
        public int CredentialType
        {
            // Codes 1 to 3 are documented, but any other int is accepted and stored unchanged.
            get { return _credentialType; }
            set { _credentialType = value; }
        }

        /// <summary>
        /// 无小时分钟
        /// 预约到达时间
        /// </summary>
        [DataMember]
        public DateTime StartTime
        {
            // Per the summary only the date part matters, but a time component is stored as given,
            // not stripped.
            get { return _startTime; }
            set { _startTime = value; }
        }

        /// <summary>
        /// 无小时分钟
        /// 截止到达时间
        /// </summary>
        [DataMember]
        public DateTime EndTime
        {
            // Like StartTime, it keeps any time component as given, and no check ensures it is not
            // before StartTime.
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// 1.在线（web/app）；
        /// 0.线下（客户端/PC客户端）
        /// </summary>
        [DataMember]
        public int Type
        {
            // Only 1 and 0 are documented, and the setter accepts any int.
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 状态
        ///1.预约中；
        ///2.预约成功；
        ///3.预约完成（车辆已到场）；
        ///4.预约未执行；
        ///5.预约失败；
        ///6.预约删除；
        /// </summary>
        [DataMember]
        public int Status
        {
            // Stored as a raw int, and the setter places no limit on moves between the six
            // documented codes; for example, 3 can be set directly over 1.
            get { return _status; }
            set { _status = value; }
        }

        [DataMember]
        public Nullable<long> CardInId
        {
            // Returns null when no card-in id has been assigned.
            get { return _cardInId; }
            set { _cardInId = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CDateTime
        {
            // Defaults to DateTime.MinValue until set; nothing here stamps this field or
            // LMDateTime automatically.
            get { return _cDateTime; }
            set { _cDateTime = value; }
        }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [DataMember]
        public DateTime LMDateTime
        {
            get { return _LMDateTime; }
            set { _LMDateTime = value; }
        }

        /// <summary>
        /// 申请事由
        /// </summary>
        [DataMember]
        public String ApplyCausation
        {
            get { return _applyCausation; }
            set { _applyCausation = value; }
        }

        /// <summary>
        /// 操作员ID
        /// </summary>
        [DataMember]
        public Nullable<Int32> COperID
        {
            // Nullable, unlike MOperId, so a missing creator can be told apart from operator 0.
            get { return _COperID; }
            set { _COperID = value; }
        }

        /// <summary>
        /// 修改操作员ID
        /// 操作员编号，0表示用户自己操作
        /// </summary>
        [DataMember]
        public int MOperId
        {
            // A plain int, so an unset value reads as 0, the same as the documented code for the
            // user acting themselves.
            get { return _MOperId; }
            set { _MOperId = value; }
        }

        [DataMember]
        public int InOutCount
        {
            // A raw counter that this class neither increments nor checks.
            get { return _InOutCount; }
            set { _InOutCount = value; }
        }

        /// <summary>
        /// 申请时间
        /// </summary>
        [DataMember]
        public DateTime ApplyDate
        {
            get { return _ApplyDate; }
            set { _ApplyDate = value; }
        }

        /// <summary>
        /// 申请单位
        /// </summary>
        [DataMember]
        public String ApplyComp
        {
            get { return _ApplyComp; }
            set { _ApplyComp = value; }
        }

        /// <summary>
        /// 证件类型
        /// </summary>
        [DataMember]
        public String CertificateType
        {
            get { return _CertificateType; }
            set { _CertificateType = value; }
        }

        /// <summary>
        /// 证件编号
        /// </summary>
        [DataMember]
        public String CertificateNo
        {
            get { return _CertificateNo; }
            set { _CertificateNo = value; }
        }

        /// <summary>
        /// 申请人
        /// </summary>
        [DataMember]
        public String ApplyPerson
        {
            get { return _ApplyPerson; }
            set { _ApplyPerson = value; }
        }

        /// <summary>
        /// 预约人部门名称
        /// </summary>
        [DataMember]
        public String BookingDeptName
        {
            get { return _BookingDeptName; }
            set { _BookingDeptName = value; }
        }

        /// <summary>
        /// 预约人
        /// </summary>
        [DataMember]
        public String BookingPerson
        {
            get { return _BookingPerson; }
            set { _BookingPerson = value; }
        }

        /// <summary>
        /// 预约电话
        /// </summary>
        [DataMember]
        public String BookingPersonTel
        {
            get { return _BookingPersonTel; }
            set { _BookingPersonTel = value; }
        }

        /// <summary>
        /// 申请人电话
        /// </summary>
        [DataMember]
        public String Telphone
        {
            get { return _Telphone; }
            set { _Telphone = value; }
        }

        /// <summary>
        /// 缓冲时间(以读秒)
        /// </summary>
        [DataMember]
        public Nullable<int> Buffer
        {
            // Null means no buffer was supplied; the unit is the one in the summary, and nothing
            // converts it.
            get { return _Buffer; }
            set { _Buffer = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public String Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        /// <summary>
        /// 订单是否关闭（0/1）
        /// </summary>
        [DataMember]
        public bool OrderClose
        {
            // Held as a bool, so the summary's 0/1 corresponds to false/true; it defaults to
            // false, i.e. the order is open.
            get { return _OrderClose; }
            set { _OrderClose = value; }
        }

        /// <summary>
        /// 分钟
        /// </summary>
        [DataMember]
        public Nullable<int> Period
        {
            // Nullable minutes, so null is distinct from a zero-length period.
            get { return _Period; }
            set { _Period = value; }
        }

        /// <summary>
        ///  时分秒为无效数据
        /// </summary>
        [DataMember]
        public DateTime InTime
        {
            // Per the summary only the date is meaningful, but the time part is kept as assigned.
            get { return _InTime; }
            set { _InTime = value; }
        }

        /// <summary>
        /// 申请单编号
        /// </summary>
        [DataMember]
        public String ApplyNo
        {
            // Independent of OrderNo; nothing here relates the two.
            get { return _ApplyNo; }
            set { _ApplyNo = value; }
        }
    }
}
