namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// 計費結果統計
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Calc_ParkingCharge", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.WSModel")]
    [System.SerializableAttribute()]
    public class Calc_ParkingCharge : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double AeceivableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double AmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CardInIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ChargeSeqNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double DiscountMoneyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal DiscountRateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int GiveParkTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> InTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicensePlateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double OtherDiscountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double OtherDiscountMoneyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ResultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ScoreMoneyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ShoppingMoneyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VoucherTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeInBarcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ShoppingBillPolicyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CalcIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CalcStartTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CalcEndTimeField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AeceivableStr {
            get { return this.Aeceivable.ToString("F2"); }
            set { }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AmountStr {
            get {
                return this.Amount.ToString("F2");
            }
            set {
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CalcStartTime {
            get {
                return this.CalcStartTimeField;
            }
            set {
                if ((this.CalcStartTimeField.Equals(value) != true)) {
                    this.CalcStartTimeField = value;
                    this.RaisePropertyChanged("CalcStartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CalcEndTime {
            get {
                return this.CalcEndTimeField;
            }
            set {
                if ((this.CalcEndTimeField.Equals(value) != true)) {
                    this.CalcEndTimeField = value;
                    this.RaisePropertyChanged("CalcEndTime");
                }
            }
        }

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
        public double Aeceivable {
            get {
                return this.AeceivableField;
            }
            set {
                if ((this.AeceivableField.Equals(value) != true)) {
                    this.AeceivableField = value;
                    this.RaisePropertyChanged("Aeceivable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Amount {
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
        public int CardInId {
            get {
                return this.CardInIdField;
            }
            set {
                if ((this.CardInIdField.Equals(value) != true)) {
                    this.CardInIdField = value;
                    this.RaisePropertyChanged("CardInId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardNo {
            get {
                return this.CardNoField;
            }
            set {
                if ((object.ReferenceEquals(this.CardNoField, value) != true)) {
                    this.CardNoField = value;
                    this.RaisePropertyChanged("CardNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardId {
            get {
                return this.CardIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CardIdField, value) != true)) {
                    this.CardIdField = value;
                    this.RaisePropertyChanged("CardId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ChargeSeqNo {
            get {
                return this.ChargeSeqNoField;
            }
            set {
                if ((this.ChargeSeqNoField.Equals(value) != true)) {
                    this.ChargeSeqNoField = value;
                    this.RaisePropertyChanged("ChargeSeqNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DiscountMoney {
            get {
                return this.DiscountMoneyField;
            }
            set {
                if ((this.DiscountMoneyField.Equals(value) != true)) {
                    this.DiscountMoneyField = value;
                    this.RaisePropertyChanged("DiscountMoney");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DiscountRate {
            get {
                return this.DiscountRateField;
            }
            set {
                if ((this.DiscountRateField.Equals(value) != true)) {
                    this.DiscountRateField = value;
                    this.RaisePropertyChanged("DiscountRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GiveParkTime {
            get {
                return this.GiveParkTimeField;
            }
            set {
                if ((this.GiveParkTimeField.Equals(value) != true)) {
                    this.GiveParkTimeField = value;
                    this.RaisePropertyChanged("GiveParkTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> InTime {
            get {
                return this.InTimeField;
            }
            set {
                if ((this.InTimeField.Equals(value) != true)) {
                    this.InTimeField = value;
                    this.RaisePropertyChanged("InTime");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Msg {
            get {
                return this.MsgField;
            }
            set {
                if ((object.ReferenceEquals(this.MsgField, value) != true)) {
                    this.MsgField = value;
                    this.RaisePropertyChanged("Msg");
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
        public string OrderNo {
            get {
                return this.OrderNoField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderNoField, value) != true)) {
                    this.OrderNoField = value;
                    this.RaisePropertyChanged("OrderNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OtherDiscount {
            get {
                return this.OtherDiscountField;
            }
            set {
                if ((this.OtherDiscountField.Equals(value) != true)) {
                    this.OtherDiscountField = value;
                    this.RaisePropertyChanged("OtherDiscount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OtherDiscountMoney {
            get {
                return this.OtherDiscountMoneyField;
            }
            set {
                if ((this.OtherDiscountMoneyField.Equals(value) != true)) {
                    this.OtherDiscountMoneyField = value;
                    this.RaisePropertyChanged("OtherDiscountMoney");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Result {
            get {
                return this.ResultField;
            }
            set {
                if ((this.ResultField.Equals(value) != true)) {
                    this.ResultField = value;
                    this.RaisePropertyChanged("Result");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ScoreMoney {
            get {
                return this.ScoreMoneyField;
            }
            set {
                if ((this.ScoreMoneyField.Equals(value) != true)) {
                    this.ScoreMoneyField = value;
                    this.RaisePropertyChanged("ScoreMoney");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ShoppingMoney {
            get {
                return this.ShoppingMoneyField;
            }
            set {
                if ((this.ShoppingMoneyField.Equals(value) != true)) {
                    this.ShoppingMoneyField = value;
                    this.RaisePropertyChanged("ShoppingMoney");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VoucherType {
            get {
                return this.VoucherTypeField;
            }
            set {
                if ((this.VoucherTypeField.Equals(value) != true)) {
                    this.VoucherTypeField = value;
                    this.RaisePropertyChanged("VoucherType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludeInBarcode {
            get {
                return this.IncludeInBarcodeField;
            }
            set {
                if ((this.IncludeInBarcodeField.Equals(value) != true)) {
                    this.IncludeInBarcodeField = value;
                    this.RaisePropertyChanged("IncludeInBarcode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ShoppingBillPolicy {
            get {
                return this.ShoppingBillPolicyField;
            }
            set {
                if ((this.ShoppingBillPolicyField.Equals(value) != true)) {
                    this.ShoppingBillPolicyField = value;
                    this.RaisePropertyChanged("ShoppingBillPolicy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CalcID {
            get {
                return this.CalcIDField;
            }
            set {
                if ((this.CalcIDField.Equals(value) != true)) {
                    this.CalcIDField = value;
                    this.RaisePropertyChanged("CalcID");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler prevPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler currPropertyChanged = this.propertyChangedField;
                do {
                    prevPropertyChanged = currPropertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler newPropertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(prevPropertyChanged, value)));
                    currPropertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, newPropertyChanged, prevPropertyChanged);
                } 
                while ((object.ReferenceEquals(currPropertyChanged, prevPropertyChanged) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler prevPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler currPropertyChanged = this.propertyChangedField;
                do {
                    prevPropertyChanged = currPropertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler newPropertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(prevPropertyChanged, value)));
                    currPropertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, newPropertyChanged, prevPropertyChanged);
                } 
                while ((object.ReferenceEquals(currPropertyChanged, prevPropertyChanged) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler eh = this.propertyChangedField;
            if ((eh != null)) {
                eh(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
