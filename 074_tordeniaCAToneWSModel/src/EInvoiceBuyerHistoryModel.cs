namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EInvoiceBuyerHistoryModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Invoice")]
    [System.SerializableAttribute()]
    public class EInvoiceBuyerHistoryModel : ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long AutoIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> CDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CUserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GfdzdhField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GfmcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GfnsrsbhField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GfyhmczhField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LMDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LMUserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneField;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "label")]
        public string Label
        {
            get { return Gfmc; }

            set { }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AutoID {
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
        public System.Nullable<System.DateTime> CDateTime {
            get {
                return this.CDateTimeField;
            }
            set {
                if ((this.CDateTimeField.Equals(value) != true)) {
                    this.CDateTimeField = value;
                    this.RaisePropertyChanged("CDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CUserID {
            get {
                return this.CUserIDField;
            }
            set {
                if ((this.CUserIDField.Equals(value) != true)) {
                    this.CUserIDField = value;
                    this.RaisePropertyChanged("CUserID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Gfdzdh {
            get {
                return this.GfdzdhField;
            }
            set {
                if ((object.ReferenceEquals(this.GfdzdhField, value) != true)) {
                    this.GfdzdhField = value;
                    this.RaisePropertyChanged("Gfdzdh");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Gfmc {
            get {
                return this.GfmcField;
            }
            set {
                if ((object.ReferenceEquals(this.GfmcField, value) != true)) {
                    this.GfmcField = value;
                    this.RaisePropertyChanged("Gfmc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Gfnsrsbh {
            get {
                return this.GfnsrsbhField;
            }
            set {
                if ((object.ReferenceEquals(this.GfnsrsbhField, value) != true)) {
                    this.GfnsrsbhField = value;
                    this.RaisePropertyChanged("Gfnsrsbh");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Gfyhmczh {
            get {
                return this.GfyhmczhField;
            }
            set {
                if ((object.ReferenceEquals(this.GfyhmczhField, value) != true)) {
                    this.GfyhmczhField = value;
                    this.RaisePropertyChanged("Gfyhmczh");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LMDateTime {
            get {
                return this.LMDateTimeField;
            }
            set {
                if ((this.LMDateTimeField.Equals(value) != true)) {
                    this.LMDateTimeField = value;
                    this.RaisePropertyChanged("LMDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LMUserID {
            get {
                return this.LMUserIDField;
            }
            set {
                if ((this.LMUserIDField.Equals(value) != true)) {
                    this.LMUserIDField = value;
                    this.RaisePropertyChanged("LMUserID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone {
            get {
                return this.PhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneField, value) != true)) {
                    this.PhoneField = value;
                    this.RaisePropertyChanged("Phone");
                }
            }
        }
    }
}
