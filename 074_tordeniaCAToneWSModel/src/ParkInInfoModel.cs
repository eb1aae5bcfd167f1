namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParkInInfoModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Car")]
    [System.SerializableAttribute()]
    public class ParkInInfoModel : ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CarNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EnterTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExpiryDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FuncTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IssueDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MobileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkPosiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StartDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkingTimeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkingTime {
            get {
                return this.ParkingTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkingTimeField, value) != true)) {
                    this.ParkingTimeField = value;
                    this.RaisePropertyChanged("ParkingTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CarNo {
            get {
                return this.CarNoField;
            }
            set {
                if ((object.ReferenceEquals(this.CarNoField, value) != true)) {
                    this.CarNoField = value;
                    this.RaisePropertyChanged("CarNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EnterTime {
            get {
                return this.EnterTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.EnterTimeField, value) != true)) {
                    this.EnterTimeField = value;
                    this.RaisePropertyChanged("EnterTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpiryDate {
            get {
                return this.ExpiryDateField;
            }
            set {
                if ((object.ReferenceEquals(this.ExpiryDateField, value) != true)) {
                    this.ExpiryDateField = value;
                    this.RaisePropertyChanged("ExpiryDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FuncType {
            get {
                return this.FuncTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.FuncTypeField, value) != true)) {
                    this.FuncTypeField = value;
                    this.RaisePropertyChanged("FuncType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IssueDate {
            get {
                return this.IssueDateField;
            }
            set {
                if ((object.ReferenceEquals(this.IssueDateField, value) != true)) {
                    this.IssueDateField = value;
                    this.RaisePropertyChanged("IssueDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mobile {
            get {
                return this.MobileField;
            }
            set {
                if ((object.ReferenceEquals(this.MobileField, value) != true)) {
                    this.MobileField = value;
                    this.RaisePropertyChanged("Mobile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumNo {
            get {
                return this.NumNoField;
            }
            set {
                if ((object.ReferenceEquals(this.NumNoField, value) != true)) {
                    this.NumNoField = value;
                    this.RaisePropertyChanged("NumNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkPosi {
            get {
                return this.ParkPosiField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkPosiField, value) != true)) {
                    this.ParkPosiField = value;
                    this.RaisePropertyChanged("ParkPosi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StartDate {
            get {
                return this.StartDateField;
            }
            set {
                if ((object.ReferenceEquals(this.StartDateField, value) != true)) {
                    this.StartDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
    }
}
