namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RalvifenAdConfigModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Area")]
    [System.SerializableAttribute()]
    public class RalvifenAdConfigModel : ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CityIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CreateOperIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableInLicensePlateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableInPayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PlayInAppField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PlayInFuwuField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PlayInMiniField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PlayInMpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecretField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UpdateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UpdateOperIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AppID {
            get {
                return this.AppIDField;
            }
            set {
                if ((object.ReferenceEquals(this.AppIDField, value) != true)) {
                    this.AppIDField = value;
                    this.RaisePropertyChanged("AppID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID {
            get {
                return this.AreaIDField;
            }
            set {
                if ((this.AreaIDField.Equals(value) != true)) {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CityID {
            get {
                return this.CityIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CityIDField, value) != true)) {
                    this.CityIDField = value;
                    this.RaisePropertyChanged("CityID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateDate {
            get {
                return this.CreateDateField;
            }
            set {
                if ((this.CreateDateField.Equals(value) != true)) {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CreateOperID {
            get {
                return this.CreateOperIDField;
            }
            set {
                if ((this.CreateOperIDField.Equals(value) != true)) {
                    this.CreateOperIDField = value;
                    this.RaisePropertyChanged("CreateOperID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableInLicensePlate {
            get {
                return this.EnableInLicensePlateField;
            }
            set {
                if ((this.EnableInLicensePlateField.Equals(value) != true)) {
                    this.EnableInLicensePlateField = value;
                    this.RaisePropertyChanged("EnableInLicensePlate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableInPay {
            get {
                return this.EnableInPayField;
            }
            set {
                if ((this.EnableInPayField.Equals(value) != true)) {
                    this.EnableInPayField = value;
                    this.RaisePropertyChanged("EnableInPay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkID {
            get {
                return this.ParkIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkIDField, value) != true)) {
                    this.ParkIDField = value;
                    this.RaisePropertyChanged("ParkID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkName {
            get {
                return this.ParkNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkNameField, value) != true)) {
                    this.ParkNameField = value;
                    this.RaisePropertyChanged("ParkName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PlayInApp {
            get {
                return this.PlayInAppField;
            }
            set {
                if ((this.PlayInAppField.Equals(value) != true)) {
                    this.PlayInAppField = value;
                    this.RaisePropertyChanged("PlayInApp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PlayInFuwu {
            get {
                return this.PlayInFuwuField;
            }
            set {
                if ((this.PlayInFuwuField.Equals(value) != true)) {
                    this.PlayInFuwuField = value;
                    this.RaisePropertyChanged("PlayInFuwu");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PlayInMini {
            get {
                return this.PlayInMiniField;
            }
            set {
                if ((this.PlayInMiniField.Equals(value) != true)) {
                    this.PlayInMiniField = value;
                    this.RaisePropertyChanged("PlayInMini");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PlayInMp {
            get {
                return this.PlayInMpField;
            }
            set {
                if ((this.PlayInMpField.Equals(value) != true)) {
                    this.PlayInMpField = value;
                    this.RaisePropertyChanged("PlayInMp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enabled {
            get {
                return this.EnabledField;
            }
            set {
                if ((this.EnabledField.Equals(value) != true)) {
                    this.EnabledField = value;
                    this.RaisePropertyChanged("Enabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Secret {
            get {
                return this.SecretField;
            }
            set {
                if ((object.ReferenceEquals(this.SecretField, value) != true)) {
                    this.SecretField = value;
                    this.RaisePropertyChanged("Secret");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UpdateDate {
            get {
                return this.UpdateDateField;
            }
            set {
                if ((this.UpdateDateField.Equals(value) != true)) {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UpdateOperID {
            get {
                return this.UpdateOperIDField;
            }
            set {
                if ((this.UpdateOperIDField.Equals(value) != true)) {
                    this.UpdateOperIDField = value;
                    this.RaisePropertyChanged("UpdateOperID");
                }
            }
        }
    }
}
