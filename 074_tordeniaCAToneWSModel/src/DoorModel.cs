namespace tordenia.CATone.WSModel
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DoorModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Acss.Door")]
    [System.SerializableAttribute()]
    public class DoorModel : ResultData
    {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long AutoIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ControllerNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ControllerNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DoorNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DoorNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DoorTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IOFlagField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal LatitudeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal LongitudeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OtherIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PictureField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemarkField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RoomIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AutoID
        {
            get
            {
                return this.AutoIDField;
            }
            set
            {
                if ((this.AutoIDField.Equals(value) != true))
                {
                    this.AutoIDField = value;
                    this.RaisePropertyChanged("AutoID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ControllerName
        {
            get
            {
                return this.ControllerNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ControllerNameField, value) != true))
                {
                    this.ControllerNameField = value;
                    this.RaisePropertyChanged("ControllerName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DoorName
        {
            get
            {
                return this.DoorNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DoorNameField, value) != true))
                {
                    this.DoorNameField = value;
                    this.RaisePropertyChanged("DoorName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DoorNo
        {
            get
            {
                return this.DoorNoField;
            }
            set
            {
                if ((this.DoorNoField.Equals(value) != true))
                {
                    this.DoorNoField = value;
                    this.RaisePropertyChanged("DoorNo");
                }
            }
        }
         
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DoorType
        {
            get
            {
                return this.DoorTypeField;
            }
            set
            {
                if ((this.DoorTypeField.Equals(value) != true))
                {
                    this.DoorTypeField = value;
                    this.RaisePropertyChanged("DoorType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IOFlag
        {
            get
            {
                return this.IOFlagField;
            }
            set
            {
                if ((this.IOFlagField.Equals(value) != true))
                {
                    this.IOFlagField = value;
                    this.RaisePropertyChanged("IOFlag");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Latitude
        {
            get
            {
                return this.LatitudeField;
            }
            set
            {
                if ((this.LatitudeField.Equals(value) != true))
                {
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public decimal Longitude
        {
            get
            {
                return this.LongitudeField;
            }
            set
            {
                if ((this.LongitudeField.Equals(value) != true))
                {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Model
        {
            get
            {
                return this.ModelField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ModelField, value) != true))
                {
                    this.ModelField = value;
                    this.RaisePropertyChanged("Model");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OtherID
        {
            get
            {
                return this.OtherIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OtherIDField, value) != true))
                {
                    this.OtherIDField = value;
                    this.RaisePropertyChanged("OtherID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Picture
        {
            get
            {
                return this.PictureField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PictureField, value) != true))
                {
                    this.PictureField = value;
                    this.RaisePropertyChanged("Picture");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark
        {
            get
            {
                return this.RemarkField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RemarkField, value) != true))
                {
                    this.RemarkField = value;
                    this.RaisePropertyChanged("Remark");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RoomID
        {
            get
            {
                return this.RoomIDField;
            }
            set
            {
                if ((this.RoomIDField.Equals(value) != true))
                {
                    this.RoomIDField = value;
                    this.RaisePropertyChanged("RoomID");
                }
            }
        }
    }
}
