namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    using System;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicensePlateModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.LicensePlate")]
    [System.SerializableAttribute()]
    public class LicensePlateModel : tordenia.CATone.WSModel.ResultData, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicensePlateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicenseColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OpenIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MonthlyCardIDsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long SeqNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LockStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NoPswPayStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UpdateDateField;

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
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((this.IsDefaultField.Equals(value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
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
        public string LicenseColor {
            get {
                return this.LicenseColorField;
            }
            set {
                if ((object.ReferenceEquals(this.LicenseColorField, value) != true)) {
                    this.LicenseColorField = value;
                    this.RaisePropertyChanged("LicenseColor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OpenID {
            get {
                return this.OpenIDField;
            }
            set {
                if ((object.ReferenceEquals(this.OpenIDField, value) != true)) {
                    this.OpenIDField = value;
                    this.RaisePropertyChanged("OpenID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonthlyCardIDs {
            get {
                return this.MonthlyCardIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.MonthlyCardIDsField, value) != true)) {
                    this.MonthlyCardIDsField = value;
                    this.RaisePropertyChanged("MonthlyCardIDs");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SeqNo {
            get {
                return this.SeqNoField;
            }
            set {
                if ((this.SeqNoField.Equals(value) != true)) {
                    this.SeqNoField = value;
                    this.RaisePropertyChanged("SeqNo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LockStatus {
            get {
                return this.LockStatusField;
            }
            set {
                if ((this.LockStatusField.Equals(value) != true)) {
                    this.LockStatusField = value;
                    this.RaisePropertyChanged("LockStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NoPswPayStatus {
            get {
                return this.NoPswPayStatusField;
            }
            set {
                if ((this.NoPswPayStatusField.Equals(value) != true)) {
                    this.NoPswPayStatusField = value;
                    this.RaisePropertyChanged("NoPswPayStatus");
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
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EndTimeField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler current;
                System.ComponentModel.PropertyChangedEventHandler comparand;
                current = this.PropertyChangedEvent;
                do {
                    comparand = current;
                    System.ComponentModel.PropertyChangedEventHandler combined = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, combined, comparand);
                }
                while ((current != comparand));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler current;
                System.ComponentModel.PropertyChangedEventHandler comparand;
                current = this.PropertyChangedEvent;
                do {
                    comparand = current;
                    System.ComponentModel.PropertyChangedEventHandler remaining = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, remaining, comparand);
                }
                while ((current != comparand));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTime {
            get {
                return this.StartTimeField;
            }
            set {
                if ((this.StartTimeField.Equals(value) != true)) {
                    this.StartTimeField = value;
                    this.RaisePropertyChanged("StartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndTime {
            get {
                return this.EndTimeField;
            }
            set {
                if ((this.EndTimeField.Equals(value) != true)) {
                    this.EndTimeField = value;
                    this.RaisePropertyChanged("EndTime");
                }
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleOrderModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Order")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(tordenia.CATone.WSModel.OrderModel))]
    [System.SerializableAttribute()]
    public class SimpleOrderModel : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanOpenEInvoiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long EInvoiceIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EInvoiceStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OrderStatus StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TradeTimeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="TradeTimeStr", EmitDefaultValue=false)]
        public string TradeTimeStr {
            get {
                return TradeTime.ToString("yyyy.MM.dd HH:mm");
            }
            set {
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EInvoiceStatusName {
            get {
                return (tordenia.Util.InvoiceUtil.GetEInvoiceStatusName(this.EInvoiceStatus));
            }
            set {
            }
        }
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PayType PayTypeField;
        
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
        public bool CanOpenEInvoice {
            get {
                return this.CanOpenEInvoiceField;
            }
            set {
                if ((this.CanOpenEInvoiceField.Equals(value) != true)) {
                    this.CanOpenEInvoiceField = value;
                    this.RaisePropertyChanged("CanOpenEInvoice");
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
        public int EInvoiceStatus {
            get {
                return this.EInvoiceStatusField;
            }
            set {
                if ((this.EInvoiceStatusField.Equals(value) != true)) {
                    this.EInvoiceStatusField = value;
                    this.RaisePropertyChanged("EInvoiceStatus");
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
        public OrderStatus Status {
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
        public System.DateTime TradeTime {
            get {
                return this.TradeTimeField;
            }
            set {
                if ((this.TradeTimeField.Equals(value) != true)) {
                    this.TradeTimeField = value;
                    this.RaisePropertyChanged("TradeTime");
                }
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SysLogBase", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Log")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(tordenia.CATone.WSModel.SysLogModel))]
    [System.SerializableAttribute()]
    public class SysLogBase : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorDescField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LogID1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LogID2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OperIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OperResultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long SeqNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkStationNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorDesc {
            get {
                return this.ErrorDescField;
            }
            set {
                this.ErrorDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LogID1 {
            get {
                return this.LogID1Field;
            }
            set {
                this.LogID1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LogID2 {
            get {
                return this.LogID2Field;
            }
            set {
                this.LogID2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OperID {
            get {
                return this.OperIDField;
            }
            set {
                this.OperIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OperResult {
            get {
                return this.OperResultField;
            }
            set {
                this.OperResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SeqNo {
            get {
                return this.SeqNoField;
            }
            set {
                this.SeqNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkStationNo {
            get {
                return this.WorkStationNoField;
            }
            set {
                this.WorkStationNoField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SysLogModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Log")]
    [System.SerializableAttribute()]
    public class SysLogModel : tordenia.CATone.WSModel.SysLogBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Log1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Log2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime OperTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhotoFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhotoMD5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PhotoSizeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorID {
            get {
                return this.ErrorIDField;
            }
            set {
                if ((this.ErrorIDField.Equals(value) != true)) {
                    this.ErrorIDField = value;
                    this.RaisePropertyChanged("ErrorID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Level {
            get {
                return this.LevelField;
            }
            set {
                if ((this.LevelField.Equals(value) != true)) {
                    this.LevelField = value;
                    this.RaisePropertyChanged("Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Log1 {
            get {
                return this.Log1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Log1Field, value) != true)) {
                    this.Log1Field = value;
                    this.RaisePropertyChanged("Log1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Log2 {
            get {
                return this.Log2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Log2Field, value) != true)) {
                    this.Log2Field = value;
                    this.RaisePropertyChanged("Log2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OperTime {
            get {
                return this.OperTimeField;
            }
            set {
                if ((this.OperTimeField.Equals(value) != true)) {
                    this.OperTimeField = value;
                    this.RaisePropertyChanged("OperTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhotoFile {
            get {
                return this.PhotoFileField;
            }
            set {
                if ((object.ReferenceEquals(this.PhotoFileField, value) != true)) {
                    this.PhotoFileField = value;
                    this.RaisePropertyChanged("PhotoFile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhotoMD5 {
            get {
                return this.PhotoMD5Field;
            }
            set {
                if ((object.ReferenceEquals(this.PhotoMD5Field, value) != true)) {
                    this.PhotoMD5Field = value;
                    this.RaisePropertyChanged("PhotoMD5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PhotoSize {
            get {
                return this.PhotoSizeField;
            }
            set {
                if ((this.PhotoSizeField.Equals(value) != true)) {
                    this.PhotoSizeField = value;
                    this.RaisePropertyChanged("PhotoSize");
                }
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParkInEventTotalModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Car")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkOutEventTotalModel))]
    [System.SerializableAttribute()]
    public class ParkInEventTotalModel : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ControllerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NoOKTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NoOpenGateTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NoRightTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OKTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TimeoutTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TotalField;
        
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
        public string ControllerName {
            get {
                return this.ControllerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ControllerNameField, value) != true)) {
                    this.ControllerNameField = value;
                    this.RaisePropertyChanged("ControllerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NoOKTotal {
            get {
                return this.NoOKTotalField;
            }
            set {
                if ((this.NoOKTotalField.Equals(value) != true)) {
                    this.NoOKTotalField = value;
                    this.RaisePropertyChanged("NoOKTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NoOpenGateTotal {
            get {
                return this.NoOpenGateTotalField;
            }
            set {
                if ((this.NoOpenGateTotalField.Equals(value) != true)) {
                    this.NoOpenGateTotalField = value;
                    this.RaisePropertyChanged("NoOpenGateTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NoRightTotal {
            get {
                return this.NoRightTotalField;
            }
            set {
                if ((this.NoRightTotalField.Equals(value) != true)) {
                    this.NoRightTotalField = value;
                    this.RaisePropertyChanged("NoRightTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OKTotal {
            get {
                return this.OKTotalField;
            }
            set {
                if ((this.OKTotalField.Equals(value) != true)) {
                    this.OKTotalField = value;
                    this.RaisePropertyChanged("OKTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TimeoutTotal {
            get {
                return this.TimeoutTotalField;
            }
            set {
                if ((this.TimeoutTotalField.Equals(value) != true)) {
                    this.TimeoutTotalField = value;
                    this.RaisePropertyChanged("TimeoutTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Total {
            get {
                return this.TotalField;
            }
            set {
                if ((this.TotalField.Equals(value) != true)) {
                    this.TotalField = value;
                    this.RaisePropertyChanged("Total");
                }
            }
        }
    }
}
