namespace tordenia.os.WSProxy.CatClientWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessSetModel", Namespace="http://app.tordenia.example/")]
    public class BusinessSetModel : ResultData {
        
        private bool DiscountByTollDeviceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TollDeviceModel CurrentTollDeviceField;
        
        private int ParkIDField;
        
        private int BusinessIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BusinessNameField;
        
        private System.DateTime CreateDateField;
        
        private int CreateOperIDField;
        
        private int DiscountAmountBalanceField;
        
        private int DiscountTimeBalanceField;
        
        private bool NeedPurchaseDiscountField;
        
        private bool IfConsumeField;
        
        private bool IfScoreField;
        
        private int LoginFailNumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PswField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemarkField;
        
        private int StatusField;
        
        private System.DateTime UpdateDateField;
        
        private int UpdateOperIDField;

        private bool AllowSetFreePeriodOnDiscountField;

        private bool AllowUseFixExpirationDateField;

        private System.DateTime DiscountPeriodBeginField;

        private System.DateTime DiscountPeriodEndField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool DiscountByTollDevice {
            get {
                return this.DiscountByTollDeviceField;
            }
            set {
                if ((this.DiscountByTollDeviceField.Equals(value) != true)) {
                    this.DiscountByTollDeviceField = value;
                    this.RaisePropertyChanged("DiscountByTollDevice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public TollDeviceModel CurrentTollDevice {
            get {
                return this.CurrentTollDeviceField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentTollDeviceField, value) != true)) {
                    this.CurrentTollDeviceField = value;
                    this.RaisePropertyChanged("CurrentTollDevice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=15)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=16)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=17)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=18)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=19)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=20)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=21)]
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TollDeviceModel", Namespace="http://app.tordenia.example/")]
    public class TollDeviceModel : ResultData {

        private int AddressField;

        private int BusinessIDField;

        private System.DateTime CDateTimeField;

        private int COperIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ChannelField;

        private int CommTypeField;

        private int DeviceIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeviceNameField;

        private System.DateTime LMDateTimeField;

        private int LMOperIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemarkField;

        private int SiteIDField;

        private int TollDevIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkStationNoField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public int Address {
            get {
                return this.AddressField;
            }
            set {
                if ((this.AddressField.Equals(value) != true)) {
                    this.AddressField = value;
                    this.RaisePropertyChanged("Address");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.DateTime CDateTime {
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public int COperID {
            get {
                return this.COperIDField;
            }
            set {
                if ((this.COperIDField.Equals(value) != true)) {
                    this.COperIDField = value;
                    this.RaisePropertyChanged("COperID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Channel {
            get {
                return this.ChannelField;
            }
            set {
                if ((object.ReferenceEquals(this.ChannelField, value) != true)) {
                    this.ChannelField = value;
                    this.RaisePropertyChanged("Channel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public int CommType {
            get {
                return this.CommTypeField;
            }
            set {
                if ((this.CommTypeField.Equals(value) != true)) {
                    this.CommTypeField = value;
                    this.RaisePropertyChanged("CommType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public int DeviceID {
            get {
                return this.DeviceIDField;
            }
            set {
                if ((this.DeviceIDField.Equals(value) != true)) {
                    this.DeviceIDField = value;
                    this.RaisePropertyChanged("DeviceID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string DeviceName {
            get {
                return this.DeviceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceNameField, value) != true)) {
                    this.DeviceNameField = value;
                    this.RaisePropertyChanged("DeviceName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.DateTime LMDateTime {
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public int LMOperID {
            get {
                return this.LMOperIDField;
            }
            set {
                if ((this.LMOperIDField.Equals(value) != true)) {
                    this.LMOperIDField = value;
                    this.RaisePropertyChanged("LMOperID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public int SiteID {
            get {
                return this.SiteIDField;
            }
            set {
                if ((this.SiteIDField.Equals(value) != true)) {
                    this.SiteIDField = value;
                    this.RaisePropertyChanged("SiteID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TokenModel", Namespace="http://app.tordenia.example/")]
    public class TokenModel : ResultData {
        
        private long AutoIDField;
        
        private System.DateTime CreateDateTimeField;
        
        private System.DateTime ExpireDateTimeField;
        
        private System.DateTime RefreshDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemarkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenOwnerField;
        
        private int TokenTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.DateTime CreateDateTime {
            get {
                return this.CreateDateTimeField;
            }
            set {
                if ((this.CreateDateTimeField.Equals(value) != true)) {
                    this.CreateDateTimeField = value;
                    this.RaisePropertyChanged("CreateDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.DateTime ExpireDateTime {
            get {
                return this.ExpireDateTimeField;
            }
            set {
                if ((this.ExpireDateTimeField.Equals(value) != true)) {
                    this.ExpireDateTimeField = value;
                    this.RaisePropertyChanged("ExpireDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.DateTime RefreshDateTime {
            get {
                return this.RefreshDateTimeField;
            }
            set {
                if ((this.RefreshDateTimeField.Equals(value) != true)) {
                    this.RefreshDateTimeField = value;
                    this.RaisePropertyChanged("RefreshDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Token {
            get {
                return this.TokenField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenField, value) != true)) {
                    this.TokenField = value;
                    this.RaisePropertyChanged("Token");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string TokenOwner {
            get {
                return this.TokenOwnerField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenOwnerField, value) != true)) {
                    this.TokenOwnerField = value;
                    this.RaisePropertyChanged("TokenOwner");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public int TokenType {
            get {
                return this.TokenTypeField;
            }
            set {
                if ((this.TokenTypeField.Equals(value) != true)) {
                    this.TokenTypeField = value;
                    this.RaisePropertyChanged("TokenType");
                }
            }
        }
    }
}
