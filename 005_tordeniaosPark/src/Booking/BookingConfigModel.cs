/*
 * Holds one area's booking settings as a data contract, serialized for transfer by the
 * DataContractSerializer. Every member is optional on the wire, so a partial payload still
 * deserializes. Absent members come back as default(T): zero, false, null or DateTime.MinValue.
 * That matches each field initializer, so a freshly constructed object and one read from a sparse
 * message look the same. The class only stores values and checks nothing between them.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Booking
{
    /// <summary>
    /// Only members marked with DataMember take part in serialization. The private backing fields
    /// are reached only through the properties.
    /// </summary>
    [DataContract]
    public class BookingConfigModel : ResultData
    {
        private int _AreaID = 0;
        /// <summary>
        /// IsRequired = false lets the reader accept a message without this member instead of
        /// throwing. The property is then left at 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int AreaID
        {
            get { return _AreaID; }
            set { _AreaID = value; }
        }

        private BookingType _BookingType;
        /// <summary>
        /// EmitDefaultValue = false drops this member from output when the enum holds its zero
        /// value. On read the member is missing, and IsRequired = false lets the field fall back to
        /// that same zero, so the value still round-trips.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public BookingType BookingType
        {
            get { return _BookingType; }
            set { _BookingType = value; }
        }

        /// <summary>
        /// Receivable, MaxReceivable and MinReceivable are stored independently. Nothing here keeps
        /// MinReceivable &lt;= Receivable &lt;= MaxReceivable, so a bound of 0 is indistinguishable
        /// from one that was never sent.
        /// </summary>
        private decimal _Receivable = 0;
        [DataMember(IsRequired = false)]
        public decimal Receivable
        {
            get { return _Receivable; }
            set { _Receivable = value; }
        }

        private decimal _MaxReceivable = 0;
        [DataMember(IsRequired = false)]
        public decimal MaxReceivable
        {
            get { return _MaxReceivable; }
            set { _MaxReceivable = value; }
        }

        private decimal _MinReceivable = 0;
        [DataMember(IsRequired = false)]
        public decimal MinReceivable
        {
            get { return _MinReceivable; }
            set { _MinReceivable = value; }
        }

        /// <summary>
        /// A plain int with no unit or range check. A negative or zero value passes through
        /// unchanged.
        /// </summary>
        private int _ValidBookingTime = 0;
        [DataMember(IsRequired = false)]
        public int ValidBookingTime
        {
            get { return _ValidBookingTime; }
            set { _ValidBookingTime = value; }
        }

        private BookingStartTimeType _BookingStartTime;
        /// <summary>
        /// Same omission rule as BookingType: a zero-valued enum is not written and is restored as
        /// zero on read.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public BookingStartTimeType BookingStartTime
        {
            get { return _BookingStartTime; }
            set { _BookingStartTime = value; }
        }

        private int _ParkBookingDays = 0;
        [DataMember(IsRequired = false)]
        public int ParkBookingDays
        {
            get { return _ParkBookingDays; }
            set { _ParkBookingDays = value; }
        }

        /// <summary>
        /// This flag and OtherApprovedAddress are not linked. The flag can be true while the
        /// address is null.
        /// </summary>
        private bool _NeedOtherApprove = false;
        [DataMember(IsRequired = false)]
        public bool NeedOtherApprove
        {
            get { return _NeedOtherApprove; }
            set { _NeedOtherApprove = value; }
        }

        private string _OtherApprovedAddress = null;
        [DataMember(IsRequired = false)]
        public string OtherApprovedAddress
        {
            get { return _OtherApprovedAddress; }
            set { _OtherApprovedAddress = value; }
        }

        /// <summary>
        /// Like the other-approval pair, NeedAdminApprove does not require AdminCatoneNo or
        /// AdminTel to be filled.
        /// </summary>
        private bool _NeedAdminApprove = false;
        [DataMember(IsRequired = false)]
        public bool NeedAdminApprove
        {
            get { return _NeedAdminApprove; }
            set { _NeedAdminApprove = value; }
        }

        private string _AdminCatoneNo = null;
        [DataMember(IsRequired = false)]
        public string AdminCatoneNo
        {
            get { return _AdminCatoneNo; }
            set { _AdminCatoneNo = value; }
        }


        private string _AdminTel = null;
        [DataMember(IsRequired = false)]
        public string AdminTel
        {
            get { return _AdminTel; }
            set { _AdminTel = value; }
        }

        private bool _EnableSMS = false;
        [DataMember(IsRequired = false)]
        public bool EnableSMS
        {
            get { return _EnableSMS; }
            set { _EnableSMS = value; }
        }

        private int _CarType = 0;
        [DataMember(IsRequired = false)]
        public int CarType
        {
            get { return _CarType; }
            set { _CarType = value; }
        }

        /// <summary>
        /// The Input* flags are separate switches. CertificateType and PersonPhotoType are strings
        /// that this class keeps whether or not their matching flags are set.
        /// </summary>
        private bool _InputBookingPerson = false;
        [DataMember(IsRequired = false)]
        public bool InputBookingPerson
        {
            get { return _InputBookingPerson; }
            set { _InputBookingPerson = value; }
        }

        private bool _InputBookingPersonTel = false;
        [DataMember(IsRequired = false)]
        public bool InputBookingPersonTel
        {
            get { return _InputBookingPersonTel; }
            set { _InputBookingPersonTel = value; }
        }

        private bool _InputCertificateNo = false;
        [DataMember(IsRequired = false)]
        public bool InputCertificateNo
        {
            get { return _InputCertificateNo; }
            set { _InputCertificateNo = value; }
        }

        private string _CertificateType = null;
        [DataMember(IsRequired = false)]
        public string CertificateType
        {
            get { return _CertificateType; }
            set { _CertificateType = value; }
        }

        private bool _InputPersonPhoto = false;
        [DataMember(IsRequired = false)]
        public bool InputPersonPhoto
        {
            get { return _InputPersonPhoto; }
            set { _InputPersonPhoto = value; }
        }

        /// <summary>
        /// Despite the name, this holds a bool, not reason text.
        /// </summary>
        private bool _VisitReason = false;
        [DataMember(IsRequired = false)]
        public bool VisitReason
        {
            get { return _VisitReason; }
            set { _VisitReason = value; }
        }

        private string _PersonPhotoType = null;
        [DataMember(IsRequired = false)]
        public string PersonPhotoType
        {
            get { return _PersonPhotoType; }
            set { _PersonPhotoType = value; }
        }

        private int _CreateOperID = 0;
        [DataMember(IsRequired = false)]
        public int CreateOperID
        {
            get { return _CreateOperID; }
            set { _CreateOperID = value; }
        }

        /// <summary>
        /// An unassigned date stays DateTime.MinValue. Without EmitDefaultValue = false it is still
        /// written out, so readers receive that value rather than a missing member.
        /// </summary>
        private DateTime _CreateDate = DateTime.MinValue;
        [DataMember(IsRequired = false)]
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }


        /// <summary>
        /// Update fields mirror the create pair and are never set automatically. Callers must
        /// assign both the operator and the date.
        /// </summary>
        private int _UpdateOperID = 0;
        [DataMember(IsRequired = false)]
        public int UpdateOperID
        {
            get { return _UpdateOperID; }
            set { _UpdateOperID = value; }
        }


        private DateTime _UpdateDate = DateTime.MinValue;
        [DataMember(IsRequired = false)]
        public DateTime UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }

    }
}
