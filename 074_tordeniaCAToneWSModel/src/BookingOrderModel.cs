/*
 * Carries one booking order between client and service: the booking person and phone, the area, a
 * start and end time with a text interval, a credential and certificate with their types, photo
 * fields, amounts receivable and paid, order status and type, controller data, and audit fields.
 * Each property wraps a backing field and, on a real change, raises PropertyChanged with its own
 * name through the inherited helper. CreateDateStart and CreateDateEnd are nullable and omitted
 * from the message when null, unlike CreateDate. StartTimeStr and EndTimeStr are read-only text
 * views of StartTime and EndTime: they are sent alongside the raw values, and any incoming value
 * for them is discarded.
 */
namespace tordenia.CATone.WSModel
{
    /// <summary>
    /// 预约订单
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "BookingOrderModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Booking")]
    [global::System.SerializableAttribute()]
    public class BookingOrderModel : ResultData
    {
        /// <summary>
        /// The area key is an int, so an order built without one carries zero, and that zero is
        /// written rather than omitted.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private int AreaIDField;

        /// <summary>
        /// Its data member sets EmitDefaultValue to false, so a null name is left out of the
        /// message instead of being sent as nil. The receiver then sees null again because the
        /// field keeps its default.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private string AreaNameField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string BookingPersonField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string BookingPersonTelField;

        /// <summary>
        /// CardInId is an int with no default handling, so zero is both the unset value and a value
        /// that gets written.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private int CardInIdField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string CertificateNoField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string CertificateTypeField;

        /// <summary>
        /// CreateDate is non-nullable, unlike UpdateDate. An order therefore always sends some
        /// creation time, which is DateTime.MinValue if none was assigned.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private System.DateTime CreateDateField;

        /// <summary>
        /// CreateDateEnd and CreateDateStart are nullable, and their data members set
        /// EmitDefaultValue to false. Null is dropped from the message, and any set value, even
        /// DateTime.MinValue, is written.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> CreateDateEndField;

        [global::System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> CreateDateStartField;

        [global::System.Runtime.Serialization.OptionalField()]
        private int CreateOperIDField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string CredentialField;

        /// <summary>
        /// The enum field starts at its zero value. Its data member sets EmitDefaultValue to false,
        /// so that zero value is never written, and a receiver gets zero back only because the
        /// field stays at its default.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private tordenia.CATone.WSModel.BookingCredentialType CredentialTypeField;

        /// <summary>
        /// EndTimeField and StartTimeField feed both the raw properties and the StartTimeStr and
        /// EndTimeStr views. The views reformat these fields on every read and store nothing of
        /// their own.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private System.DateTime EndTimeField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool NeedLockField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string VisitReasonField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool ValidityField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string OrderNoField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string ControllerNoField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string ApproveCatoneNoField;

        /// <summary>
        /// PayAmount and Receivable are independent decimals starting at zero. Nothing in this
        /// class ties one to the other.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private decimal PayAmountField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PersonOpenIDField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PersonPhotoField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PersonPhotoTypeField;

        [global::System.Runtime.Serialization.OptionalField()]
        private decimal ReceivableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private System.DateTime StartTimeField;

        /// <summary>
        /// Unlike CredentialType, Status keeps EmitDefaultValue true, so its zero value is written
        /// explicitly.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private tordenia.CATone.WSModel.BookingOrderStatus StatusField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string StoreNoField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string TimeIntervalField;

        [global::System.Runtime.Serialization.OptionalField()]
        private tordenia.CATone.WSModel.BookingOrderType TypeField;

        /// <summary>
        /// UpdateDate is nullable but keeps EmitDefaultValue true, so null goes out as a nil
        /// element, unlike CreateDateStart and CreateDateEnd, which are omitted.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> UpdateDateField;

        [global::System.Runtime.Serialization.OptionalField()]
        private int UpdateOperIDField;

        /// <summary>
        /// ShowBookingController, InControllerNames and OutControllerNames mark their data members
        /// IsRequired=false. That is already the default, so they serialize exactly like the other
        /// members.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private bool ShowBookingControllerField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string InControllerNamesField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string OutControllerNamesField;

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                // Int Equals compares by value. Re-assigning the current area ID neither writes
                // the field nor raises "AreaID".
                if ((this.AreaIDField.Equals(value) != true))
                {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AreaName
        {
            get
            {
                return this.AreaNameField;
            }
            set
            {
                // Reference check on strings: an equal but separate string instance still replaces
                // the field and raises "AreaName", while null over null does not.
                if ((object.ReferenceEquals(this.AreaNameField, value) != true))
                {
                    this.AreaNameField = value;
                    this.RaisePropertyChanged("AreaName");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BookingPerson
        {
            get
            {
                return this.BookingPersonField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BookingPersonField, value) != true))
                {
                    this.BookingPersonField = value;
                    this.RaisePropertyChanged("BookingPerson");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BookingPersonTel
        {
            get
            {
                return this.BookingPersonTelField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BookingPersonTelField, value) != true))
                {
                    this.BookingPersonTelField = value;
                    this.RaisePropertyChanged("BookingPersonTel");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CardInId
        {
            get
            {
                return this.CardInIdField;
            }
            set
            {
                // For example, setting CardInId from 0 to 5 stores 5 and raises "CardInId".
                // Setting 5 again does nothing.
                if ((this.CardInIdField.Equals(value) != true))
                {
                    this.CardInIdField = value;
                    this.RaisePropertyChanged("CardInId");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CertificateNo
        {
            get
            {
                return this.CertificateNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CertificateNoField, value) != true))
                {
                    this.CertificateNoField = value;
                    this.RaisePropertyChanged("CertificateNo");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CertificateType
        {
            get
            {
                return this.CertificateTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CertificateTypeField, value) != true))
                {
                    this.CertificateTypeField = value;
                    this.RaisePropertyChanged("CertificateType");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateDate
        {
            get
            {
                return this.CreateDateField;
            }
            set
            {
                if ((this.CreateDateField.Equals(value) != true))
                {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> CreateDateEnd
        {
            get
            {
                return this.CreateDateEndField;
            }
            set
            {
                // Nullable<DateTime>.Equals(object) receives value boxed, and a null nullable
                // boxes to null. Null over null is therefore equal and skipped, null over a date
                // or a date over null raises "CreateDateEnd", and two dates with the same ticks
                // are equal.
                if ((this.CreateDateEndField.Equals(value) != true))
                {
                    this.CreateDateEndField = value;
                    this.RaisePropertyChanged("CreateDateEnd");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> CreateDateStart
        {
            get
            {
                return this.CreateDateStartField;
            }
            set
            {
                // Same nullable comparison as CreateDateEnd. Clearing an unset CreateDateStart
                // raises nothing.
                if ((this.CreateDateStartField.Equals(value) != true))
                {
                    this.CreateDateStartField = value;
                    this.RaisePropertyChanged("CreateDateStart");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CreateOperID
        {
            get
            {
                return this.CreateOperIDField;
            }
            set
            {
                if ((this.CreateOperIDField.Equals(value) != true))
                {
                    this.CreateOperIDField = value;
                    this.RaisePropertyChanged("CreateOperID");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Credential
        {
            get
            {
                return this.CredentialField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CredentialField, value) != true))
                {
                    this.CredentialField = value;
                    this.RaisePropertyChanged("Credential");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public tordenia.CATone.WSModel.BookingCredentialType CredentialType
        {
            get
            {
                return this.CredentialTypeField;
            }
            set
            {
                // The enum is boxed and compared by underlying value. Assigning the value already
                // held, including the default zero, raises nothing.
                if ((this.CredentialTypeField.Equals(value) != true))
                {
                    this.CredentialTypeField = value;
                    this.RaisePropertyChanged("CredentialType");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndTime
        {
            get
            {
                return this.EndTimeField;
            }
            set
            {
                // DateTime.Equals compares ticks and ignores Kind. A same-instant value with
                // another Kind is skipped, and the old Kind stays. EndTimeStr changes whenever
                // this field changes, but only "EndTime" is raised.
                if ((this.EndTimeField.Equals(value) != true))
                {
                    this.EndTimeField = value;
                    this.RaisePropertyChanged("EndTime");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool NeedLock
        {
            get
            {
                return this.NeedLockField;
            }
            set
            {
                // NeedLock starts false, so an order that never sets it goes out with false
                // written explicitly.
                if ((this.NeedLockField.Equals(value) != true))
                {
                    this.NeedLockField = value;
                    this.RaisePropertyChanged("NeedLock");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitReason
        {
            get
            {
                return this.VisitReasonField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VisitReasonField, value) != true))
                {
                    this.VisitReasonField = value;
                    this.RaisePropertyChanged("VisitReason");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Validity
        {
            get
            {
                return this.ValidityField;
            }
            set
            {
                // Validity is a plain bool with the default notify-on-change pattern. Setting
                // false on a new order raises nothing because the field already holds false.
                if ((this.ValidityField.Equals(value) != true))
                {
                    this.ValidityField = value;
                    this.RaisePropertyChanged("Validity");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderNo
        {
            get
            {
                return this.OrderNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OrderNoField, value) != true))
                {
                    this.OrderNoField = value;
                    this.RaisePropertyChanged("OrderNo");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ControllerNo
        {
            get
            {
                return this.ControllerNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ControllerNoField, value) != true))
                {
                    this.ControllerNoField = value;
                    this.RaisePropertyChanged("ControllerNo");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ApproveCatoneNo
        {
            get
            {
                return this.ApproveCatoneNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ApproveCatoneNoField, value) != true))
                {
                    this.ApproveCatoneNoField = value;
                    this.RaisePropertyChanged("ApproveCatoneNo");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PayAmount
        {
            get
            {
                return this.PayAmountField;
            }
            set
            {
                // decimal.Equals compares numeric value regardless of scale. With 10.5m stored,
                // setting 10.50m is treated as unchanged, so the field keeps 10.5m and its
                // serialized form keeps that scale.
                if ((this.PayAmountField.Equals(value) != true))
                {
                    this.PayAmountField = value;
                    this.RaisePropertyChanged("PayAmount");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonOpenID
        {
            get
            {
                return this.PersonOpenIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PersonOpenIDField, value) != true))
                {
                    this.PersonOpenIDField = value;
                    this.RaisePropertyChanged("PersonOpenID");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonPhoto
        {
            get
            {
                return this.PersonPhotoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PersonPhotoField, value) != true))
                {
                    this.PersonPhotoField = value;
                    this.RaisePropertyChanged("PersonPhoto");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonPhotoType
        {
            get
            {
                return this.PersonPhotoTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PersonPhotoTypeField, value) != true))
                {
                    this.PersonPhotoTypeField = value;
                    this.RaisePropertyChanged("PersonPhotoType");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Receivable
        {
            get
            {
                return this.ReceivableField;
            }
            set
            {
                // Same scale-blind comparison as PayAmount. For example, 0m over 0.00m is skipped,
                // and the field keeps the old scale.
                if ((this.ReceivableField.Equals(value) != true))
                {
                    this.ReceivableField = value;
                    this.RaisePropertyChanged("Receivable");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTime
        {
            get
            {
                return this.StartTimeField;
            }
            set
            {
                // Ticks-only comparison as in EndTime. Changing StartTime also changes what
                // StartTimeStr returns, yet only "StartTime" is raised and no event names
                // StartTimeStr.
                if ((this.StartTimeField.Equals(value) != true))
                {
                    this.StartTimeField = value;
                    this.RaisePropertyChanged("StartTime");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public tordenia.CATone.WSModel.BookingOrderStatus Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                // The status enum is boxed and compared by value. Only a different member raises
                // "Status".
                if ((this.StatusField.Equals(value) != true))
                {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string StoreNo
        {
            get
            {
                return this.StoreNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.StoreNoField, value) != true))
                {
                    this.StoreNoField = value;
                    this.RaisePropertyChanged("StoreNo");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeInterval
        {
            get
            {
                return this.TimeIntervalField;
            }
            set
            {
                // TimeInterval is stored as free text. Nothing here derives it from, or checks it
                // against, StartTime and EndTime.
                if ((object.ReferenceEquals(this.TimeIntervalField, value) != true))
                {
                    this.TimeIntervalField = value;
                    this.RaisePropertyChanged("TimeInterval");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public tordenia.CATone.WSModel.BookingOrderType Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                // The order type enum follows the same boxed value comparison as Status and
                // CredentialType.
                if ((this.TypeField.Equals(value) != true))
                {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> UpdateDate
        {
            get
            {
                return this.UpdateDateField;
            }
            set
            {
                // Nullable comparison as in CreateDateEnd. A null UpdateDate that is set to null
                // again raises nothing.
                if ((this.UpdateDateField.Equals(value) != true))
                {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UpdateOperID
        {
            get
            {
                return this.UpdateOperIDField;
            }
            set
            {
                if ((this.UpdateOperIDField.Equals(value) != true))
                {
                    this.UpdateOperIDField = value;
                    this.RaisePropertyChanged("UpdateOperID");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool ShowBookingController
        {
            get
            {
                return this.ShowBookingControllerField;
            }
            set
            {
                // Bool comparison: the event fires only when the flag actually flips.
                if ((this.ShowBookingControllerField.Equals(value) != true))
                {
                    this.ShowBookingControllerField = value;
                    this.RaisePropertyChanged("ShowBookingController");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public string InControllerNames
        {
            get
            {
                return this.InControllerNamesField;
            }
            set
            {
                // Reference check: null over null is skipped, and any other null or non-null swap
                // raises "InControllerNames".
                if ((object.ReferenceEquals(this.InControllerNamesField, value) != true))
                {
                    this.InControllerNamesField = value;
                    this.RaisePropertyChanged("InControllerNames");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public string OutControllerNames
        {
            get
            {
                return this.OutControllerNamesField;
            }
            set
            {
                // Same reference check as InControllerNames. The two name lists are set and
                // notified independently.
                if ((object.ReferenceEquals(this.OutControllerNamesField, value) != true))
                {
                    this.OutControllerNamesField = value;
                    this.RaisePropertyChanged("OutControllerNames");
                }
            }
        }

        /// <summary>
        /// The explicit Name equals the property name, so the element is called StartTimeStr either
        /// way. Because the getter never returns null, EmitDefaultValue=false never drops it from
        /// the message.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "StartTimeStr", EmitDefaultValue = false)]
        public string StartTimeStr
        {
            // The custom pattern gives a four-digit year, two-digit month, day, 24-hour hour and
            // minute. Seconds and fractions are cut off, not rounded. The current culture supplies
            // the calendar and the time separator. An unset StartTime, DateTime.MinValue, yields
            // 0001-01-01 00:00 under the Gregorian calendar.
            get { return this.StartTime.ToString("yyyy-MM-dd HH:mm"); }
            // Data-contract serialization needs a set accessor on a data member property. This
            // empty one lets deserialization proceed while discarding the incoming text, so the
            // receiver's StartTimeStr is always recomputed from the StartTime it received.
            set { }
        }

        /// <summary>
        /// The EndTime counterpart of StartTimeStr, with the same naming and emission rules.
        /// Nothing here checks that EndTime falls after StartTime.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "EndTimeStr", EmitDefaultValue = false)]
        public string EndTimeStr
        {
            // Same culture-dependent pattern as StartTimeStr. For example, an end time 59 seconds
            // past a minute still shows that minute.
            get { return this.EndTime.ToString("yyyy-MM-dd HH:mm"); }
            // Incoming EndTimeStr values, and assignments made in code, are discarded, and the
            // getter keeps reflecting EndTime.
            set { }
        }
    }
}
