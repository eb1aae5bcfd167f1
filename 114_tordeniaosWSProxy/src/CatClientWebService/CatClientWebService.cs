namespace tordenia.os.WSProxy.CatClientWebService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserModel", Namespace="http://service.example/")]
    public class UserModel : UserBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AliUserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserConfigModel ConfigField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ShakeModel ShakeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserRelationModel[] UserRelationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ArrayOfInt IntercomRightsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HeadPicField;
        
        private System.DateTime CreateDateField;
        
        private int CreateOperIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HomeAddrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PswField;
        
        private int StatusField;
        
        private System.DateTime UpdateDateField;
        
        private int UpdateOperIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WxUserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WxOpenIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WxMiniOpenIDField;
        
        private bool WXIsSubscribedField;
        
        private bool AlipayIsSubscribedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BaiduOpenIDField;
        
        private int LoginFailNumField;
        
        private System.DateTime LastParkInDateField;

        private long TempMsgIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DefaultLicensePlateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DefaultHistoryLPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MonthlyCardIDField;
        
        private System.Nullable<int> DefaultAreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BusinessSetModel BusinessSetField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SessionKeyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TokenModel TokenField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AliUserID {
            get {
                return this.AliUserIDField;
            }
            set {
                if ((object.ReferenceEquals(this.AliUserIDField, value) != true)) {
                    this.AliUserIDField = value;
                    this.RaisePropertyChanged("AliUserID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public UserConfigModel Config {
            get {
                return this.ConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.ConfigField, value) != true)) {
                    this.ConfigField = value;
                    this.RaisePropertyChanged("Config");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ShakeModel Shake {
            get {
                return this.ShakeField;
            }
            set {
                if ((object.ReferenceEquals(this.ShakeField, value) != true)) {
                    this.ShakeField = value;
                    this.RaisePropertyChanged("Shake");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public UserRelationModel[] UserRelations {
            get {
                return this.UserRelationsField;
            }
            set {
                if ((object.ReferenceEquals(this.UserRelationsField, value) != true)) {
                    this.UserRelationsField = value;
                    this.RaisePropertyChanged("UserRelations");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public ArrayOfInt IntercomRights
        {
            get
            {
                return this.IntercomRightsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IntercomRightsField, value) != true))
                {
                    this.IntercomRightsField = value;
                    this.RaisePropertyChanged("IntercomRights");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string HeadPic {
            get {
                return this.HeadPicField;
            }
            set {
                if ((object.ReferenceEquals(this.HeadPicField, value) != true)) {
                    this.HeadPicField = value;
                    this.RaisePropertyChanged("HeadPic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string HomeAddr {
            get {
                return this.HomeAddrField;
            }
            set {
                if ((object.ReferenceEquals(this.HomeAddrField, value) != true)) {
                    this.HomeAddrField = value;
                    this.RaisePropertyChanged("HomeAddr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string WxUserID {
            get {
                return this.WxUserIDField;
            }
            set {
                if ((object.ReferenceEquals(this.WxUserIDField, value) != true)) {
                    this.WxUserIDField = value;
                    this.RaisePropertyChanged("WxUserID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string WxOpenID {
            get {
                return this.WxOpenIDField;
            }
            set {
                if ((object.ReferenceEquals(this.WxOpenIDField, value) != true)) {
                    this.WxOpenIDField = value;
                    this.RaisePropertyChanged("WxOpenID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string WxMiniOpenID {
            get {
                return this.WxMiniOpenIDField;
            }
            set {
                if ((object.ReferenceEquals(this.WxMiniOpenIDField, value) != true)) {
                    this.WxMiniOpenIDField = value;
                    this.RaisePropertyChanged("WxMiniOpenID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=16)]
        public bool WXIsSubscribed {
            get {
                return this.WXIsSubscribedField;
            }
            set {
                if ((this.WXIsSubscribedField.Equals(value) != true)) {
                    this.WXIsSubscribedField = value;
                    this.RaisePropertyChanged("WXIsSubscribed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=17)]
        public bool AlipayIsSubscribed {
            get {
                return this.AlipayIsSubscribedField;
            }
            set {
                if ((this.AlipayIsSubscribedField.Equals(value) != true)) {
                    this.AlipayIsSubscribedField = value;
                    this.RaisePropertyChanged("AlipayIsSubscribed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string BaiduOpenID {
            get {
                return this.BaiduOpenIDField;
            }
            set {
                if ((object.ReferenceEquals(this.BaiduOpenIDField, value) != true)) {
                    this.BaiduOpenIDField = value;
                    this.RaisePropertyChanged("BaiduOpenID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=19)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=20)]
        public System.DateTime LastParkInDate
        {
            get
            {
                return this.LastParkInDateField;
            }
            set
            {
                if ((this.LastParkInDateField.Equals(value) != true))
                {
                    this.LastParkInDateField = value;
                    this.RaisePropertyChanged("LastParkInDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false, Order = 21)]
        public long TempMsgID
        {
            get
            {
                return this.TempMsgIDField;
            }
            set
            {
                if ((this.TempMsgIDField.Equals(value) != true))
                {
                    this.TempMsgIDField = value;
                    this.RaisePropertyChanged("TempMsgID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string DefaultLicensePlate {
            get {
                return this.DefaultLicensePlateField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultLicensePlateField, value) != true)) {
                    this.DefaultLicensePlateField = value;
                    this.RaisePropertyChanged("DefaultLicensePlate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string DefaultHistoryLP {
            get {
                return this.DefaultHistoryLPField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultHistoryLPField, value) != true)) {
                    this.DefaultHistoryLPField = value;
                    this.RaisePropertyChanged("DefaultHistoryLP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string MonthlyCardID {
            get {
                return this.MonthlyCardIDField;
            }
            set {
                if ((object.ReferenceEquals(this.MonthlyCardIDField, value) != true)) {
                    this.MonthlyCardIDField = value;
                    this.RaisePropertyChanged("MonthlyCardID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=25)]
        public System.Nullable<int> DefaultAreaID {
            get {
                return this.DefaultAreaIDField;
            }
            set {
                if ((this.DefaultAreaIDField.Equals(value) != true)) {
                    this.DefaultAreaIDField = value;
                    this.RaisePropertyChanged("DefaultAreaID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public BusinessSetModel BusinessSet {
            get {
                return this.BusinessSetField;
            }
            set {
                if ((object.ReferenceEquals(this.BusinessSetField, value) != true)) {
                    this.BusinessSetField = value;
                    this.RaisePropertyChanged("BusinessSet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string SessionKey {
            get {
                return this.SessionKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.SessionKeyField, value) != true)) {
                    this.SessionKeyField = value;
                    this.RaisePropertyChanged("SessionKey");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public TokenModel Token {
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserConfigModel", Namespace="http://service.example/")]
    public class UserConfigModel : ResultData {
        
        private System.DateTime CreateDateField;
        
        private int CreateOperIDField;
        
        private bool IsLockCarField;
        
        private bool IsReceiveDiscountMsgField;
        
        private bool IsReceiveMsgInAlipayField;
        
        private bool IsReceiveMsgInWxField;
        
        private bool IsPushDayReportField;
        
        private bool IsPushWeekReportField;
        
        private bool IsPushMonthReportField;
        
        private bool IsReceiveRequestMsgField;
        
        private bool IsSendMsgOnLockCarField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppKeyField;
        
        private System.DateTime UpdateDateField;
        
        private int UpdateOperIDField;
        
        private int UserIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool IsLockCar {
            get {
                return this.IsLockCarField;
            }
            set {
                if ((this.IsLockCarField.Equals(value) != true)) {
                    this.IsLockCarField = value;
                    this.RaisePropertyChanged("IsLockCar");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool IsReceiveDiscountMsg {
            get {
                return this.IsReceiveDiscountMsgField;
            }
            set {
                if ((this.IsReceiveDiscountMsgField.Equals(value) != true)) {
                    this.IsReceiveDiscountMsgField = value;
                    this.RaisePropertyChanged("IsReceiveDiscountMsg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool IsReceiveMsgInAlipay {
            get {
                return this.IsReceiveMsgInAlipayField;
            }
            set {
                if ((this.IsReceiveMsgInAlipayField.Equals(value) != true)) {
                    this.IsReceiveMsgInAlipayField = value;
                    this.RaisePropertyChanged("IsReceiveMsgInAlipay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool IsReceiveMsgInWx {
            get {
                return this.IsReceiveMsgInWxField;
            }
            set {
                if ((this.IsReceiveMsgInWxField.Equals(value) != true)) {
                    this.IsReceiveMsgInWxField = value;
                    this.RaisePropertyChanged("IsReceiveMsgInWx");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=6)]
        public bool IsPushDayReport {
            get {
                return this.IsPushDayReportField;
            }
            set {
                if ((this.IsPushDayReportField.Equals(value) != true)) {
                    this.IsPushDayReportField = value;
                    this.RaisePropertyChanged("IsPushDayReport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=7)]
        public bool IsPushWeekReport {
            get {
                return this.IsPushWeekReportField;
            }
            set {
                if ((this.IsPushWeekReportField.Equals(value) != true)) {
                    this.IsPushWeekReportField = value;
                    this.RaisePropertyChanged("IsPushWeekReport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=8)]
        public bool IsPushMonthReport {
            get {
                return this.IsPushMonthReportField;
            }
            set {
                if ((this.IsPushMonthReportField.Equals(value) != true)) {
                    this.IsPushMonthReportField = value;
                    this.RaisePropertyChanged("IsPushMonthReport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=9)]
        public bool IsReceiveRequestMsg {
            get {
                return this.IsReceiveRequestMsgField;
            }
            set {
                if ((this.IsReceiveRequestMsgField.Equals(value) != true)) {
                    this.IsReceiveRequestMsgField = value;
                    this.RaisePropertyChanged("IsReceiveRequestMsg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=10)]
        public bool IsSendMsgOnLockCar {
            get {
                return this.IsSendMsgOnLockCarField;
            }
            set {
                if ((this.IsSendMsgOnLockCarField.Equals(value) != true)) {
                    this.IsSendMsgOnLockCarField = value;
                    this.RaisePropertyChanged("IsSendMsgOnLockCar");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string AppKey {
            get {
                return this.AppKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.AppKeyField, value) != true)) {
                    this.AppKeyField = value;
                    this.RaisePropertyChanged("AppKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=14)]
        public int UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ShakeModel", Namespace="http://service.example/")]
    public class ShakeModel : ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HexShakeIDField;
        
        private System.DateTime CreateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeviceSNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ShakeAreaModel[] ShakeAreaListField;
        
        private int ShakeIDField;
        
        private System.DateTime UpdateDateField;
        
        private int UserIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string HexShakeID {
            get {
                return this.HexShakeIDField;
            }
            set {
                if ((object.ReferenceEquals(this.HexShakeIDField, value) != true)) {
                    this.HexShakeIDField = value;
                    this.RaisePropertyChanged("HexShakeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string DeviceSN {
            get {
                return this.DeviceSNField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceSNField, value) != true)) {
                    this.DeviceSNField = value;
                    this.RaisePropertyChanged("DeviceSN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public ShakeAreaModel[] ShakeAreaList {
            get {
                return this.ShakeAreaListField;
            }
            set {
                if ((object.ReferenceEquals(this.ShakeAreaListField, value) != true)) {
                    this.ShakeAreaListField = value;
                    this.RaisePropertyChanged("ShakeAreaList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=4)]
        public int ShakeID {
            get {
                return this.ShakeIDField;
            }
            set {
                if ((this.ShakeIDField.Equals(value) != true)) {
                    this.ShakeIDField = value;
                    this.RaisePropertyChanged("ShakeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=6)]
        public int UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ShakeAreaModel", Namespace="http://service.example/")]
    public class ShakeAreaModel : ResultData {
        
        private int AreaIDField;
        
        private System.DateTime CreateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MobileField;
        
        private int ShakeIDField;
        
        private System.DateTime UpdateDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Mobile {
            get {
                return this.MobileField;
            }
            set {
                if ((object.ReferenceEquals(this.MobileField, value) != true)) {
                    this.MobileField = value;
                    this.RaisePropertyChanged("Mobile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public int ShakeID {
            get {
                return this.ShakeIDField;
            }
            set {
                if ((this.ShakeIDField.Equals(value) != true)) {
                    this.ShakeIDField = value;
                    this.RaisePropertyChanged("ShakeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserRelationModel", Namespace="http://service.example/")]
    public class UserRelationModel : ResultData {
        
        private int AreaIDField;
        
        private System.DateTime RelateDateField;
        
        private int RelateUserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HeadPicField;
        
        private long RequestIDField;
        
        private int StatusField;
        
        private System.DateTime UpdateDateField;
        
        private int UserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RelateUserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RelateHeadPicField;
        
        private UserType UserTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeptNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeptNameField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.DateTime RelateDate {
            get {
                return this.RelateDateField;
            }
            set {
                if ((this.RelateDateField.Equals(value) != true)) {
                    this.RelateDateField = value;
                    this.RaisePropertyChanged("RelateDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public int RelateUserID {
            get {
                return this.RelateUserIDField;
            }
            set {
                if ((this.RelateUserIDField.Equals(value) != true)) {
                    this.RelateUserIDField = value;
                    this.RaisePropertyChanged("RelateUserID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string HeadPic {
            get {
                return this.HeadPicField;
            }
            set {
                if ((object.ReferenceEquals(this.HeadPicField, value) != true)) {
                    this.HeadPicField = value;
                    this.RaisePropertyChanged("HeadPic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=5)]
        public long RequestID {
            get {
                return this.RequestIDField;
            }
            set {
                if ((this.RequestIDField.Equals(value) != true)) {
                    this.RequestIDField = value;
                    this.RaisePropertyChanged("RequestID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=8)]
        public int UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string RelateUserName {
            get {
                return this.RelateUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.RelateUserNameField, value) != true)) {
                    this.RelateUserNameField = value;
                    this.RaisePropertyChanged("RelateUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string RelateHeadPic {
            get {
                return this.RelateHeadPicField;
            }
            set {
                if ((object.ReferenceEquals(this.RelateHeadPicField, value) != true)) {
                    this.RelateHeadPicField = value;
                    this.RaisePropertyChanged("RelateHeadPic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=12)]
        public UserType UserType {
            get {
                return this.UserTypeField;
            }
            set {
                if ((this.UserTypeField.Equals(value) != true)) {
                    this.UserTypeField = value;
                    this.RaisePropertyChanged("UserType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 13)]
        public string DeptNo
        {
            get
            {
                return this.DeptNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DeptNoField, value) != true))
                {
                    this.DeptNoField = value;
                    this.RaisePropertyChanged("DeptNo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 14)]
        public string DeptName
        {
            get
            {
                return this.DeptNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DeptNameField, value) != true))
                {
                    this.DeptNameField = value;
                    this.RaisePropertyChanged("DeptName");
                }
            }
        }
    }
}
