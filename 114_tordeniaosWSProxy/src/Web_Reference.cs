namespace tordenia.os.WSProxy {
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Pay_Order))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityBaseOfPay_Order", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public class EntityBaseOfPay_Order : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Pay_Order", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public class Pay_Order : EntityBaseOfPay_Order {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarCodeField;
        
        private int VoucherTypeField;
        
        private long CardInIdField;
        
        private int PayTypeField;
        
        private double AeceivableField;
        
        private double AmountField;
        
        private int StatusField;
        
        private int SourceFlagField;
        
        private System.DateTime InDateField;
        
        private System.DateTime OutDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkstationNoField;
        
        private int OperIDField;
        
        private int ChargeSeqNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardIDField;
        
        private int CardMaterialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardNoField;
        
        private double ScoreMoneyField;
        
        private double ShoppingMoneyField;
        
        private double DiscountMoneyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Trade_NoField;
        
        private System.Nullable<System.DateTime> Trade_TimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AlipayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicensePlateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InDate_StrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GiveParkTimeStrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OutDateStrField;
        
        private System.DateTime ChargeStartTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ChargeStartTimeStrField;
        
        private PayRequestSource PayRequestSourceField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public long CardInId {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int PayType {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public int SourceFlag {
            get {
                return this.SourceFlagField;
            }
            set {
                if ((this.SourceFlagField.Equals(value) != true)) {
                    this.SourceFlagField = value;
                    this.RaisePropertyChanged("SourceFlag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string WorkstationNo {
            get {
                return this.WorkstationNoField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkstationNoField, value) != true)) {
                    this.WorkstationNoField = value;
                    this.RaisePropertyChanged("WorkstationNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public int OperID {
            get {
                return this.OperIDField;
            }
            set {
                if ((this.OperIDField.Equals(value) != true)) {
                    this.OperIDField = value;
                    this.RaisePropertyChanged("OperID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string CardID {
            get {
                return this.CardIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CardIDField, value) != true)) {
                    this.CardIDField = value;
                    this.RaisePropertyChanged("CardID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public int CardMaterial {
            get {
                return this.CardMaterialField;
            }
            set {
                if ((this.CardMaterialField.Equals(value) != true)) {
                    this.CardMaterialField = value;
                    this.RaisePropertyChanged("CardMaterial");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string Trade_No {
            get {
                return this.Trade_NoField;
            }
            set {
                if ((object.ReferenceEquals(this.Trade_NoField, value) != true)) {
                    this.Trade_NoField = value;
                    this.RaisePropertyChanged("Trade_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public System.Nullable<System.DateTime> Trade_Time {
            get {
                return this.Trade_TimeField;
            }
            set {
                if ((this.Trade_TimeField.Equals(value) != true)) {
                    this.Trade_TimeField = value;
                    this.RaisePropertyChanged("Trade_Time");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string Alipay {
            get {
                return this.AlipayField;
            }
            set {
                if ((object.ReferenceEquals(this.AlipayField, value) != true)) {
                    this.AlipayField = value;
                    this.RaisePropertyChanged("Alipay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string StatusName {
            get {
                return this.StatusNameField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusNameField, value) != true)) {
                    this.StatusNameField = value;
                    this.RaisePropertyChanged("StatusName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string InDate_Str {
            get {
                return this.InDate_StrField;
            }
            set {
                if ((object.ReferenceEquals(this.InDate_StrField, value) != true)) {
                    this.InDate_StrField = value;
                    this.RaisePropertyChanged("InDate_Str");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string GiveParkTimeStr {
            get {
                return this.GiveParkTimeStrField;
            }
            set {
                if ((object.ReferenceEquals(this.GiveParkTimeStrField, value) != true)) {
                    this.GiveParkTimeStrField = value;
                    this.RaisePropertyChanged("GiveParkTimeStr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string OutDateStr {
            get {
                return this.OutDateStrField;
            }
            set {
                if ((object.ReferenceEquals(this.OutDateStrField, value) != true)) {
                    this.OutDateStrField = value;
                    this.RaisePropertyChanged("OutDateStr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string ChargeStartTimeStr {
            get {
                return this.ChargeStartTimeStrField;
            }
            set {
                if ((object.ReferenceEquals(this.ChargeStartTimeStrField, value) != true)) {
                    this.ChargeStartTimeStrField = value;
                    this.RaisePropertyChanged("ChargeStartTimeStr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public PayRequestSource PayRequestSource {
            get {
                return this.PayRequestSourceField;
            }
            set {
                if ((this.PayRequestSourceField.Equals(value) != true)) {
                    this.PayRequestSourceField = value;
                    this.RaisePropertyChanged("PayRequestSource");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class InChargeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string BarCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int VoucherType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PhoneNumber;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string WSNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int Ver;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int SourceFlag;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int OperID;
        
        public InChargeRequestBody() {
        }
        
        public InChargeRequestBody(string BarCode, int VoucherType, string PhoneNumber, string WSNo, int Ver, int SourceFlag, int OperID) {
            this.BarCode = BarCode;
            this.VoucherType = VoucherType;
            this.PhoneNumber = PhoneNumber;
            this.WSNo = WSNo;
            this.Ver = Ver;
            this.SourceFlag = SourceFlag;
            this.OperID = OperID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InChargeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InChargeResponse", Namespace="http://tempuri.org/", Order=0)]
        public tordenia.os.WSProxy.InChargeResponseBody Body;
        
        public InChargeResponse() {
        }
        
        public InChargeResponse(tordenia.os.WSProxy.InChargeResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetTollInfoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Voucher;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string OrderNo;
        
        public GetTollInfoRequestBody() {
        }
        
        public GetTollInfoRequestBody(string Voucher, string OrderNo) {
            this.Voucher = Voucher;
            this.OrderNo = OrderNo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InChargeByOrderNoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InChargeByOrderNo", Namespace="http://tempuri.org/", Order=0)]
        public tordenia.os.WSProxy.InChargeByOrderNoRequestBody Body;
        
        public InChargeByOrderNoRequest() {
        }
        
        public InChargeByOrderNoRequest(tordenia.os.WSProxy.InChargeByOrderNoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class InChargeByOrderNoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string OrderNo;
        
        public InChargeByOrderNoRequestBody() {
        }
        
        public InChargeByOrderNoRequestBody(string OrderNo) {
            this.OrderNo = OrderNo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InChargeByOrderNoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InChargeByOrderNoResponse", Namespace="http://tempuri.org/", Order=0)]
        public tordenia.os.WSProxy.InChargeByOrderNoResponseBody Body;
        
        public InChargeByOrderNoResponse() {
        }
        
        public InChargeByOrderNoResponse(tordenia.os.WSProxy.InChargeByOrderNoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDiscountRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDiscount", Namespace="http://tempuri.org/", Order=0)]
        public tordenia.os.WSProxy.GetDiscountRequestBody Body;

        public GetDiscountRequest() {
        }

        public GetDiscountRequest(tordenia.os.WSProxy.GetDiscountRequestBody Body) {
            this.Body = Body;
        }
    }
}
