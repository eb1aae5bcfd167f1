namespace ALROREN.Center.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// VisitorOrderModel
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VisitorOrderModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.VisitorOrder")]
    [System.Xml.Serialization.XmlRootAttribute("VisitorOrder")]
    [System.SerializableAttribute()]
    public partial class VisitorOrderModel : ResultData {
        
        [System.Runtime.Serialization.OptionalField()]
        private string AimField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string AreaNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string AreaIDsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private long AutoIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> CDateTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> CDateTimeStartField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> CDateTimeEndField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int CUserIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime ExpireDateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> LMDateTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int OrderStatusField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int RecordTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string LMUserIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string OrderNoField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string QrcodeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime UsefulDateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string VisitedNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string VisitedPhoneField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int VisitedSexField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int VisitedUserIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string VisitorIdentityNoField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string VisitorFacePhotoUrlField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string VisitorFacePhotoField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string VisitorIdentityPhotoField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int VisitorIdentityTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string VisitorPhoneField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string VisitorNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DeptNoField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DeptNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int VisitedCellIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string VisitedCellNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int VisitedCompanyIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string VisitedCompanyNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int VisitorSexField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int VisitorApprovalTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int VisitorApprovalStepField;
        
        [System.Runtime.Serialization.OptionalField()]
        private UserModel VisitedUserField;
        
        [System.Runtime.Serialization.OptionalField()]
        private UserModel VisitorUserField;
        
        [System.Runtime.Serialization.OptionalField()]
        private UserModel[] ApprovalUsersField;
        
        [System.Runtime.Serialization.OptionalField()]
        private MsgModel[] ApplyMsgListField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool EnableFixedVisitedUserField;

        [System.Runtime.Serialization.OptionalField()]
        private bool VisitByCarField;

        [System.Runtime.Serialization.OptionalField()]
        private string LicensePlateField;

        [System.Runtime.Serialization.OptionalField()]
        private string ParkBookingOrderNoField;

        [System.Runtime.Serialization.OptionalField()]
        private string VisitorWorkUnitField;

        [System.Runtime.Serialization.OptionalField()]
        private string AccompanyNameAndPhoneField;

        [System.Runtime.Serialization.OptionalField()]
        private string RemarkField;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Aim {
            get {
                return this.AimField;
            }
            set {
                this.AimField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID {
            get {
                return this.AreaIDField;
            }
            set {
                this.AreaIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AreaName {
            get {
                return this.AreaNameField;
            }
            set {
                this.AreaNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CDateTimeStart {
            get {
                return this.CDateTimeStartField;
            }
            set {
                this.CDateTimeStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CDateTimeEnd {
            get {
                return this.CDateTimeEndField;
            }
            set {
                this.CDateTimeEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CUserID {
            get {
                return this.CUserIDField;
            }
            set {
                this.CUserIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LMUserID {
            get {
                return this.LMUserIDField;
            }
            set {
                this.LMUserIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitedPhone {
            get {
                return this.VisitedPhoneField;
            }
            set {
                this.VisitedPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VisitorIdentityType {
            get {
                return this.VisitorIdentityTypeField;
            }
            set {
                this.VisitorIdentityTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitorPhone {
            get {
                return this.VisitorPhoneField;
            }
            set {
                this.VisitorPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitorName {
            get {
                return this.VisitorNameField;
            }
            set {
                this.VisitorNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeptNo {
            get {
                return this.DeptNoField;
            }
            set {
                this.DeptNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VisitorApprovalStep {
            get {
                return this.VisitorApprovalStepField;
            }
            set {
                this.VisitorApprovalStepField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserModel VisitedUser {
            get {
                return this.VisitedUserField;
            }
            set {
                this.VisitedUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserModel VisitorUser {
            get {
                return this.VisitorUserField;
            }
            set {
                this.VisitorUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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

        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Xml.Serialization.XmlElementAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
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
