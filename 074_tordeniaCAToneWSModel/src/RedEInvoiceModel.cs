namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RedEInvoiceModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Invoice")]
    [System.SerializableAttribute()]
    public class RedEInvoiceModel : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long AutoIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long EInvoiceIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillUuidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UpdateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EInvoiceNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EInvoiceCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime OpenTimeEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime OpenTimeStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicensePlateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AutoId {
            get {
                return this.AutoIdField;
            }
            set {
                if ((this.AutoIdField.Equals(value) != true)) {
                    this.AutoIdField = value;
                    this.RaisePropertyChanged("AutoId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaId {
            get {
                return this.AreaIdField;
            }
            set {
                if ((this.AreaIdField.Equals(value) != true)) {
                    this.AreaIdField = value;
                    this.RaisePropertyChanged("AreaId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EInvoiceNumber {
            get {
                return this.EInvoiceNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.EInvoiceNumberField, value) != true)) {
                    this.EInvoiceNumberField = value;
                    this.RaisePropertyChanged("EInvoiceNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EInvoiceCode {
            get {
                return this.EInvoiceCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.EInvoiceCodeField, value) != true)) {
                    this.EInvoiceCodeField = value;
                    this.RaisePropertyChanged("EInvoiceCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long EInvoiceID {
            get {
                return this.EInvoiceIDField;
            }
            set {
                if ((this.EInvoiceIDField.Equals(value) != true)) {
                    this.EInvoiceIDField = value;
                    this.RaisePropertyChanged("EInvoiceID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateTime {
            get {
                return this.CreateTimeField;
            }
            set {
                if ((this.CreateTimeField.Equals(value) != true)) {
                    this.CreateTimeField = value;
                    this.RaisePropertyChanged("CreateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillNo {
            get {
                return this.BillNoField;
            }
            set {
                if ((object.ReferenceEquals(this.BillNoField, value) != true)) {
                    this.BillNoField = value;
                    this.RaisePropertyChanged("BillNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillUuid {
            get {
                return this.BillUuidField;
            }
            set {
                if ((object.ReferenceEquals(this.BillUuidField, value) != true)) {
                    this.BillUuidField = value;
                    this.RaisePropertyChanged("BillUuid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillId {
            get {
                return this.BillIdField;
            }
            set {
                if ((object.ReferenceEquals(this.BillIdField, value) != true)) {
                    this.BillIdField = value;
                    this.RaisePropertyChanged("BillId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.UpdateTimeField;
            }
            set {
                if ((this.UpdateTimeField.Equals(value) != true)) {
                    this.UpdateTimeField = value;
                    this.RaisePropertyChanged("UpdateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OpenTimeEnd {
            get {
                return this.OpenTimeEndField;
            }
            set {
                if ((this.OpenTimeEndField.Equals(value) != true)) {
                    this.OpenTimeEndField = value;
                    this.RaisePropertyChanged("OpenTimeEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OpenTimeStart {
            get {
                return this.OpenTimeStartField;
            }
            set {
                if ((this.OpenTimeStartField.Equals(value) != true)) {
                    this.OpenTimeStartField = value;
                    this.RaisePropertyChanged("OpenTimeStart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicensePlate {
            get {
                return this.LicensePlateField;
            }
            set {
                if ((object.ReferenceEquals(this.LicensePlateField, value) != true)) {
                    this.LicensePlateField = value;
                    this.RaisePropertyChanged("LicensePlate");
                }
            }
        }
    }
}
