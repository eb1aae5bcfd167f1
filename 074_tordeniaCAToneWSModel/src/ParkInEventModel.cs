namespace tordenia.CATone.WSModel
{
    using System;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [DataContract(Name = "ParkInEventModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Car")]
    [KnownType(typeof(ParkOutEventModel))]
    public class ParkInEventModel : ResultData
    {
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private string AreaNameField;
        [OptionalField]
        private long AutoIDField;
        [OptionalField]
        private long CardInIDField;
        [OptionalField]
        private string ControllerNameField;
        [OptionalField]
        private string ControllerNoField;
        [OptionalField]
        private DateTime CreateTimeField;
        [OptionalField]
        private int DeviceIDField;
        [OptionalField]
        private int EventIDField;
        [OptionalField]
        private DateTime EventTimeField;
        [OptionalField]
        private DateTime? EventTimeEndField;
        [OptionalField]
        private DateTime? EventTimeStartField;
        [OptionalField]
        private int EventTypeField;
        [OptionalField]
        private int EventValueField;
        [OptionalField]
        private int FinishedTimeField;
        [OptionalField]
        private int FinishedTimeCompareField;
        [OptionalField]
        private bool IsOKField;
        [OptionalField]
        private string LicensePlateField;
        [OptionalField]
        private string RemarkField;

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
        public long AutoID
        {
            get { return AutoIDField; }
            set
            {
                if (!AutoIDField.Equals(value))
                {
                    AutoIDField = value;
                    RaisePropertyChanged("AutoID");
                }
            }
        }

        [DataMember]
        public long CardInID
        {
            get { return CardInIDField; }
            set
            {
                if (!CardInIDField.Equals(value))
                {
                    CardInIDField = value;
                    RaisePropertyChanged("CardInID");
                }
            }
        }

        [DataMember]
        public string ControllerName
        {
            get { return ControllerNameField; }
            set
            {
                if (!object.ReferenceEquals(ControllerNameField, value))
                {
                    ControllerNameField = value;
                    RaisePropertyChanged("ControllerName");
                }
            }
        }

        [DataMember]
        public string ControllerNo
        {
            get { return ControllerNoField; }
            set
            {
                if (!object.ReferenceEquals(ControllerNoField, value))
                {
                    ControllerNoField = value;
                    RaisePropertyChanged("ControllerNo");
                }
            }
        }

        [DataMember]
        public DateTime CreateTime
        {
            get { return CreateTimeField; }
            set
            {
                if (!CreateTimeField.Equals(value))
                {
                    CreateTimeField = value;
                    RaisePropertyChanged("CreateTime");
                }
            }
        }

        [DataMember]
        public int DeviceID
        {
            get { return DeviceIDField; }
            set
            {
                if (!DeviceIDField.Equals(value))
                {
                    DeviceIDField = value;
                    RaisePropertyChanged("DeviceID");
                }
            }
        }

        [DataMember]
        public int EventID
        {
            get { return EventIDField; }
            set
            {
                if (!EventIDField.Equals(value))
                {
                    EventIDField = value;
                    RaisePropertyChanged("EventID");
                }
            }
        }

        [DataMember]
        public DateTime EventTime
        {
            get { return EventTimeField; }
            set
            {
                if (!EventTimeField.Equals(value))
                {
                    EventTimeField = value;
                    RaisePropertyChanged("EventTime");
                }
            }
        }

        [DataMember]
        public DateTime? EventTimeEnd
        {
            get { return EventTimeEndField; }
            set
            {
                if (!EventTimeEndField.Equals(value))
                {
                    EventTimeEndField = value;
                    RaisePropertyChanged("EventTimeEnd");
                }
            }
        }

        [DataMember]
        public DateTime? EventTimeStart
        {
            get { return EventTimeStartField; }
            set
            {
                if (!EventTimeStartField.Equals(value))
                {
                    EventTimeStartField = value;
                    RaisePropertyChanged("EventTimeStart");
                }
            }
        }

        [DataMember]
        public int EventType
        {
            get { return EventTypeField; }
            set
            {
                if (!EventTypeField.Equals(value))
                {
                    EventTypeField = value;
                    RaisePropertyChanged("EventType");
                }
            }
        }

        [DataMember]
        public int EventValue
        {
            get { return EventValueField; }
            set
            {
                if (!EventValueField.Equals(value))
                {
                    EventValueField = value;
                    RaisePropertyChanged("EventValue");
                }
            }
        }

        [DataMember]
        public int FinishedTime
        {
            get { return FinishedTimeField; }
            set
            {
                if (!FinishedTimeField.Equals(value))
                {
                    FinishedTimeField = value;
                    RaisePropertyChanged("FinishedTime");
                }
            }
        }

        [DataMember]
        public int FinishedTimeCompare
        {
            get { return FinishedTimeCompareField; }
            set
            {
                if (!FinishedTimeCompareField.Equals(value))
                {
                    FinishedTimeCompareField = value;
                    RaisePropertyChanged("FinishedTimeCompare");
                }
            }
        }

        [DataMember]
        public bool IsOK
        {
            get { return IsOKField; }
            set
            {
                if (!IsOKField.Equals(value))
                {
                    IsOKField = value;
                    RaisePropertyChanged("IsOK");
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
        public string Remark
        {
            get { return RemarkField; }
            set
            {
                if (!object.ReferenceEquals(RemarkField, value))
                {
                    RemarkField = value;
                    RaisePropertyChanged("Remark");
                }
            }
        }
    }
}
