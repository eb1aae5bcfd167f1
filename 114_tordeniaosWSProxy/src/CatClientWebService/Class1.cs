namespace tordenia.os.WSProxy.CatClientWebService {
    

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VisitorOrderModel", Namespace="http://app.tordenia.cn/")]
    [System.SerializableAttribute()]
    public class VisitorOrderModel : CatClientWebService.ResultData {
        
        private bool VisitorDoubleLangField;
        
        private bool NeedBaiduAuthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BaiduAuthUrlField;
        
        private bool ShowBaiduMapBtnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BaiduMapAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AimField;
        
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaIDsField;
        
        private long AutoIDField;
        
        private System.Nullable<System.DateTime> CDateTimeField;

        private System.Nullable<System.DateTime> CDateTimeStartField;

        private System.Nullable<System.DateTime> CDateTimeEndField;

        private int CUserIDField;
        
        private System.DateTime ExpireDateField;

        private System.Nullable<System.DateTime> LMDateTimeField;
        
        private int OrderStatusField;
        
        private int RecordTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LMUserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QrcodeField;

        private System.DateTime UsefulDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitedNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitedPhoneField;
        
        private int VisitedSexField;
        
        private int VisitedUserIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitorIdentityNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitorFacePhotoUrlField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitorFacePhotoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitorIdentityPhotoField;
        
        private int VisitorIdentityTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitorPhoneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitorNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeptNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeptNameField;
        
        private int VisitedCellIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitedCellNameField;
        
        private int VisitedCompanyIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitedCompanyNameField;
        
        private int VisitorSexField;
        
        private int VisitorApprovalTypeField;
        
        private int VisitorApprovalStepField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CatClientWebService.UserModel VisitedUserField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CatClientWebService.UserModel VisitorUserField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CatClientWebService.UserModel[] ApprovalUsersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CatClientWebService.MsgModel[] ApplyMsgListField;

        private bool EnableFixedVisitedUserField;

        private bool VisitByCarField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicensePlateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkBookingOrderNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccompanyNameAndPhoneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitorWorkUnitField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemarkField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Aim {
            get {
                return this.AimField;
            }
            set {
                if ((object.ReferenceEquals(this.AimField, value) != true)) {
                    this.AimField = value;
                    this.RaisePropertyChanged("Aim");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=10)]
        public System.Nullable<System.DateTime> CDateTime {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=11)]
        public System.Nullable<System.DateTime> CDateTimeStart {
            get {
                return this.CDateTimeStartField;
            }
            set {
                if ((this.CDateTimeStartField.Equals(value) != true)) {
                    this.CDateTimeStartField = value;
                    this.RaisePropertyChanged("CDateTimeStart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=12)]
        public System.Nullable<System.DateTime> CDateTimeEnd {
            get {
                return this.CDateTimeEndField;
            }
            set {
                if ((this.CDateTimeEndField.Equals(value) != true)) {
                    this.CDateTimeEndField = value;
                    this.RaisePropertyChanged("CDateTimeEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=13)]
        public int CUserID {
            get {
                return this.CUserIDField;
            }
            set {
                if ((this.CUserIDField.Equals(value) != true)) {
                    this.CUserIDField = value;
                    this.RaisePropertyChanged("CUserID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=14)]
        public System.DateTime ExpireDate {
            get {
                return this.ExpireDateField;
            }
            set {
                if ((this.ExpireDateField.Equals(value) != true)) {
                    this.ExpireDateField = value;
                    this.RaisePropertyChanged("ExpireDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=15)]
        public System.Nullable<System.DateTime> LMDateTime {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=16)]
        public int OrderStatus {
            get {
                return this.OrderStatusField;
            }
            set {
                if ((this.OrderStatusField.Equals(value) != true)) {
                    this.OrderStatusField = value;
                    this.RaisePropertyChanged("OrderStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=17)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string LMUserID {
            get {
                return this.LMUserIDField;
            }
            set {
                if ((object.ReferenceEquals(this.LMUserIDField, value) != true)) {
                    this.LMUserIDField = value;
                    this.RaisePropertyChanged("LMUserID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string Qrcode {
            get {
                return this.QrcodeField;
            }
            set {
                if ((object.ReferenceEquals(this.QrcodeField, value) != true)) {
                    this.QrcodeField = value;
                    this.RaisePropertyChanged("Qrcode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=21)]
        public System.DateTime UsefulDate {
            get {
                return this.UsefulDateField;
            }
            set {
                if ((this.UsefulDateField.Equals(value) != true)) {
                    this.UsefulDateField = value;
                    this.RaisePropertyChanged("UsefulDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string VisitedName {
            get {
                return this.VisitedNameField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitedNameField, value) != true)) {
                    this.VisitedNameField = value;
                    this.RaisePropertyChanged("VisitedName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string VisitedPhone {
            get {
                return this.VisitedPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitedPhoneField, value) != true)) {
                    this.VisitedPhoneField = value;
                    this.RaisePropertyChanged("VisitedPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=24)]
        public int VisitedSex {
            get {
                return this.VisitedSexField;
            }
            set {
                if ((this.VisitedSexField.Equals(value) != true)) {
                    this.VisitedSexField = value;
                    this.RaisePropertyChanged("VisitedSex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=25)]
        public int VisitedUserID {
            get {
                return this.VisitedUserIDField;
            }
            set {
                if ((this.VisitedUserIDField.Equals(value) != true)) {
                    this.VisitedUserIDField = value;
                    this.RaisePropertyChanged("VisitedUserID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string VisitorIdentityNo {
            get {
                return this.VisitorIdentityNoField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitorIdentityNoField, value) != true)) {
                    this.VisitorIdentityNoField = value;
                    this.RaisePropertyChanged("VisitorIdentityNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string VisitorFacePhotoUrl {
            get {
                return this.VisitorFacePhotoUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitorFacePhotoUrlField, value) != true)) {
                    this.VisitorFacePhotoUrlField = value;
                    this.RaisePropertyChanged("VisitorFacePhotoUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string VisitorFacePhoto {
            get {
                return this.VisitorFacePhotoField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitorFacePhotoField, value) != true)) {
                    this.VisitorFacePhotoField = value;
                    this.RaisePropertyChanged("VisitorFacePhoto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string VisitorIdentityPhoto {
            get {
                return this.VisitorIdentityPhotoField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitorIdentityPhotoField, value) != true)) {
                    this.VisitorIdentityPhotoField = value;
                    this.RaisePropertyChanged("VisitorIdentityPhoto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=28)]
        public int VisitorIdentityType {
            get {
                return this.VisitorIdentityTypeField;
            }
            set {
                if ((this.VisitorIdentityTypeField.Equals(value) != true)) {
                    this.VisitorIdentityTypeField = value;
                    this.RaisePropertyChanged("VisitorIdentityType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string VisitorPhone {
            get {
                return this.VisitorPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitorPhoneField, value) != true)) {
                    this.VisitorPhoneField = value;
                    this.RaisePropertyChanged("VisitorPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string VisitorName {
            get {
                return this.VisitorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitorNameField, value) != true)) {
                    this.VisitorNameField = value;
                    this.RaisePropertyChanged("VisitorName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
        public string DeptNo {
            get {
                return this.DeptNoField;
            }
            set {
                if ((object.ReferenceEquals(this.DeptNoField, value) != true)) {
                    this.DeptNoField = value;
                    this.RaisePropertyChanged("DeptNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public string DeptName {
            get {
                return this.DeptNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DeptNameField, value) != true)) {
                    this.DeptNameField = value;
                    this.RaisePropertyChanged("DeptName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=33)]
        public int VisitedCellID {
            get {
                return this.VisitedCellIDField;
            }
            set {
                if ((this.VisitedCellIDField.Equals(value) != true)) {
                    this.VisitedCellIDField = value;
                    this.RaisePropertyChanged("VisitedCellID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public string VisitedCellName {
            get {
                return this.VisitedCellNameField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitedCellNameField, value) != true)) {
                    this.VisitedCellNameField = value;
                    this.RaisePropertyChanged("VisitedCellName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=35)]
        public int VisitedCompanyID {
            get {
                return this.VisitedCompanyIDField;
            }
            set {
                if ((this.VisitedCompanyIDField.Equals(value) != true)) {
                    this.VisitedCompanyIDField = value;
                    this.RaisePropertyChanged("VisitedCompanyID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
        public string VisitedCompanyName {
            get {
                return this.VisitedCompanyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitedCompanyNameField, value) != true)) {
                    this.VisitedCompanyNameField = value;
                    this.RaisePropertyChanged("VisitedCompanyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=37)]
        public int VisitorSex {
            get {
                return this.VisitorSexField;
            }
            set {
                if ((this.VisitorSexField.Equals(value) != true)) {
                    this.VisitorSexField = value;
                    this.RaisePropertyChanged("VisitorSex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=38)]
        public int VisitorApprovalType {
            get {
                return this.VisitorApprovalTypeField;
            }
            set {
                if ((this.VisitorApprovalTypeField.Equals(value) != true)) {
                    this.VisitorApprovalTypeField = value;
                    this.RaisePropertyChanged("VisitorApprovalType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=39)]
        public int VisitorApprovalStep {
            get {
                return this.VisitorApprovalStepField;
            }
            set {
                if ((this.VisitorApprovalStepField.Equals(value) != true)) {
                    this.VisitorApprovalStepField = value;
                    this.RaisePropertyChanged("VisitorApprovalStep");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public CatClientWebService.UserModel VisitedUser {
            get {
                return this.VisitedUserField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitedUserField, value) != true)) {
                    this.VisitedUserField = value;
                    this.RaisePropertyChanged("VisitedUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public CatClientWebService.UserModel VisitorUser {
            get {
                return this.VisitorUserField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitorUserField, value) != true)) {
                    this.VisitorUserField = value;
                    this.RaisePropertyChanged("VisitorUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=42)]
        public CatClientWebService.UserModel[] ApprovalUsers {
            get {
                return this.ApprovalUsersField;
            }
            set {
                if ((object.ReferenceEquals(this.ApprovalUsersField, value) != true)) {
                    this.ApprovalUsersField = value;
                    this.RaisePropertyChanged("ApprovalUsers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=43)]
        public CatClientWebService.MsgModel[] ApplyMsgList {
            get {
                return this.ApplyMsgListField;
            }
            set {
                if ((object.ReferenceEquals(this.ApplyMsgListField, value) != true)) {
                    this.ApplyMsgListField = value;
                    this.RaisePropertyChanged("ApplyMsgList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=44)]
        public bool EnableFixedVisitedUser {
            get {
                return this.EnableFixedVisitedUserField;
            }
            set {
                if ((this.EnableFixedVisitedUserField.Equals(value) != true)) {
                    this.EnableFixedVisitedUserField = value;
                    this.RaisePropertyChanged("EnableFixedVisitedUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=45)]
        public bool VisitByCar {
            get {
                return this.VisitByCarField;
            }
            set {
                if ((this.VisitByCarField.Equals(value) != true)) {
                    this.VisitByCarField = value;
                    this.RaisePropertyChanged("VisitByCar");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=46)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=47)]
        public string ParkBookingOrderNo {
            get {
                return this.ParkBookingOrderNoField;
            }
            set {
                if ((object.ReferenceEquals(this.ParkBookingOrderNoField, value) != true)) {
                    this.ParkBookingOrderNoField = value;
                    this.RaisePropertyChanged("ParkBookingOrderNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=48)]
        public string AccompanyNameAndPhone {
            get {
                return this.AccompanyNameAndPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.AccompanyNameAndPhoneField, value) != true)) {
                    this.AccompanyNameAndPhoneField = value;
                    this.RaisePropertyChanged("AccompanyNameAndPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=49)]
        public string VisitorWorkUnit {
            get {
                return this.VisitorWorkUnitField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitorWorkUnitField, value) != true)) {
                    this.VisitorWorkUnitField = value;
                    this.RaisePropertyChanged("VisitorWorkUnit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=50)]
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
    }

    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CatClientWebService.UserModel))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserBase", Namespace="http://app.tordenia.cn/")]
    [System.SerializableAttribute()]
    public class UserBase : CatClientWebService.ResultData {
        
        private System.DateTime BirthdayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        private int GenderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MobileField;
        
        private int UserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserName2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeptNameField;
        
        private CatClientWebService.UserType UserTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.DateTime Birthday {
            get {
                return this.BirthdayField;
            }
            set {
                if ((this.BirthdayField.Equals(value) != true)) {
                    this.BirthdayField = value;
                    this.RaisePropertyChanged("Birthday");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public int Gender {
            get {
                return this.GenderField;
            }
            set {
                if ((this.GenderField.Equals(value) != true)) {
                    this.GenderField = value;
                    this.RaisePropertyChanged("Gender");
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UserName2 {
            get {
                return this.UserName2Field;
            }
            set {
                if ((object.ReferenceEquals(this.UserName2Field, value) != true)) {
                    this.UserName2Field = value;
                    this.RaisePropertyChanged("UserName2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string DeptName {
            get {
                return this.DeptNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DeptNameField, value) != true)) {
                    this.DeptNameField = value;
                    this.RaisePropertyChanged("DeptName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=8)]
        public CatClientWebService.UserType UserType {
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
    }
}
