/*
 * Carries one booking order as a DataContract type derived from ResultData, so it can travel
 * wherever ResultData results are returned. Every public property is a plain get/set over a
 * private backing field with no validation. Any value passes through unchanged, including null
 * strings, default dates and a start time later than the end time. Beside the order record (area,
 * order number, store, credential, time window, amounts, status and audit fields) it holds two
 * nullable creation-date bounds that are left out of the output when unset, and a region of
 * controller-name fields used for SMS bookings.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Booking
{
    /// <summary>
    /// 预约订单信息
    /// </summary>
    [DataContract()]
    public class BookingOrderModel : ResultData
    {
        private int _AreaID;

        /// <summary>
        /// No DataMember here sets Order. DataContractSerializer therefore writes ResultData's
        /// members first and then this class's members alphabetically, so the declaration order in
        /// this file does not change the serialized layout.
        /// </summary>
        [DataMember()]
        public int AreaID
        {
            get { return _AreaID; }
            set { _AreaID = value; }
        }

        private string _OrderNo;
        [DataMember()]
        public string OrderNo
        {
            get { return _OrderNo; }
            set { _OrderNo = value; }
        }

        private BookingOrderType _Type;
        /// <summary>
        /// Type is virtual, so a derived class can change how the order type is stored or computed,
        /// and the serializer reads whichever override the runtime object has.
        /// </summary>
        [DataMember()]
        public virtual BookingOrderType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private string _StoreNo;
        [DataMember()]
        public string StoreNo
        {
            get { return _StoreNo; }
            set { _StoreNo = value; }
        }
        private string _Credential;
        /// <summary>
        /// Credential is a free string; nothing in this class checks it against CredentialType.
        /// </summary>
        [DataMember()]
        public string Credential
        {
            get { return _Credential; }
            set { _Credential = value; }
        }

        private BookingCredentialType _CredentialType;
        [DataMember()]
        public BookingCredentialType CredentialType
        {
            get { return _CredentialType; }
            set { _CredentialType = value; }
        }
        private DateTime _StartTime;
        /// <summary>
        /// StartTime and EndTime are non-nullable, so an unset value serializes as
        /// DateTime.MinValue rather than being omitted.
        /// </summary>
        [DataMember()]
        public DateTime StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }
        private DateTime _EndTime;
        [DataMember()]
        public DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        /// <summary>
        /// TimeInterval is stored separately from StartTime and EndTime, and nothing here keeps the
        /// three in step.
        /// </summary>
        private string _TimeInterval;
        [DataMember()]
        public string TimeInterval
        {
            get { return _TimeInterval; }
            set { _TimeInterval = value; }
        }
        private decimal _Receivable;
        /// <summary>
        /// Receivable and PayAmount are independent decimals; no relation between them is enforced
        /// here.
        /// </summary>
        [DataMember()]
        public decimal Receivable
        {
            get { return _Receivable; }
            set { _Receivable = value; }
        }

        private decimal _PayAmount;
        [DataMember()]
        public decimal PayAmount
        {
            get { return _PayAmount; }
            set { _PayAmount = value; }
        }
        private int _CardInId;
        [DataMember()]
        public int CardInId
        {
            get { return _CardInId; }
            set { _CardInId = value; }
        }
        private string _BookingPerson;
        /// <summary>
        /// IsRequired = false is the DataMember default, so these members behave like the others:
        /// if a member is absent from the input, its field keeps its type default, null for strings
        /// and false for NeedLock.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string BookingPerson
        {
            get { return _BookingPerson; }
            set { _BookingPerson = value; }
        }
        private string _BookingPersonTel;
        [DataMember(IsRequired = false)]
        public string BookingPersonTel
        {
            get { return _BookingPersonTel; }
            set { _BookingPersonTel = value; }
        }
        private string _CertificateType;
        [DataMember(IsRequired = false)]
        public string CertificateType
        {
            get { return _CertificateType; }
            set { _CertificateType = value; }
        }

        private string _CertificateNo;
        [DataMember(IsRequired = false)]
        public string CertificateNo
        {
            get { return _CertificateNo; }
            set { _CertificateNo = value; }
        }

        private string _PersonPhoto;
        [DataMember(IsRequired = false)]
        public string PersonPhoto
        {
            get { return _PersonPhoto; }
            set { _PersonPhoto = value; }
        }

        private string _PersonPhotoType;
        [DataMember(IsRequired = false)]
        public string PersonPhotoType
        {
            get { return _PersonPhotoType; }
            set { _PersonPhotoType = value; }
        }

        private string _PersonOpenID;
        [DataMember(IsRequired = false)]
        public string PersonOpenID
        {
            get { return _PersonOpenID; }
            set { _PersonOpenID = value; }
        }

        private bool _NeedLock;
        [DataMember(IsRequired = false)]
        public bool NeedLock
        {
            get { return _NeedLock; }
            set { _NeedLock = value; }
        }

        private BookingOrderStatus _Status;
        [DataMember()]
        public BookingOrderStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        private int _CreateOperID;
        [DataMember()]
        public int CreateOperID
        {
            get { return _CreateOperID; }
            set { _CreateOperID = value; }
        }
        private DateTime _CreateDate;
        /// <summary>
        /// CreateDate is always written, even when unset (as DateTime.MinValue), while UpdateDate
        /// is nullable and can carry no value at all.
        /// </summary>
        [DataMember()]
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }
        private int _UpdateOperID;
        [DataMember()]
        public int UpdateOperID
        {
            get { return _UpdateOperID; }
            set { _UpdateOperID = value; }
        }
        private DateTime? _UpdateDate;
        [DataMember()]
        public DateTime? UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }

        private DateTime? _CreateDateStart;
        /// <summary>
        /// With EmitDefaultValue = false, a null CreateDateStart or CreateDateEnd is left out of
        /// the serialized output entirely; once set, it is written like any other member.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? CreateDateStart
        {
            get { return _CreateDateStart; }
            set { _CreateDateStart = value; }
        }

        private DateTime? _CreateDateEnd;
        [DataMember(EmitDefaultValue = false)]
        public DateTime? CreateDateEnd
        {
            get { return _CreateDateEnd; }
            set { _CreateDateEnd = value; }
        }


        private string _AreaName;
        [DataMember()]
        public string AreaName
        {
            get { return _AreaName; }
            set { _AreaName = value; }
        }
        private bool _Validity;
        /// <summary>
        /// Validity is false until set or received as true.
        /// </summary>
        [DataMember()]
        public bool Validity
        {
            get { return _Validity; }
            set { _Validity = value; }
        }

        /// <summary>
        /// 预约卡所在的预约机ID
        /// </summary>
        [DataMember()]
        public string ControllerNo
        {
            get { return _ControllerNo; }
            set { _ControllerNo = value; }
        }
        /// <summary>
        /// 有权入场的预约机序列号
        /// </summary>
        [DataMember()]
        public string ApproveCatoneNo
        {
            get { return _ApproveCatoneNo; }
            set { _ApproveCatoneNo = value; }
        }


        /// <summary>
        /// 预约事由
        /// </summary>
        [DataMember()]
        public string VisitReason
        {
            get { return _VisitReason; }
            set { _VisitReason = value; }
        }

        #region 短信预约添加预约车辆使用的属性
        private string _InControllerNames;
        private string _OutControllerNames;
        /// <summary>
        /// These three fields back ControllerNo, ApproveCatoneNo and VisitReason, which are
        /// declared above the region. The fields carry no DataMember, so they are serialized only
        /// through those properties, and their placement inside this region has no effect on
        /// behavior.
        /// </summary>
        private string _ControllerNo;
        private string _ApproveCatoneNo;
        private string _VisitReason;

        /// <summary>
        /// 入场预约机名称
        /// </summary>
        [DataMember(IsRequired = false)]
        public string InControllerNames
        {
            get { return _InControllerNames; }
            set { _InControllerNames = value; }
        }
        /// <summary>
        /// 出场预约机名称
        /// </summary>
        [DataMember(IsRequired = false)]
        public string OutControllerNames
        {
            get { return _OutControllerNames; }
            set { _OutControllerNames = value; }
        }

        /// <summary>
        /// ShowBookingController is false when the sender omits it.
        /// </summary>
        private bool _ShowBookingController;
        /// <summary>
        /// 兼容是否显示入场和出场的预约机名称
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowBookingController
        {
            get { return _ShowBookingController; }
            set { _ShowBookingController = value; }
        }
        #endregion
    }
}
