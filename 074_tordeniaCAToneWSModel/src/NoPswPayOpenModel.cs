namespace tordenia.CATone.WSModel
{
    using System;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [DataContract(Name = "NoPswPayOpenModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.LicensePlate")]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class NoPswPayOpenModel : ResultData
    {
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private DateTime CreateDateField;
        [OptionalField]
        private DateTime EndTimeField;
        [OptionalField]
        private string LicensePlateField;
        [OptionalField]
        private long SeqNoField;
        [OptionalField]
        private DateTime StartTimeField;
        [OptionalField]
        private DateTime UpdateDateField;
        [OptionalField]
        private int UserIDField;
        [OptionalField]
        private string WxOpenIDField;
        [OptionalField]
        private string AreaNameField;
        [OptionalField]
        private string LicenseColorField;

        [DataMember]
        public int AreaID
        {
            get { return AreaIDField; }
            set
            {
                if (!AreaIDField.Equals(value))
                {
                    AreaIDField = value;
                    RaisePropertyChanged("AreaID");
                }
            }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get { return CreateDateField; }
            set
            {
                if (!CreateDateField.Equals(value))
                {
                    CreateDateField = value;
                    RaisePropertyChanged("CreateDate");
                }
            }
        }

        [DataMember]
        public DateTime EndTime
        {
            get { return EndTimeField; }
            set
            {
                if (!EndTimeField.Equals(value))
                {
                    EndTimeField = value;
                    RaisePropertyChanged("EndTime");
                }
            }
        }

        [DataMember]
        public string LicensePlate
        {
            get { return LicensePlateField; }
            set
            {
                if (!object.ReferenceEquals(LicensePlateField, value))
                {
                    LicensePlateField = value;
                    RaisePropertyChanged("LicensePlate");
                }
            }
        }

        [DataMember]
        public long SeqNo
        {
            get { return SeqNoField; }
            set
            {
                if (!SeqNoField.Equals(value))
                {
                    SeqNoField = value;
                    RaisePropertyChanged("SeqNo");
                }
            }
        }

        [DataMember]
        public DateTime StartTime
        {
            get { return StartTimeField; }
            set
            {
                if (!StartTimeField.Equals(value))
                {
                    StartTimeField = value;
                    RaisePropertyChanged("StartTime");
                }
            }
        }

        [DataMember]
        public DateTime UpdateDate
        {
            get { return UpdateDateField; }
            set
            {
                if (!UpdateDateField.Equals(value))
                {
                    UpdateDateField = value;
                    RaisePropertyChanged("UpdateDate");
                }
            }
        }

        [DataMember]
        public int UserID
        {
            get { return UserIDField; }
            set
            {
                if (!UserIDField.Equals(value))
                {
                    UserIDField = value;
                    RaisePropertyChanged("UserID");
                }
            }
        }

        [DataMember]
        public string WxOpenID
        {
            get { return WxOpenIDField; }
            set
            {
                if (!object.ReferenceEquals(WxOpenIDField, value))
                {
                    WxOpenIDField = value;
                    RaisePropertyChanged("WxOpenID");
                }
            }
        }

        [DataMember]
        public string AreaName
        {
            get { return AreaNameField; }
            set
            {
                if (!object.ReferenceEquals(AreaNameField, value))
                {
                    AreaNameField = value;
                    RaisePropertyChanged("AreaName");
                }
            }
        }

        [DataMember]
        public string LicenseColor
        {
            get { return LicenseColorField; }
            set
            {
                if (!object.ReferenceEquals(LicenseColorField, value))
                {
                    LicenseColorField = value;
                    RaisePropertyChanged("LicenseColor");
                }
            }
        }
    }
}
