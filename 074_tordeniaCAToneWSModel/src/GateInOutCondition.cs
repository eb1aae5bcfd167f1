/*
 * Carries a set of gate passage values (area, card, a begin and end date, gate, a nullable flag,
 * mobile, open mode, user) as a data contract, with change notification. The data-contract
 * serializer reads each DataMember property through its getter and fills it through its setter.
 * Each setter stores a value only when it differs from the current one, then calls
 * RaisePropertyChanged, which invokes whatever handlers are subscribed at that moment.
 * Subscriptions live in one delegate field that add and remove update with a compare-and-swap loop
 * instead of a lock. Members the contract does not know are kept in ExtensionData so they survive
 * a read-then-write round trip.
 */
namespace tordenia.CATone.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Threading;

    /// <summary>
    /// The DataContract Name and Namespace are what the serializer writes and expects on the wire,
    /// so changing either breaks matching with the other side; Serializable with the OptionalField
    /// marks below serves the classic formatter path, and DebuggerStepThrough makes the debugger
    /// step over these members.
    /// </summary>
    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DataContract(Name="GateInOutCondition", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.GateInOut")]
    public class GateInOutCondition : IExtensibleDataObject, INotifyPropertyChanged
    {
        /// <summary>
        /// NonSerialized keeps the extension data out of [Serializable] formatting; it only
        /// round-trips through the data-contract path via the ExtensionData property.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        /// <summary>
        /// OptionalField lets an older [Serializable] stream that lacks this field still load,
        /// leaving 0 here and null in the reference and nullable fields below.
        /// </summary>
        [OptionalField]
        private int AreaIdField;
        [OptionalField]
        private DateTime? BeginIODateField;
        [OptionalField]
        private string CardNoField;
        [OptionalField]
        private DateTime? EndIODateField;
        [OptionalField]
        private string GateNameField;
        [OptionalField]
        private string GateNoField;
        [OptionalField]
        private int? IOFlagField;
        [OptionalField]
        private string MobileField;
        [OptionalField]
        private string OpenModeField;
        [OptionalField]
        private string OpenModeNameField;
        [OptionalField]
        private int UserIDField;
        [OptionalField]
        private string UserNameField;
        [OptionalField]
        private string UserNoField;
        [OptionalField]
        private string AreaIDsField;
        /// <summary>
        /// Holds the combined chain of all subscribers; delegates are immutable, so every add or
        /// remove swaps in a whole new chain rather than editing this one.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free subscribe: read the current chain, build a new one with value appended,
            // and publish it only if nobody changed the field meanwhile. Example: threads A and B
            // both read chain X; A's exchange succeeds, B's returns A's chain instead of X, so B
            // loops, combines onto A's chain and succeeds, keeping both handlers.
            add
            {
                PropertyChangedEventHandler handler = this.propertyChangedHandler;
                while (true)
                {
                    PropertyChangedEventHandler comparand = handler;
                    PropertyChangedEventHandler left = (PropertyChangedEventHandler) Delegate.Combine(comparand, value);
                    // CompareExchange writes left only if the field still equals comparand and
                    // always returns what it found; that return value seeds the next attempt when
                    // it differs.
                    handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, left, comparand);
                    if (ReferenceEquals(handler, comparand))
                    {
                        return;
                    }
                }
            }
            // Same retry loop using Delegate.Remove; removing a handler that is not subscribed
            // leaves the chain as it is, and removing the last one leaves the field null.
            remove
            {
                PropertyChangedEventHandler handler = this.propertyChangedHandler;
                while (true)
                {
                    PropertyChangedEventHandler comparand = handler;
                    PropertyChangedEventHandler left = (PropertyChangedEventHandler) Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, left, comparand);
                    if (ReferenceEquals(handler, comparand))
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The field is copied to a local first, so a concurrent remove that nulls it between the
        /// null check and the call cannot cause a NullReferenceException; handlers run
        /// synchronously on the thread that ran the setter.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.propertyChangedHandler;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// IExtensibleDataObject slot for unknown data members; Browsable(false) hides it from
        /// property grids and designers.
        /// </summary>
        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        /// <summary>
        /// Deserialization goes through this setter too, so a handler attached before deserializing
        /// would see these events.
        /// </summary>
        [DataMember]
        public int AreaId
        {
            get
            {
                return this.AreaIdField;
            }
            set
            {
                // Value comparison: setting AreaId to 5 when it already holds 5 stores nothing and
                // raises nothing; 5 to 6 raises "AreaId" once.
                if (!this.AreaIdField.Equals(value))
                {
                    this.AreaIdField = value;
                    this.RaisePropertyChanged("AreaId");
                }
            }
        }

        [DataMember]
        public DateTime? BeginIODate
        {
            get
            {
                return this.BeginIODateField;
            }
            set
            {
                DateTime? beginIODateField = this.BeginIODateField;
                DateTime? nullable1 = value;
                // Changed when exactly one side is null, or both have values that differ; null to
                // null or the same value raises nothing. DateTime != compares ticks only, so the
                // same ticks with a different Kind counts as unchanged.
                if ((beginIODateField.HasValue != nullable1.HasValue) || ((beginIODateField.HasValue && nullable1.HasValue) && (beginIODateField.GetValueOrDefault() != nullable1.GetValueOrDefault())))
                {
                    this.BeginIODateField = value;
                    this.RaisePropertyChanged("BeginIODate");
                }
            }
        }

        [DataMember]
        public string CardNo
        {
            get
            {
                return this.CardNoField;
            }
            set
            {
                // Strings are compared by reference, not content: an equal string held in a
                // different instance is stored and raises "CardNo"; only the same instance, or
                // null to null, is skipped.
                if (!ReferenceEquals(this.CardNoField, value))
                {
                    this.CardNoField = value;
                    this.RaisePropertyChanged("CardNo");
                }
            }
        }

        [DataMember]
        public DateTime? EndIODate
        {
            get
            {
                return this.EndIODateField;
            }
            set
            {
                DateTime? endIODateField = this.EndIODateField;
                DateTime? nullable1 = value;
                if ((endIODateField.HasValue != nullable1.HasValue) || ((endIODateField.HasValue && nullable1.HasValue) && (endIODateField.GetValueOrDefault() != nullable1.GetValueOrDefault())))
                {
                    this.EndIODateField = value;
                    this.RaisePropertyChanged("EndIODate");
                }
            }
        }

        [DataMember]
        public string GateName
        {
            get
            {
                return this.GateNameField;
            }
            set
            {
                if (!ReferenceEquals(this.GateNameField, value))
                {
                    this.GateNameField = value;
                    this.RaisePropertyChanged("GateName");
                }
            }
        }

        [DataMember]
        public string GateNo
        {
            get
            {
                return this.GateNoField;
            }
            set
            {
                if (!ReferenceEquals(this.GateNoField, value))
                {
                    this.GateNoField = value;
                    this.RaisePropertyChanged("GateNo");
                }
            }
        }

        [DataMember]
        public int? IOFlag
        {
            get
            {
                return this.IOFlagField;
            }
            set
            {
                int? iOFlagField = this.IOFlagField;
                int? nullable1 = value;
                // Same nullable rule as the dates: 1 to null raises "IOFlag", null to null and 1
                // to 1 do not.
                if ((iOFlagField.HasValue != nullable1.HasValue) || ((iOFlagField.HasValue && nullable1.HasValue) && (iOFlagField.GetValueOrDefault() != nullable1.GetValueOrDefault())))
                {
                    this.IOFlagField = value;
                    this.RaisePropertyChanged("IOFlag");
                }
            }
        }

        [DataMember]
        public string Mobile
        {
            get
            {
                return this.MobileField;
            }
            set
            {
                if (!ReferenceEquals(this.MobileField, value))
                {
                    this.MobileField = value;
                    this.RaisePropertyChanged("Mobile");
                }
            }
        }

        [DataMember]
        public string OpenMode
        {
            get
            {
                return this.OpenModeField;
            }
            set
            {
                if (!ReferenceEquals(this.OpenModeField, value))
                {
                    this.OpenModeField = value;
                    this.RaisePropertyChanged("OpenMode");
                }
            }
        }

        [DataMember]
        public string OpenModeName
        {
            get
            {
                return this.OpenModeNameField;
            }
            set
            {
                if (!ReferenceEquals(this.OpenModeNameField, value))
                {
                    this.OpenModeNameField = value;
                    this.RaisePropertyChanged("OpenModeName");
                }
            }
        }

        [DataMember]
        public int UserID
        {
            get
            {
                return this.UserIDField;
            }
            set
            {
                // Same value rule as AreaId.
                if (!this.UserIDField.Equals(value))
                {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }

        [DataMember]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                if (!ReferenceEquals(this.UserNameField, value))
                {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }

        [DataMember]
        public string UserNo
        {
            get
            {
                return this.UserNoField;
            }
            set
            {
                if (!ReferenceEquals(this.UserNoField, value))
                {
                    this.UserNoField = value;
                    this.RaisePropertyChanged("UserNo");
                }
            }
        }

        [DataMember]
        public string AreaIDs
        {
            get
            {
                return this.AreaIDsField;
            }
            set
            {
                // AreaIDs is a string kept separate from the int AreaId; the setter changes only
                // this field and never touches AreaId.
                if (!ReferenceEquals(this.AreaIDsField, value))
                {
                    this.AreaIDsField = value;
                    this.RaisePropertyChanged("AreaIDs");
                }
            }
        }
    }
}
