namespace tordenia.os.WSProxy.CatClientWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MsgModel", Namespace="http://app.tordenia.example/")]
    public class MsgModel : ResultData {
        
        private int AreaIDField;
        
        private int AreaAuditorField;
        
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
        
        private int FromField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HeaderField;
        
        private long MsgIDField;
        
        private CatMsgType MsgTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemarkField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceKeyField;
        
        private CatMsgStatus StatusField;
        
        private CatMsgSourceStatus SourceStatusField;
        
        private int ISourceStatusField;
        
        private int ToField;
        
        private int ToUserTypeField;
        
        private System.DateTime UpdateDateField;
        
        private System.DateTime ChargeTimeStartField;
        
        private System.DateTime ChargeTimeEndField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaIDsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MsgTypesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToUserNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreateDateStrField;
        
        private bool EnableSimpleVisitorMsgTemplateField;
        
        private bool VisitorDoubleLangField;
        
        private bool NeedBaiduAuthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BaiduAuthUrlField;
        
        private bool ShowBaiduMapBtnField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BaiduMapAddressField;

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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=1)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=2)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=23)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=25)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=26)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=29)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=30)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=31)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=32)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=33)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=34)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=35)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=36)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=37)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=38)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=39)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public string CreateDateStr {
            get {
                return this.CreateDateStrField;
            }
            set {
                if ((object.ReferenceEquals(this.CreateDateStrField, value) != true)) {
                    this.CreateDateStrField = value;
                    this.RaisePropertyChanged("CreateDateStr");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=41)]
        public bool EnableSimpleVisitorMsgTemplate {
            get {
                return this.EnableSimpleVisitorMsgTemplateField;
            }
            set {
                if ((this.EnableSimpleVisitorMsgTemplateField.Equals(value) != true)) {
                    this.EnableSimpleVisitorMsgTemplateField = value;
                    this.RaisePropertyChanged("EnableSimpleVisitorMsgTemplate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=42)]
        public bool VisitorDoubleLang {
            get {
                return this.VisitorDoubleLangField;
            }
            set {
                if ((this.VisitorDoubleLangField.Equals(value) != true)) {
                    this.VisitorDoubleLangField = value;
                    this.RaisePropertyChanged("VisitorDoubleLang");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=43)]
        public bool NeedBaiduAuth {
            get {
                return this.NeedBaiduAuthField;
            }
            set {
                if ((this.NeedBaiduAuthField.Equals(value) != true)) {
                    this.NeedBaiduAuthField = value;
                    this.RaisePropertyChanged("NeedBaiduAuth");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=44)]
        public string BaiduAuthUrl {
            get {
                return this.BaiduAuthUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.BaiduAuthUrlField, value) != true)) {
                    this.BaiduAuthUrlField = value;
                    this.RaisePropertyChanged("BaiduAuthUrl");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=45)]
        public bool ShowBaiduMapBtn {
            get {
                return this.ShowBaiduMapBtnField;
            }
            set {
                if ((this.ShowBaiduMapBtnField.Equals(value) != true)) {
                    this.ShowBaiduMapBtnField = value;
                    this.RaisePropertyChanged("ShowBaiduMapBtn");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=46)]
        public string BaiduMapAddress {
            get {
                return this.BaiduMapAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.BaiduMapAddressField, value) != true)) {
                    this.BaiduMapAddressField = value;
                    this.RaisePropertyChanged("BaiduMapAddress");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendVisitorMsgResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendVisitorMsgResponse", Namespace="http://app.tordenia.example/", Order=0)]
        public SendVisitorMsgResponseBody Body;
        
        public SendVisitorMsgResponse() {
        }
        
        public SendVisitorMsgResponse(SendVisitorMsgResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CatMsgSourceStatus", Namespace="http://app.tordenia.example/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum CatMsgSourceStatus {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Use = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Suspend = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delete = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lock = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitingForConfirmingEmail = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitingForFinishingRegister = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfirmingByArea = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfirmingByUser = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RejectedByArea = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RejectedByUser = 33,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CatMsgType", Namespace="http://app.tordenia.example/")]
    public enum CatMsgType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Welcome = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkBookSuccess = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkPaySuccess = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MonthlyCardPaySuccess = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CardRechargeSuccess = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PropertyChargePaySuccess = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommentNotice = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MonthlyCardPayNotice = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PropertyChargePayNotice = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LockCarNotice = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnlockCarNotice = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Notice = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DiscountNotice = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequestMsg = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfirmRequestMsg = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AcceptRequestMsg = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkBookPaySuccess = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApplyVisitorOrder = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveVisitorOrderAgree = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveVisitorOrderReject = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApplyGuestOrder = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveGuestOrderAgree = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveGuestOrderReject = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveTollInfo = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommentMsg = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkInMsg = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InParkLocation = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OpenEInvoice = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkBookFail = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkBookApprove = 31,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParkDodgingTollPay = 32,
        
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserType", Namespace="http://app.tordenia.example/")]
    public enum UserType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NormalUser = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tenant = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Owner = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HouseHolder = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BusinessMan = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SecurityCommissioner = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeptCommissioner = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PropertyManager = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PropertyOperator = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IntercomAdmin = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Anonymous = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SysUser = 99,
    }
}
