namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RefundOrderConditionModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Order")]
    [System.SerializableAttribute()]
    public class RefundOrderConditionModel : RefundOrderModel {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime InDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime OutDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ChargeStartTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PayType PayTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime RefundTimeEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime RefundTimeStartField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GiveParkTime
        {
            get {
                string str;
                try
                {
                    System.TimeSpan ts = OutDate - ChargeStartTime;
                    str = ts.Days + "天" + ts.Hours + "小时" + ts.Minutes + "分" + ts.Seconds + "秒";
                }
                catch (System.Exception)
                {
                    str = "";
                }

                return str;
            }

            set { }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SDateTimeStr
        {
            get { return SDateTime.ToString("yyyy-MM-dd HH:mm:ss"); }

            set { }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((this.AmountField.Equals(value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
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
        public string AreaName {
            get {
                return this.AreaNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AreaNameField, value) != true)) {
                    this.AreaNameField = value;
                    this.RaisePropertyChanged("AreaName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BarCode {
            get {
                return this.BarCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.BarCodeField, value) != true)) {
                    this.BarCodeField = value;
                    this.RaisePropertyChanged("BarCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime InDate {
            get {
                return this.InDateField;
            }
            set {
                if ((this.InDateField.Equals(value) != true)) {
                    this.InDateField = value;
                    this.RaisePropertyChanged("InDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OutDate {
            get {
                return this.OutDateField;
            }
            set {
                if ((this.OutDateField.Equals(value) != true)) {
                    this.OutDateField = value;
                    this.RaisePropertyChanged("OutDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ChargeStartTime {
            get {
                return this.ChargeStartTimeField;
            }
            set {
                if ((this.ChargeStartTimeField.Equals(value) != true)) {
                    this.ChargeStartTimeField = value;
                    this.RaisePropertyChanged("ChargeStartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PayType PayType {
            get {
                return this.PayTypeField;
            }
            set {
                if ((this.PayTypeField.Equals(value) != true)) {
                    this.PayTypeField = value;
                    this.RaisePropertyChanged("PayType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RefundTimeEnd {
            get {
                return this.RefundTimeEndField;
            }
            set {
                if ((this.RefundTimeEndField.Equals(value) != true)) {
                    this.RefundTimeEndField = value;
                    this.RaisePropertyChanged("RefundTimeEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RefundTimeStart {
            get {
                return this.RefundTimeStartField;
            }
            set {
                if ((this.RefundTimeStartField.Equals(value) != true)) {
                    this.RefundTimeStartField = value;
                    this.RaisePropertyChanged("RefundTimeStart");
                }
            }
        }
    }
}
