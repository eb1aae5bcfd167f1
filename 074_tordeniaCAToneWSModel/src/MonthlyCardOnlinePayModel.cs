/*
 * Data contract for a record keyed by AreaID and AutoId that holds a person's name and mobile, a
 * tariff ID and name, a license plate, an integer status and a timestamp. Each property wraps a
 * private field, and its setter writes the field and calls the inherited RaisePropertyChanged only
 * when the value really differs. No member sets EmitDefaultValue, so zeros, false and null strings
 * are all written, the strings as nil elements.
 */
namespace tordenia.CATone.WSModel
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "MonthlyCardOnlinePayModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Card")]
    [global::System.SerializableAttribute()]
    public class MonthlyCardOnlinePayModel : ResultData
    {
        [global::System.Runtime.Serialization.OptionalField()]
        private int AreaIDField;

        /// <summary>
        /// AutoId is an int with no nullable form, so a record not yet numbered carries zero.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private int AutoIdField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string NameField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string MobileField;

        [global::System.Runtime.Serialization.OptionalField()]
        private int TariffIDField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string TariffNameField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string LicensePlateField;

        /// <summary>
        /// Status is a plain int, not an enum, so any integer passes through unchecked. Nothing in
        /// this class gives meaning to particular values.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private int StatusField;

        /// <summary>
        /// CDateTime is non-nullable. A record whose time was never set sends DateTime.MinValue.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private System.DateTime CDateTimeField;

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
                if ((this.AreaIDField.Equals(value) != true))
                {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int AutoId
        {
            get
            {
                return this.AutoIdField;
            }
            set
            {
                // Int equality: re-assigning the current AutoId raises nothing, while 0 changing
                // to 42 stores 42 and raises "AutoId".
                if ((this.AutoIdField.Equals(value) != true))
                {
                    this.AutoIdField = value;
                    this.RaisePropertyChanged("AutoId");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                // Reference check on strings: an equal but distinct string instance still raises
                // "Name", and null over null does not.
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Mobile
        {
            get
            {
                return this.MobileField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MobileField, value) != true))
                {
                    this.MobileField = value;
                    this.RaisePropertyChanged("Mobile");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TariffID
        {
            get
            {
                return this.TariffIDField;
            }
            set
            {
                // TariffID and TariffName are stored and notified separately. Nothing here keeps
                // the name matched to the ID.
                if ((this.TariffIDField.Equals(value) != true))
                {
                    this.TariffIDField = value;
                    this.RaisePropertyChanged("TariffID");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TariffName
        {
            get
            {
                return this.TariffNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TariffNameField, value) != true))
                {
                    this.TariffNameField = value;
                    this.RaisePropertyChanged("TariffName");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LicensePlate
        {
            get
            {
                return this.LicensePlateField;
            }
            set
            {
                // The plate is stored as given: no trimming, case change or format check happens
                // before the reference comparison.
                if ((object.ReferenceEquals(this.LicensePlateField, value) != true))
                {
                    this.LicensePlateField = value;
                    this.RaisePropertyChanged("LicensePlate");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                // Any integer change, including one to a negative value, stores the value and
                // raises "Status".
                if ((this.StatusField.Equals(value) != true))
                {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CDateTime
        {
            get
            {
                return this.CDateTimeField;
            }
            set
            {
                // DateTime.Equals compares ticks only. A value with equal ticks but another Kind
                // is skipped, and the stored Kind is kept.
                if ((this.CDateTimeField.Equals(value) != true))
                {
                    this.CDateTimeField = value;
                    this.RaisePropertyChanged("CDateTime");
                }
            }
        }
    }
}
