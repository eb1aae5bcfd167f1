namespace tordenia.CATone.WSModel
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="VisitorOrderModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.VisitorOrder")]
    [XmlRoot("VisitorOrder")]     
    public class VisitorOrderModel : ResultData {

        [OptionalField()]
        private string AimField;

        [OptionalField()]
        private int AreaIDField;

        [OptionalField()]
        private string AreaNameField;

        [OptionalField()]
        private string AreaIDsField;

        [OptionalField()]
        private long AutoIDField;

        [OptionalField()]
        private System.Nullable<System.DateTime> CDateTimeField;

        [OptionalField()]
        private System.Nullable<System.DateTime> CDateTimeStartField;

        [OptionalField()]
        private System.Nullable<System.DateTime> CDateTimeEndField;

        [OptionalField()]
        private int CUserIDField;

        [OptionalField()]
        private System.DateTime ExpireDateField;

        [OptionalField()]
        private System.Nullable<System.DateTime> LMDateTimeField;

        [OptionalField()]
        private int OrderStatusField;

        [OptionalField()]
        private int RecordTypeField;

        [OptionalField()]
        private string LMUserIDField;

        [OptionalField()]
        private string OrderNoField;

        [OptionalField()]
        private string QrcodeField;

        [OptionalField()]
        private System.DateTime UsefulDateField;

        [OptionalField()]
        private string VisitedNameField;

        [OptionalField()]
        private string VisitedPhoneField;

        [OptionalField()]
        private int VisitedSexField;

        [OptionalField()]
        private int VisitedUserIDField;

        [OptionalField()]
        private string VisitorIdentityNoField;

        [OptionalField()]
        private string VisitorFacePhotoUrlField;

        [OptionalField()]
        private string VisitorFacePhotoField;

        [OptionalField()]
        private string VisitorIdentityPhotoField;

        [OptionalField()]
        private int VisitorIdentityTypeField;

        [OptionalField()]
        private string VisitorPhoneField;

        [OptionalField()]
        private string VisitorNameField;

        [OptionalField()]
        private string DeptNoField;

        [OptionalField()]
        private string DeptNameField;

        [OptionalField()]
        private int VisitedCellIDField;

        [OptionalField()]
        private string VisitedCellNameField;

        [OptionalField()]
        private int VisitedCompanyIDField;

        [OptionalField()]
        private string VisitedCompanyNameField;

        [OptionalField()]
        private int VisitorSexField;

        [OptionalField()]
        private int VisitorApprovalTypeField;

        [OptionalField()]
        private int VisitorApprovalStepField;

        [OptionalField()]
        private UserModel VisitedUserField;

        [OptionalField()]
        private UserModel VisitorUserField;

        [OptionalField()]
        private UserModel[] ApprovalUsersField;

        [OptionalField()]
        private MsgModel[] ApplyMsgListField;

        [OptionalField()]
        private bool EnableFixedVisitedUserField;

        [OptionalField()]
        private bool VisitByCarField;

        [OptionalField()]
        private string LicensePlateField;

        [OptionalField()]
        private string ParkBookingOrderNoField;

        [OptionalField()]
        private string VisitorWorkUnitField;

        [OptionalField()]
        private string AccompanyNameAndPhoneField;

        [OptionalField()]
        private string RemarkField;

        private bool VisitorDoubleLangField;

        private bool NeedBaiduAuthField;

        private string BaiduAuthUrlField;

        private bool ShowBaiduMapBtnField;

        private string BaiduMapAddressField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool VisitorDoubleLang {
            get {
                return this.VisitorDoubleLangField;
            }
            set {
                this.VisitorDoubleLangField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool NeedBaiduAuth {
            get {
                return this.NeedBaiduAuthField;
            }
            set {
                this.NeedBaiduAuthField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public string BaiduAuthUrl {
            get {
                return this.BaiduAuthUrlField;
            }
            set {
                this.BaiduAuthUrlField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool ShowBaiduMapBtn {
            get {
                return this.ShowBaiduMapBtnField;
            }
            set {
                this.ShowBaiduMapBtnField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public string BaiduMapAddress {
            get {
                return this.BaiduMapAddressField;
            }
            set {
                this.BaiduMapAddressField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Aim {
            get {
                return this.AimField;
            }
            set {
                this.AimField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public int AreaID {
            get {
                return this.AreaIDField;
            }
            set {
                this.AreaIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string AreaName {
            get {
                return this.AreaNameField;
            }
            set {
                this.AreaNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string AreaIDs {
            get {
                return this.AreaIDsField;
            }
            set {
                this.AreaIDsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AutoID {
            get {
                return this.AutoIDField;
            }
            set {
                this.AutoIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CDateTime {
            get {
                return this.CDateTimeField;
            }
            set {
                this.CDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.Nullable<System.DateTime> CDateTimeStart {
            get {
                return this.CDateTimeStartField;
            }
            set {
                this.CDateTimeStartField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.Nullable<System.DateTime> CDateTimeEnd {
            get {
                return this.CDateTimeEndField;
            }
            set {
                this.CDateTimeEndField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public int CUserID {
            get {
                return this.CUserIDField;
            }
            set {
                this.CUserIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime ExpireDate {
            get {
                return this.ExpireDateField;
            }
            set {
                this.ExpireDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LMDateTime {
            get {
                return this.LMDateTimeField;
            }
            set {
                this.LMDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrderStatus {
            get {
                return this.OrderStatusField;
            }
            set {
                this.OrderStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string LMUserID {
            get {
                return this.LMUserIDField;
            }
            set {
                this.LMUserIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string OrderNo {
            get {
                return this.OrderNoField;
            }
            set {
                this.OrderNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Qrcode {
            get {
                return this.QrcodeField;
            }
            set {
                this.QrcodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UsefulDate {
            get {
                return this.UsefulDateField;
            }
            set {
                this.UsefulDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitedName {
            get {
                return this.VisitedNameField;
            }
            set {
                this.VisitedNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string VisitedPhone {
            get {
                return this.VisitedPhoneField;
            }
            set {
                this.VisitedPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public int VisitedSex {
            get {
                return this.VisitedSexField;
            }
            set {
                this.VisitedSexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VisitedUserID {
            get {
                return this.VisitedUserIDField;
            }
            set {
                this.VisitedUserIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitorIdentityNo {
            get {
                return this.VisitorIdentityNoField;
            }
            set {
                this.VisitorIdentityNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitorFacePhotoUrl {
            get {
                return this.VisitorFacePhotoUrlField;
            }
            set {
                this.VisitorFacePhotoUrlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string VisitorFacePhoto {
            get {
                return this.VisitorFacePhotoField;
            }
            set {
                this.VisitorFacePhotoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitorIdentityPhoto {
            get {
                return this.VisitorIdentityPhotoField;
            }
            set {
                this.VisitorIdentityPhotoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public int VisitorIdentityType {
            get {
                return this.VisitorIdentityTypeField;
            }
            set {
                this.VisitorIdentityTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string VisitorPhone {
            get {
                return this.VisitorPhoneField;
            }
            set {
                this.VisitorPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string VisitorName {
            get {
                return this.VisitorNameField;
            }
            set {
                this.VisitorNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DeptNo {
            get {
                return this.DeptNoField;
            }
            set {
                this.DeptNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DeptName {
            get {
                return this.DeptNameField;
            }
            set {
                this.DeptNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VisitedCellID {
            get {
                return this.VisitedCellIDField;
            }
            set {
                this.VisitedCellIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitedCellName {
            get {
                return this.VisitedCellNameField;
            }
            set {
                this.VisitedCellNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VisitedCompanyID {
            get {
                return this.VisitedCompanyIDField;
            }
            set {
                this.VisitedCompanyIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string VisitedCompanyName {
            get {
                return this.VisitedCompanyNameField;
            }
            set {
                this.VisitedCompanyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VisitorSex {
            get {
                return this.VisitorSexField;
            }
            set {
                this.VisitorSexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VisitorApprovalType {
            get {
                return this.VisitorApprovalTypeField;
            }
            set {
                this.VisitorApprovalTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public int VisitorApprovalStep {
            get {
                return this.VisitorApprovalStepField;
            }
            set {
                this.VisitorApprovalStepField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public UserModel VisitedUser {
            get {
                return this.VisitedUserField;
            }
            set {
                this.VisitedUserField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public UserModel VisitorUser {
            get {
                return this.VisitorUserField;
            }
            set {
                this.VisitorUserField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        [System.Xml.Serialization.XmlArrayAttribute()]
        public UserModel[] ApprovalUsers {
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
        
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public MsgModel[] ApplyMsgList {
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
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute()]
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
        [System.Xml.Serialization.XmlElementAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string AccompanyNameAndPhone {
            get {
                return this.AccompanyNameAndPhoneField;
            }
            set {
                this.AccompanyNameAndPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitorWorkUnit {
            get {
                return this.VisitorWorkUnitField;
            }
            set {
                this.VisitorWorkUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark {
            get {
                return this.RemarkField;
            }
            set {
                this.RemarkField = value;
            }
        }
    }
}
