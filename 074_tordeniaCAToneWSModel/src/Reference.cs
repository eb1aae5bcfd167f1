namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QualatiaChargingModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Order")]
    public partial class QualatiaChargingModel : ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PlateNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StartTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EndTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long CharingTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StationIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StationNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StationNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float PowerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float ElecMoneyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float ServiceMoneyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkOverTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] CarNumsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkId {
            get {
                return this.ParkIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkIdField, value) != true)) {
                    this.ParkIdField = value;
                    this.RaisePropertyChanged("ParkId");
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
        public string PlateNo {
            get {
                return this.PlateNoField;
            }
            set {
                if ((string.Equals(this.PlateNoField, value) != true)) {
                    this.PlateNoField = value;
                    this.RaisePropertyChanged("PlateNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StartTime {
            get {
                return this.StartTimeField;
            }
            set {
                if ((string.Equals(this.StartTimeField, value) != true)) {
                    this.StartTimeField = value;
                    this.RaisePropertyChanged("StartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EndTime {
            get {
                return this.EndTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.EndTimeField, value) != true)) {
                    this.EndTimeField = value;
                    this.RaisePropertyChanged("EndTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CharingTime {
            get {
                return this.CharingTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.CharingTimeField, value) != true)) {
                    this.CharingTimeField = value;
                    this.RaisePropertyChanged("CharingTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StationId {
            get {
                return this.StationIdField;
            }
            set {
                if ((object.ReferenceEquals(this.StationIdField, value) != true)) {
                    this.StationIdField = value;
                    this.RaisePropertyChanged("StationId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StationNo {
            get {
                return this.StationNoField;
            }
            set {
                if ((object.ReferenceEquals(this.StationNoField, value) != true)) {
                    this.StationNoField = value;
                    this.RaisePropertyChanged("StationNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StationName {
            get {
                return this.StationNameField;
            }
            set {
                if ((object.ReferenceEquals(this.StationNameField, value) != true)) {
                    this.StationNameField = value;
                    this.RaisePropertyChanged("StationName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Power {
            get {
                return this.PowerField;
            }
            set {
                if ((object.ReferenceEquals(this.PowerField, value) != true)) {
                    this.PowerField = value;
                    this.RaisePropertyChanged("Power");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float ElecMoney {
            get {
                return this.ElecMoneyField;
            }
            set {
                if ((object.ReferenceEquals(this.ElecMoneyField, value) != true)) {
                    this.ElecMoneyField = value;
                    this.RaisePropertyChanged("ElecMoney");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float ServiceMoney {
            get {
                return this.ServiceMoneyField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceMoneyField, value) != true)) {
                    this.ServiceMoneyField = value;
                    this.RaisePropertyChanged("ServiceMoney");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkOverTime {
            get {
                return this.ParkOverTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkOverTimeField, value) != true)) {
                    this.ParkOverTimeField = value;
                    this.RaisePropertyChanged("ParkOverTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] CarNums {
            get {
                return this.CarNumsField;
            }
            set {
                if ((object.ReferenceEquals(this.CarNumsField, value) != true)) {
                    this.CarNumsField = value;
                    this.RaisePropertyChanged("CarNums");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTollListResult", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.WSModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class GetTollListResult : ResultData, System.ComponentModel.INotifyPropertyChanged  {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Park_OtherDiscount[] OtherDiscountListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Park_ShoppingBill[] ShoppingBillListField;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public Park_OtherDiscount[] OtherDiscountList {
            get {
                return this.OtherDiscountListField;
            }
            set {
                if ((object.ReferenceEquals(this.OtherDiscountListField, value) != true)) {
                    this.OtherDiscountListField = value;
                    this.RaisePropertyChanged("OtherDiscountList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public Park_ShoppingBill[] ShoppingBillList {
            get {
                return this.ShoppingBillListField;
            }
            set {
                if ((object.ReferenceEquals(this.ShoppingBillListField, value) != true)) {
                    this.ShoppingBillListField = value;
                    this.RaisePropertyChanged("ShoppingBillList");
                }
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityBaseOfPark_OtherDiscount", Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Park_OtherDiscount))]
    public partial class EntityBaseOfPark_OtherDiscount : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Park_OtherDiscount", Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class Park_OtherDiscount : EntityBaseOfPark_OtherDiscount {
        
        private long AutoIDField;
        
        private long CardInOutIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkstationNoField;
        
        private System.DateTime BarcodeEndDTField;
        
        private System.DateTime UseDatetimeField;
        
        private decimal BarcodeDiscountMoneyField;
        
        private decimal RealDiscountField;
        
        private int ChargeSeqNoField;
        
        private bool UsedField;
        
        private int RecordTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long CardInOutId {
            get {
                return this.CardInOutIdField;
            }
            set {
                if ((this.CardInOutIdField.Equals(value) != true)) {
                    this.CardInOutIdField = value;
                    this.RaisePropertyChanged("CardInOutId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime BarcodeEndDT {
            get {
                return this.BarcodeEndDTField;
            }
            set {
                if ((this.BarcodeEndDTField.Equals(value) != true)) {
                    this.BarcodeEndDTField = value;
                    this.RaisePropertyChanged("BarcodeEndDT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.DateTime UseDatetime {
            get {
                return this.UseDatetimeField;
            }
            set {
                if ((this.UseDatetimeField.Equals(value) != true)) {
                    this.UseDatetimeField = value;
                    this.RaisePropertyChanged("UseDatetime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public decimal BarcodeDiscountMoney {
            get {
                return this.BarcodeDiscountMoneyField;
            }
            set {
                if ((this.BarcodeDiscountMoneyField.Equals(value) != true)) {
                    this.BarcodeDiscountMoneyField = value;
                    this.RaisePropertyChanged("BarcodeDiscountMoney");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public decimal RealDiscount {
            get {
                return this.RealDiscountField;
            }
            set {
                if ((this.RealDiscountField.Equals(value) != true)) {
                    this.RealDiscountField = value;
                    this.RaisePropertyChanged("RealDiscount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public bool Used {
            get {
                return this.UsedField;
            }
            set {
                if ((this.UsedField.Equals(value) != true)) {
                    this.UsedField = value;
                    this.RaisePropertyChanged("Used");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public int RecordType {
            get {
                return this.RecordTypeField;
            }
            set {
                if ((this.RecordTypeField.Equals(value) != true)) {
                    this.RecordTypeField = value;
                    this.RaisePropertyChanged("RecordType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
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
    }
    
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityBaseOfPark_ShoppingBill", Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Park_ShoppingBill))]
    public partial class EntityBaseOfPark_ShoppingBill : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Park_ShoppingBill", Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class Park_ShoppingBill : EntityBaseOfPark_ShoppingBill {
        
        private long ShoppingBillIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShoppingBillNumberField;
        
        private System.DateTime ShoppingDateTimeField;
        
        private decimal ShoppingMoneyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardNoField;
        
        private int BusinessIDField;
        
        private int DiscountIDField;
        
        private int ShoppingDevIDField;
        
        private int RecordTypeField;
        
        private decimal CalcAmountField;
        
        private decimal RealAmountField;
        
        private int UsedTypeField;
        
        private System.DateTime CalcDatetimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkstationNoField;
        
        private int ChargeSeqNoField;
        
        private bool UsedField;
        
        private System.DateTime UseDatetimeField;
        
        private int SourceFlagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long ShoppingBillID {
            get {
                return this.ShoppingBillIDField;
            }
            set {
                if ((this.ShoppingBillIDField.Equals(value) != true)) {
                    this.ShoppingBillIDField = value;
                    this.RaisePropertyChanged("ShoppingBillID");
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ShoppingBillNumber {
            get {
                return this.ShoppingBillNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ShoppingBillNumberField, value) != true)) {
                    this.ShoppingBillNumberField = value;
                    this.RaisePropertyChanged("ShoppingBillNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime ShoppingDateTime {
            get {
                return this.ShoppingDateTimeField;
            }
            set {
                if ((this.ShoppingDateTimeField.Equals(value) != true)) {
                    this.ShoppingDateTimeField = value;
                    this.RaisePropertyChanged("ShoppingDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public decimal ShoppingMoney {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public int DiscountID {
            get {
                return this.DiscountIDField;
            }
            set {
                if ((this.DiscountIDField.Equals(value) != true)) {
                    this.DiscountIDField = value;
                    this.RaisePropertyChanged("DiscountID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public int ShoppingDevID {
            get {
                return this.ShoppingDevIDField;
            }
            set {
                if ((this.ShoppingDevIDField.Equals(value) != true)) {
                    this.ShoppingDevIDField = value;
                    this.RaisePropertyChanged("ShoppingDevID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int RecordType {
            get {
                return this.RecordTypeField;
            }
            set {
                if ((this.RecordTypeField.Equals(value) != true)) {
                    this.RecordTypeField = value;
                    this.RaisePropertyChanged("RecordType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public decimal CalcAmount {
            get {
                return this.CalcAmountField;
            }
            set {
                if ((this.CalcAmountField.Equals(value) != true)) {
                    this.CalcAmountField = value;
                    this.RaisePropertyChanged("CalcAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public decimal RealAmount {
            get {
                return this.RealAmountField;
            }
            set {
                if ((this.RealAmountField.Equals(value) != true)) {
                    this.RealAmountField = value;
                    this.RaisePropertyChanged("RealAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public int UsedType {
            get {
                return this.UsedTypeField;
            }
            set {
                if ((this.UsedTypeField.Equals(value) != true)) {
                    this.UsedTypeField = value;
                    this.RaisePropertyChanged("UsedType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public System.DateTime CalcDatetime {
            get {
                return this.CalcDatetimeField;
            }
            set {
                if ((this.CalcDatetimeField.Equals(value) != true)) {
                    this.CalcDatetimeField = value;
                    this.RaisePropertyChanged("CalcDatetime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public bool Used {
            get {
                return this.UsedField;
            }
            set {
                if ((this.UsedField.Equals(value) != true)) {
                    this.UsedField = value;
                    this.RaisePropertyChanged("Used");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public System.DateTime UseDatetime {
            get {
                return this.UseDatetimeField;
            }
            set {
                if ((this.UseDatetimeField.Equals(value) != true)) {
                    this.UseDatetimeField = value;
                    this.RaisePropertyChanged("UseDatetime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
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
    }
}
