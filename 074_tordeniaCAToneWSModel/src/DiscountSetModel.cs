/*
 * Describes one discount setting as a data contract: ids, names, a decimal rate, a maximum value,
 * coupon and licence flags, a remark, and create/update audit data. It also implements its own
 * change notification. Each setter compares the incoming value with its backing field and, only if
 * they differ, stores it and calls RaisePropertyChanged, which invokes the handlers collected by
 * the PropertyChanged event. The event's add and remove accessors update the handler delegate with
 * a compare-and-swap loop, so subscriptions made from several threads at once are not lost.
 */
namespace tordenia.CATone.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Threading;

    [Serializable, DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), DataContract(Name="DiscountSetModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.DiscountSet")]
    public class DiscountSetModel : ResultData, INotifyPropertyChanged
    {
        /// <summary>
        /// OptionalField lets a binary stream without this field deserialize, leaving the default
        /// in place: 0, false, null or DateTime.MinValue.
        /// </summary>
        [OptionalField]
        private int AutoIDField;
        [OptionalField]
        private int BusinessIDField;
        [OptionalField]
        private string CouponNameField;
        [OptionalField]
        private DateTime CreateDateField;
        [OptionalField]
        private int CreateOperIDField;
        [OptionalField]
        private bool DefaultTypeField;
        [OptionalField]
        private int DiscountIDField;
        [OptionalField]
        private string DiscountNameField;
        /// <summary>
        /// DiscountRate is a decimal with no range check, so nothing here limits it to between 0
        /// and 1 or to any scale.
        /// </summary>
        [OptionalField]
        private decimal DiscountRateField;
        [OptionalField]
        private bool IssueCouponField;
        [OptionalField]
        private string LicenseCardNoField;
        [OptionalField]
        private bool LicensedField;
        [OptionalField]
        private int MaxValueField;
        [OptionalField]
        private int PresentTypeField;
        [OptionalField]
        private string RemarkField;
        [OptionalField]
        private DateTime UpdateDateField;
        [OptionalField]
        private int UpdateOperIDField;

        /// <summary>
        /// This delegate has no DataMember attribute, so data contract serialization neither writes
        /// nor reads it. An object produced that way starts with no subscribers.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;
        [DataMember]
        public int AutoID
        {
            get
            {
                return this.AutoIDField;
            }
            set
            {
                if (!this.AutoIDField.Equals(value))
                {
                    this.AutoIDField = value;
                    this.RaisePropertyChanged("AutoID");
                }
            }
        }

        [DataMember]
        public int BusinessID
        {
            get
            {
                return this.BusinessIDField;
            }
            set
            {
                if (!this.BusinessIDField.Equals(value))
                {
                    this.BusinessIDField = value;
                    this.RaisePropertyChanged("BusinessID");
                }
            }
        }

        [DataMember]
        public string CouponName
        {
            get
            {
                return this.CouponNameField;
            }
            set
            {
                // Strings compare by reference. A fresh string with the same text counts as a
                // change and raises CouponName, while re-assigning the identical instance does
                // not.
                if (!object.ReferenceEquals(this.CouponNameField, value))
                {
                    this.CouponNameField = value;
                    this.RaisePropertyChanged("CouponName");
                }
            }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get
            {
                return this.CreateDateField;
            }
            set
            {
                // DateTime.Equals looks at ticks only, so an equal instant with a different Kind
                // is ignored and the old Kind is kept.
                if (!this.CreateDateField.Equals(value))
                {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }

        [DataMember]
        public int CreateOperID
        {
            get
            {
                return this.CreateOperIDField;
            }
            set
            {
                if (!this.CreateOperIDField.Equals(value))
                {
                    this.CreateOperIDField = value;
                    this.RaisePropertyChanged("CreateOperID");
                }
            }
        }

        [DataMember]
        public bool DefaultType
        {
            get
            {
                return this.DefaultTypeField;
            }
            set
            {
                if (!this.DefaultTypeField.Equals(value))
                {
                    this.DefaultTypeField = value;
                    this.RaisePropertyChanged("DefaultType");
                }
            }
        }

        [DataMember]
        public int DiscountID
        {
            get
            {
                return this.DiscountIDField;
            }
            set
            {
                if (!this.DiscountIDField.Equals(value))
                {
                    this.DiscountIDField = value;
                    this.RaisePropertyChanged("DiscountID");
                }
            }
        }

        [DataMember]
        public string DiscountName
        {
            get
            {
                return this.DiscountNameField;
            }
            set
            {
                if (!object.ReferenceEquals(this.DiscountNameField, value))
                {
                    this.DiscountNameField = value;
                    this.RaisePropertyChanged("DiscountName");
                }
            }
        }

        [DataMember]
        public decimal DiscountRate
        {
            get
            {
                return this.DiscountRateField;
            }
            set
            {
                // decimal.Equals compares numeric value, so replacing 0.5 with 0.50 is seen as no
                // change and the stored scale stays at one digit.
                if (!this.DiscountRateField.Equals(value))
                {
                    this.DiscountRateField = value;
                    this.RaisePropertyChanged("DiscountRate");
                }
            }
        }

        [DataMember]
        public bool IssueCoupon
        {
            get
            {
                return this.IssueCouponField;
            }
            set
            {
                if (!this.IssueCouponField.Equals(value))
                {
                    this.IssueCouponField = value;
                    this.RaisePropertyChanged("IssueCoupon");
                }
            }
        }

        [DataMember]
        public string LicenseCardNo
        {
            get
            {
                return this.LicenseCardNoField;
            }
            set
            {
                if (!object.ReferenceEquals(this.LicenseCardNoField, value))
                {
                    this.LicenseCardNoField = value;
                    this.RaisePropertyChanged("LicenseCardNo");
                }
            }
        }

        [DataMember]
        public bool Licensed
        {
            get
            {
                return this.LicensedField;
            }
            set
            {
                if (!this.LicensedField.Equals(value))
                {
                    this.LicensedField = value;
                    this.RaisePropertyChanged("Licensed");
                }
            }
        }

        [DataMember]
        public int MaxValue
        {
            get
            {
                return this.MaxValueField;
            }
            set
            {
                // MaxValue is stored as given; zero or negative values are not rejected here.
                if (!this.MaxValueField.Equals(value))
                {
                    this.MaxValueField = value;
                    this.RaisePropertyChanged("MaxValue");
                }
            }
        }

        [DataMember]
        public int PresentType
        {
            get
            {
                return this.PresentTypeField;
            }
            set
            {
                if (!this.PresentTypeField.Equals(value))
                {
                    this.PresentTypeField = value;
                    this.RaisePropertyChanged("PresentType");
                }
            }
        }

        [DataMember]
        public string Remark
        {
            get
            {
                return this.RemarkField;
            }
            set
            {
                if (!object.ReferenceEquals(this.RemarkField, value))
                {
                    this.RemarkField = value;
                    this.RaisePropertyChanged("Remark");
                }
            }
        }

        [DataMember]
        public DateTime UpdateDate
        {
            get
            {
                return this.UpdateDateField;
            }
            set
            {
                if (!this.UpdateDateField.Equals(value))
                {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }

        [DataMember]
        public int UpdateOperID
        {
            get
            {
                return this.UpdateOperIDField;
            }
            set
            {
                if (!this.UpdateOperIDField.Equals(value))
                {
                    this.UpdateOperIDField = value;
                    this.RaisePropertyChanged("UpdateOperID");
                }
            }
        }

        /// <summary>
        /// Custom add/remove accessors replace the compiler-generated ones, which is why the
        /// handler lives in the named field that RaisePropertyChanged reads.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler2;
                // Each pass snapshots the current delegate, builds a combined one from that
                // snapshot, and installs it only if the field still holds the snapshot. If another
                // thread changed the field in between, CompareExchange returns the newer delegate
                // and the loop retries from it. For example, two threads both read null; one
                // installs A, the other's exchange fails and returns A, and its retry installs
                // A+B.
                PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
                do
                {
                    handler2 = propertyChanged;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
                    propertyChanged = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, handler3, handler2);
                }
                while (propertyChanged != handler2);
            }
            remove
            {
                PropertyChangedEventHandler handler2;
                PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
                do
                {
                    handler2 = propertyChanged;
                    // Delegate.Remove drops the last occurrence of value from the invocation list.
                    // If value was never added, it returns the snapshot unchanged, the exchange
                    // succeeds and nothing is removed.
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
                    propertyChanged = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, handler3, handler2);
                }
                while (propertyChanged != handler2);
            }
        }

        /// <summary>
        /// Protected so derived types can raise notifications for their own properties. It sends
        /// exactly the string it is given, with no check that a property of that name exists.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the field to a local before the null check means a handler removed on
            // another thread between the check and the call cannot leave a null delegate being
            // invoked.
            PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if (propertyChanged != null)
            {
                // Handlers run synchronously on the setter's thread, so a handler that throws
                // makes the setter throw after the field has already been updated.
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
