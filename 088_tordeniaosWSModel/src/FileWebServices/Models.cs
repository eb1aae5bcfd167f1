namespace tordenia.os.WSModel.FileWebServices {
    using System.Runtime.Serialization;

    [DataContract(Namespace="http://www.parking-vendor.example", Name="ResBaseModel")]
    [KnownType(typeof(ResUploadImgModel))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ResBaseModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ResDateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ResStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResStatusDescField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ResDateTime {
            get {
                return this.ResDateTimeField;
            }
            set {
                if ((this.ResDateTimeField.Equals(value) != true)) {
                    this.ResDateTimeField = value;
                    this.RaisePropertyChanged("ResDateTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ResStatus {
            get {
                return this.ResStatusField;
            }
            set {
                if ((this.ResStatusField.Equals(value) != true)) {
                    this.ResStatusField = value;
                    this.RaisePropertyChanged("ResStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResStatusDesc {
            get {
                return this.ResStatusDescField;
            }
            set {
                if ((object.ReferenceEquals(this.ResStatusDescField, value) != true)) {
                    this.ResStatusDescField = value;
                    this.RaisePropertyChanged("ResStatusDesc");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DataContract(Namespace="http://www.parking-vendor.example", Name="ResUploadImgModel")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ResUploadImgModel : ResBaseModel {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ImgPathField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImgPath {
            get {
                return this.ImgPathField;
            }
            set {
                if ((object.ReferenceEquals(this.ImgPathField, value) != true)) {
                    this.ImgPathField = value;
                    this.RaisePropertyChanged("ImgPath");
                }
            }
        }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/TordeNia.ParkLotSystem.Entity", Name="PLS_ParkingLightInfo")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class PLS_ParkingLightInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AutoIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ControlBySystemField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LightStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LightStatusUpdateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MapNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxParkLotNumField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NodeIPField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NodeNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NodePlaceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkingLightHeightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkingLightNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkingLightNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkingLightWidthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkingLightXField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkingLightYField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProbeNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SwitchIPField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SwitchNameField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AreaNo {
            get {
                return this.AreaNoField;
            }
            set {
                if ((object.ReferenceEquals(this.AreaNoField, value) != true)) {
                    this.AreaNoField = value;
                    this.RaisePropertyChanged("AreaNo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AutoID {
            get {
                return this.AutoIDField;
            }
            set {
                if ((this.AutoIDField.Equals(value) != true)) {
                    this.AutoIDField = value;
                    this.RaisePropertyChanged("AutoID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ControlBySystem {
            get {
                return this.ControlBySystemField;
            }
            set {
                if ((this.ControlBySystemField.Equals(value) != true)) {
                    this.ControlBySystemField = value;
                    this.RaisePropertyChanged("ControlBySystem");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LightStatus {
            get {
                return this.LightStatusField;
            }
            set {
                if ((this.LightStatusField.Equals(value) != true)) {
                    this.LightStatusField = value;
                    this.RaisePropertyChanged("LightStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LightStatusUpdateTime {
            get {
                return this.LightStatusUpdateTimeField;
            }
            set {
                if ((this.LightStatusUpdateTimeField.Equals(value) != true)) {
                    this.LightStatusUpdateTimeField = value;
                    this.RaisePropertyChanged("LightStatusUpdateTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MapNo {
            get {
                return this.MapNoField;
            }
            set {
                if ((object.ReferenceEquals(this.MapNoField, value) != true)) {
                    this.MapNoField = value;
                    this.RaisePropertyChanged("MapNo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxParkLotNum {
            get {
                return this.MaxParkLotNumField;
            }
            set {
                if ((this.MaxParkLotNumField.Equals(value) != true)) {
                    this.MaxParkLotNumField = value;
                    this.RaisePropertyChanged("MaxParkLotNum");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NodeIP {
            get {
                return this.NodeIPField;
            }
            set {
                if ((object.ReferenceEquals(this.NodeIPField, value) != true)) {
                    this.NodeIPField = value;
                    this.RaisePropertyChanged("NodeIP");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.NodeNameField, value) != true)) {
                    this.NodeNameField = value;
                    this.RaisePropertyChanged("NodeName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NodePlace {
            get {
                return this.NodePlaceField;
            }
            set {
                if ((this.NodePlaceField.Equals(value) != true)) {
                    this.NodePlaceField = value;
                    this.RaisePropertyChanged("NodePlace");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkingLightHeight {
            get {
                return this.ParkingLightHeightField;
            }
            set {
                if ((this.ParkingLightHeightField.Equals(value) != true)) {
                    this.ParkingLightHeightField = value;
                    this.RaisePropertyChanged("ParkingLightHeight");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkingLightName {
            get {
                return this.ParkingLightNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkingLightNameField, value) != true)) {
                    this.ParkingLightNameField = value;
                    this.RaisePropertyChanged("ParkingLightName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkingLightNo {
            get {
                return this.ParkingLightNoField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkingLightNoField, value) != true)) {
                    this.ParkingLightNoField = value;
                    this.RaisePropertyChanged("ParkingLightNo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkingLightWidth {
            get {
                return this.ParkingLightWidthField;
            }
            set {
                if ((this.ParkingLightWidthField.Equals(value) != true)) {
                    this.ParkingLightWidthField = value;
                    this.RaisePropertyChanged("ParkingLightWidth");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkingLightX {
            get {
                return this.ParkingLightXField;
            }
            set {
                if ((this.ParkingLightXField.Equals(value) != true)) {
                    this.ParkingLightXField = value;
                    this.RaisePropertyChanged("ParkingLightX");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkingLightY {
            get {
                return this.ParkingLightYField;
            }
            set {
                if ((this.ParkingLightYField.Equals(value) != true)) {
                    this.ParkingLightYField = value;
                    this.RaisePropertyChanged("ParkingLightY");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProbeNo {
            get {
                return this.ProbeNoField;
            }
            set {
                if ((object.ReferenceEquals(this.ProbeNoField, value) != true)) {
                    this.ProbeNoField = value;
                    this.RaisePropertyChanged("ProbeNo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SwitchIP {
            get {
                return this.SwitchIPField;
            }
            set {
                if ((object.ReferenceEquals(this.SwitchIPField, value) != true)) {
                    this.SwitchIPField = value;
                    this.RaisePropertyChanged("SwitchIP");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SwitchName {
            get {
                return this.SwitchNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SwitchNameField, value) != true)) {
                    this.SwitchNameField = value;
                    this.RaisePropertyChanged("SwitchName");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
