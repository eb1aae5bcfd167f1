namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessSetModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.BusinessSet")]
    [System.SerializableAttribute()]
    public class BusinessSetModel : tordenia.CATone.WSModel.ResultData, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BusinessIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BusinessNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CreateOperIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DiscountAmountBalanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DiscountTimeBalanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NeedPurchaseDiscountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IfConsumeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IfScoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LoginFailNumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PswField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemarkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UpdateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UpdateOperIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowSetFreePeriodOnDiscountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowUseFixExpirationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DiscountPeriodBeginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DiscountPeriodEndField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkID {
            get {
                return this.ParkIDField;
            }
            set {
                if ((this.ParkIDField.Equals(value) != true)) {
                    this.ParkIDField = value;
                    this.RaisePropertyChanged("ParkID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BusinessID {
            get {
                return this.BusinessIDField;
            }
            set {
                if ((this.BusinessIDField.Equals(value) != true)) {
                    this.BusinessIDField = value;
                    this.RaisePropertyChanged("BusinessID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BusinessName {
            get {
                return this.BusinessNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BusinessNameField, value) != true)) {
                    this.BusinessNameField = value;
                    this.RaisePropertyChanged("BusinessName");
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
        public int DiscountAmountBalance {
            get {
                return this.DiscountAmountBalanceField;
            }
            set {
                if ((this.DiscountAmountBalanceField.Equals(value) != true)) {
                    this.DiscountAmountBalanceField = value;
                    this.RaisePropertyChanged("DiscountAmountBalance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DiscountTimeBalance {
            get {
                return this.DiscountTimeBalanceField;
            }
            set {
                if ((this.DiscountTimeBalanceField.Equals(value) != true)) {
                    this.DiscountTimeBalanceField = value;
                    this.RaisePropertyChanged("DiscountTimeBalance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NeedPurchaseDiscount {
            get {
                return this.NeedPurchaseDiscountField;
            }
            set {
                if ((this.NeedPurchaseDiscountField.Equals(value) != true)) {
                    this.NeedPurchaseDiscountField = value;
                    this.RaisePropertyChanged("NeedPurchaseDiscount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IfConsume {
            get {
                return this.IfConsumeField;
            }
            set {
                if ((this.IfConsumeField.Equals(value) != true)) {
                    this.IfConsumeField = value;
                    this.RaisePropertyChanged("IfConsume");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IfScore {
            get {
                return this.IfScoreField;
            }
            set {
                if ((this.IfScoreField.Equals(value) != true)) {
                    this.IfScoreField = value;
                    this.RaisePropertyChanged("IfScore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LoginFailNum {
            get {
                return this.LoginFailNumField;
            }
            set {
                if ((this.LoginFailNumField.Equals(value) != true)) {
                    this.LoginFailNumField = value;
                    this.RaisePropertyChanged("LoginFailNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Psw {
            get {
                return this.PswField;
            }
            set {
                if ((object.ReferenceEquals(this.PswField, value) != true)) {
                    this.PswField = value;
                    this.RaisePropertyChanged("Psw");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark {
            get {
                return this.RemarkField;
            }
            set {
                if ((object.ReferenceEquals(this.RemarkField, value) != true)) {
                    this.RemarkField = value;
                    this.RaisePropertyChanged("Remark");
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowSetFreePeriodOnDiscount {
            get {
                return this.AllowSetFreePeriodOnDiscountField;
            }
            set {
                if ((this.AllowSetFreePeriodOnDiscountField.Equals(value) != true)) {
                    this.AllowSetFreePeriodOnDiscountField = value;
                    this.RaisePropertyChanged("AllowSetFreePeriodOnDiscount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowUseFixExpirationDate {
            get {
                return this.AllowUseFixExpirationDateField;
            }
            set {
                if ((this.AllowUseFixExpirationDateField.Equals(value) != true)) {
                    this.AllowUseFixExpirationDateField = value;
                    this.RaisePropertyChanged("AllowUseFixExpirationDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DiscountPeriodBegin {
            get {
                return this.DiscountPeriodBeginField;
            }
            set {
                if ((this.DiscountPeriodBeginField.Equals(value) != true)) {
                    this.DiscountPeriodBeginField = value;
                    this.RaisePropertyChanged("DiscountPeriodBegin");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DiscountPeriodEnd {
            get {
                return this.DiscountPeriodEndField;
            }
            set {
                if ((this.DiscountPeriodEndField.Equals(value) != true)) {
                    this.DiscountPeriodEndField = value;
                    this.RaisePropertyChanged("DiscountPeriodEnd");
                }
            }
        }

        [DataMember()]
        public bool DiscountByTollDevice { get; set; }

        public TollDeviceModel CurrentTollDevice { get; set; }
    }
}
