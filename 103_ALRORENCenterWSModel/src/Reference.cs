namespace ALROREN.Center.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserConfigModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.User")]
    [System.SerializableAttribute()]
    public partial class UserConfigModel : ALROREN.Center.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CreateOperIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsLockCarField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReceiveDiscountMsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReceiveMsgInAlipayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReceiveMsgInWxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPushDayReportField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPushWeekReportField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPushMonthReportField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReceiveRequestMsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSendMsgOnLockCarField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UpdateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UpdateOperIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPushDayReport
        {
            get
            {
                return this.IsPushDayReportField;
            }
            set
            {
                if ((this.IsPushDayReportField.Equals(value) != true))
                {
                    this.IsPushDayReportField = value;
                    this.RaisePropertyChanged("IsPushDayReport");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPushWeekReport
        {
            get
            {
                return this.IsPushWeekReportField;
            }
            set
            {
                if ((this.IsPushWeekReportField.Equals(value) != true))
                {
                    this.IsPushWeekReportField = value;
                    this.RaisePropertyChanged("IsPushWeekReport");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPushMonthReport
        {
            get
            {
                return this.IsPushMonthReportField;
            }
            set
            {
                if ((this.IsPushMonthReportField.Equals(value) != true))
                {
                    this.IsPushMonthReportField = value;
                    this.RaisePropertyChanged("IsPushMonthReport");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
}


namespace ALROREN.Center.WSModel {
    using System;
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResImgUrl", Namespace="http://www.tordenia.com.cn")]
    [System.SerializableAttribute()]
    public partial class ResImgUrl : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ImgPathUrlField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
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
        public string ImgPathUrl {
            get {
                return this.ImgPathUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.ImgPathUrlField, value) != true)) {
                    this.ImgPathUrlField = value;
                    this.RaisePropertyChanged("ImgPathUrl");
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
}


namespace ALROREN.Center.WSModel {
    using System;
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientReqPackage", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Communicator.Packages")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CatHealthCheckReqPackage))]
    [System.SerializableAttribute()]
    public partial class ClientReqPackage : ReqPackage {
    }
}


namespace ALROREN.Center.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MsgModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Msg")]
    [System.SerializableAttribute()]
    public partial class MsgModel : ALROREN.Center.WSModel.ResultData, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaAuditorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldName1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldName2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldName3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldName4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldValue1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldValue2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldValue3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldValue4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldName5Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldValue5Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldName6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldValue6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldName7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldValue7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldName8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldValue8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldName9Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldValue9Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldName10Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldValue10Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HeaderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long MsgIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CatMsgType MsgTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemarkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CatMsgStatus StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CatMsgSourceStatus SourceStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ISourceStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ToUserTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UpdateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ChargeTimeStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ChargeTimeEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaIDsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MsgTypesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToUserNameField;
        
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
        public int AreaAuditor {
            get {
                return this.AreaAuditorField;
            }
            set {
                if ((this.AreaAuditorField.Equals(value) != true)) {
                    this.AreaAuditorField = value;
                    this.RaisePropertyChanged("AreaAuditor");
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
        public string FieldName1 {
            get {
                return this.FieldName1Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldName1Field, value) != true)) {
                    this.FieldName1Field = value;
                    this.RaisePropertyChanged("FieldName1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName2 {
            get {
                return this.FieldName2Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldName2Field, value) != true)) {
                    this.FieldName2Field = value;
                    this.RaisePropertyChanged("FieldName2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName3 {
            get {
                return this.FieldName3Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldName3Field, value) != true)) {
                    this.FieldName3Field = value;
                    this.RaisePropertyChanged("FieldName3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName4 {
            get {
                return this.FieldName4Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldName4Field, value) != true)) {
                    this.FieldName4Field = value;
                    this.RaisePropertyChanged("FieldName4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldValue1 {
            get {
                return this.FieldValue1Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldValue1Field, value) != true)) {
                    this.FieldValue1Field = value;
                    this.RaisePropertyChanged("FieldValue1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldValue2 {
            get {
                return this.FieldValue2Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldValue2Field, value) != true)) {
                    this.FieldValue2Field = value;
                    this.RaisePropertyChanged("FieldValue2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldValue3 {
            get {
                return this.FieldValue3Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldValue3Field, value) != true)) {
                    this.FieldValue3Field = value;
                    this.RaisePropertyChanged("FieldValue3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldValue4 {
            get {
                return this.FieldValue4Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldValue4Field, value) != true)) {
                    this.FieldValue4Field = value;
                    this.RaisePropertyChanged("FieldValue4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName5 {
            get {
                return this.FieldName5Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldName5Field, value) != true)) {
                    this.FieldName5Field = value;
                    this.RaisePropertyChanged("FieldName5");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldValue5 {
            get {
                return this.FieldValue5Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldValue5Field, value) != true)) {
                    this.FieldValue5Field = value;
                    this.RaisePropertyChanged("FieldValue5");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName6 {
            get {
                return this.FieldName6Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldName6Field, value) != true)) {
                    this.FieldName6Field = value;
                    this.RaisePropertyChanged("FieldName6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldValue6 {
            get {
                return this.FieldValue6Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldValue6Field, value) != true)) {
                    this.FieldValue6Field = value;
                    this.RaisePropertyChanged("FieldValue6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName7 {
            get {
                return this.FieldName7Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldName7Field, value) != true)) {
                    this.FieldName7Field = value;
                    this.RaisePropertyChanged("FieldName7");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldValue7 {
            get {
                return this.FieldValue7Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldValue7Field, value) != true)) {
                    this.FieldValue7Field = value;
                    this.RaisePropertyChanged("FieldValue7");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName8 {
            get {
                return this.FieldName8Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldName8Field, value) != true)) {
                    this.FieldName8Field = value;
                    this.RaisePropertyChanged("FieldName8");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldValue8 {
            get {
                return this.FieldValue8Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldValue8Field, value) != true)) {
                    this.FieldValue8Field = value;
                    this.RaisePropertyChanged("FieldValue8");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName9 {
            get {
                return this.FieldName9Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldName9Field, value) != true)) {
                    this.FieldName9Field = value;
                    this.RaisePropertyChanged("FieldName9");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldValue9 {
            get {
                return this.FieldValue9Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldValue9Field, value) != true)) {
                    this.FieldValue9Field = value;
                    this.RaisePropertyChanged("FieldValue9");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName10 {
            get {
                return this.FieldName10Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldName10Field, value) != true)) {
                    this.FieldName10Field = value;
                    this.RaisePropertyChanged("FieldName10");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldValue10 {
            get {
                return this.FieldValue10Field;
            }
            set {
                if ((object.ReferenceEquals(this.FieldValue10Field, value) != true)) {
                    this.FieldValue10Field = value;
                    this.RaisePropertyChanged("FieldValue10");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int From {
            get {
                return this.FromField;
            }
            set {
                if ((this.FromField.Equals(value) != true)) {
                    this.FromField = value;
                    this.RaisePropertyChanged("From");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Header {
            get {
                return this.HeaderField;
            }
            set {
                if ((object.ReferenceEquals(this.HeaderField, value) != true)) {
                    this.HeaderField = value;
                    this.RaisePropertyChanged("Header");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long MsgID {
            get {
                return this.MsgIDField;
            }
            set {
                if ((this.MsgIDField.Equals(value) != true)) {
                    this.MsgIDField = value;
                    this.RaisePropertyChanged("MsgID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CatMsgType MsgType {
            get {
                return this.MsgTypeField;
            }
            set {
                if ((this.MsgTypeField.Equals(value) != true)) {
                    this.MsgTypeField = value;
                    this.RaisePropertyChanged("MsgType");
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
        public string SourceKey {
            get {
                return this.SourceKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.SourceKeyField, value) != true)) {
                    this.SourceKeyField = value;
                    this.RaisePropertyChanged("SourceKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CatMsgStatus Status {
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
        public CatMsgSourceStatus SourceStatus {
            get {
                return this.SourceStatusField;
            }
            set {
                if ((this.SourceStatusField.Equals(value) != true)) {
                    this.SourceStatusField = value;
                    this.RaisePropertyChanged("SourceStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ISourceStatus {
            get {
                return this.ISourceStatusField;
            }
            set {
                if ((this.ISourceStatusField.Equals(value) != true)) {
                    this.ISourceStatusField = value;
                    this.RaisePropertyChanged("ISourceStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int To {
            get {
                return this.ToField;
            }
            set {
                if ((this.ToField.Equals(value) != true)) {
                    this.ToField = value;
                    this.RaisePropertyChanged("To");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ToUserType {
            get {
                return this.ToUserTypeField;
            }
            set {
                if ((this.ToUserTypeField.Equals(value) != true)) {
                    this.ToUserTypeField = value;
                    this.RaisePropertyChanged("ToUserType");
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
        public System.DateTime ChargeTimeStart {
            get {
                return this.ChargeTimeStartField;
            }
            set {
                if ((this.ChargeTimeStartField.Equals(value) != true)) {
                    this.ChargeTimeStartField = value;
                    this.RaisePropertyChanged("ChargeTimeStart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ChargeTimeEnd {
            get {
                return this.ChargeTimeEndField;
            }
            set {
                if ((this.ChargeTimeEndField.Equals(value) != true)) {
                    this.ChargeTimeEndField = value;
                    this.RaisePropertyChanged("ChargeTimeEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AreaIDs {
            get {
                return this.AreaIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.AreaIDsField, value) != true)) {
                    this.AreaIDsField = value;
                    this.RaisePropertyChanged("AreaIDs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public string MsgTypes {
            get {
                return this.MsgTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.MsgTypesField, value) != true)) {
                    this.MsgTypesField = value;
                    this.RaisePropertyChanged("MsgTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToUserName {
            get {
                return this.ToUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ToUserNameField, value) != true)) {
                    this.ToUserNameField = value;
                    this.RaisePropertyChanged("ToUserName");
                }
            }
        }
    }
}


namespace ALROREN.Center.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SmsObserveTotalModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Sms")]
    [System.SerializableAttribute()]
    public partial class SmsObserveTotalModel : ALROREN.Center.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CurrSmsCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int HistorySmsCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IPAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsLockAllField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastLockTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastSmsTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UpdateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> UpdateTimeEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> UpdateTimeStartField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CurrSmsCount {
            get {
                return this.CurrSmsCountField;
            }
            set {
                this.CurrSmsCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HistorySmsCount {
            get {
                return this.HistorySmsCountField;
            }
            set {
                this.HistorySmsCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IPAddress {
            get {
                return this.IPAddressField;
            }
            set {
                this.IPAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLockAll {
            get {
                return this.IsLockAllField;
            }
            set {
                this.IsLockAllField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastLockTime {
            get {
                return this.LastLockTimeField;
            }
            set {
                this.LastLockTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastSmsTime {
            get {
                return this.LastSmsTimeField;
            }
            set {
                this.LastSmsTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.UpdateTimeField;
            }
            set {
                this.UpdateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> UpdateTimeEnd {
            get {
                return this.UpdateTimeEndField;
            }
            set {
                this.UpdateTimeEndField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> UpdateTimeStart {
            get {
                return this.UpdateTimeStartField;
            }
            set {
                this.UpdateTimeStartField = value;
            }
        }
    }
}
