namespace tordenia.CATone.WSModel
{
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="TollDataModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.TollData")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class TollDataModel : ResultData, System.ComponentModel.INotifyPropertyChanged    {
        
        [OptionalFieldAttribute()]
        private string BarCodeField;

        [OptionalFieldAttribute()]
        private int BusinessIDField;

        [OptionalFieldAttribute()]
        private decimal CalcAmountField;

        [OptionalFieldAttribute()]
        private System.DateTime CalcDateTimeField;

        [OptionalFieldAttribute()]
        private string CardIDField;

        [OptionalFieldAttribute()]
        private string CardNoField;

        [OptionalFieldAttribute()]
        private int ChargeSeqNoField;

        [OptionalFieldAttribute()]
        private int DiscountIDField;

        [OptionalFieldAttribute()]
        private string DiscountNameField;

        [OptionalFieldAttribute()]
        private string LicensePlateField;

        [OptionalFieldAttribute()]
        private int PresentTypeField;

        [OptionalFieldAttribute()]
        private int DiscountRateField;

        [OptionalFieldAttribute()]
        private string NumNoField;

        [OptionalFieldAttribute()]
        private decimal RealAmountField;

        [OptionalFieldAttribute()]
        private int RecordTypeField;

        [OptionalFieldAttribute()]
        private System.DateTime TollDateTimeField;

        [OptionalFieldAttribute()]
        private int TollDevIDField;

        [OptionalFieldAttribute()]
        private long TollIDField;

        [OptionalFieldAttribute()]
        private bool UsedField;

        [OptionalFieldAttribute()]
        private int UsedTypeField;

        [OptionalFieldAttribute()]
        private string WorkStationNoField;

        [OptionalFieldAttribute()]
        private System.DateTime WritecardTimeField;

        [OptionalFieldAttribute()]
        private string FreeTimeStartField;

        [OptionalFieldAttribute()]
        private string FreeTimeEndField;

        [OptionalFieldAttribute()]
        private System.DateTime InDateTimeField;

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
        public System.DateTime CalcDateTime {
            get {
                return this.CalcDateTimeField;
            }
            set {
                if ((this.CalcDateTimeField.Equals(value) != true)) {
                    this.CalcDateTimeField = value;
                    this.RaisePropertyChanged("CalcDateTime");
                }
            }
        }

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
        public string DiscountName {
            get {
                return this.DiscountNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DiscountNameField, value) != true)) {
                    this.DiscountNameField = value;
                    this.RaisePropertyChanged("DiscountName");
                }
            }
        }

        [DataMemberAttribute()]
        public int PresentType {
            get {
                return this.PresentTypeField;
            }
            set {
                if ((this.PresentTypeField.Equals(value) != true)) {
                    this.PresentTypeField = value;
                    this.RaisePropertyChanged("PresentType");
                }
            }
        }
        [DataMemberAttribute()]
        public int DiscountRate {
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
        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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
        [DataMemberAttribute()]
        public System.DateTime TollDateTime {
            get {
                return this.TollDateTimeField;
            }
            set {
                if ((this.TollDateTimeField.Equals(value) != true)) {
                    this.TollDateTimeField = value;
                    this.RaisePropertyChanged("TollDateTime");
                }
            }
        }

        [DataMemberAttribute()]
        public int TollDevID {
            get {
                return this.TollDevIDField;
            }
            set {
                if ((this.TollDevIDField.Equals(value) != true)) {
                    this.TollDevIDField = value;
                    this.RaisePropertyChanged("TollDevID");
                }
            }
        }

        [DataMemberAttribute()]
        public long TollID {
            get {
                return this.TollIDField;
            }
            set {
                if ((this.TollIDField.Equals(value) != true)) {
                    this.TollIDField = value;
                    this.RaisePropertyChanged("TollID");
                }
            }
        }

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
        public string WorkStationNo {
            get {
                return this.WorkStationNoField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkStationNoField, value) != true)) {
                    this.WorkStationNoField = value;
                    this.RaisePropertyChanged("WorkStationNo");
                }
            }
        }

        [DataMemberAttribute()]
        public System.DateTime WritecardTime {
            get {
                return this.WritecardTimeField;
            }
            set {
                if ((this.WritecardTimeField.Equals(value) != true)) {
                    this.WritecardTimeField = value;
                    this.RaisePropertyChanged("WritecardTime");
                }
            }
        }

        [DataMemberAttribute()]
        public string FreeTimeStart {
            get {
                return this.FreeTimeStartField;
            }
            set {
                if ((object.ReferenceEquals(this.FreeTimeStartField, value) != true)) {
                    this.FreeTimeStartField = value;
                    this.RaisePropertyChanged("FreeTimeStart");
                }
            }
        }

        [DataMemberAttribute()]
        public string FreeTimeEnd {
            get {
                return this.FreeTimeEndField;
            }
            set {
                if ((object.ReferenceEquals(this.FreeTimeEndField, value) != true)) {
                    this.FreeTimeEndField = value;
                    this.RaisePropertyChanged("FreeTimeEnd");
                }
            }
        }

        [DataMemberAttribute()]
        public System.DateTime InDateTime {
            get {
                return this.InDateTimeField;
            }
            set {
                if ((this.InDateTimeField.Equals(value) != true)) {
                    this.InDateTimeField = value;
                    this.RaisePropertyChanged("InDateTime");
                }
            }
        }
    }
}
