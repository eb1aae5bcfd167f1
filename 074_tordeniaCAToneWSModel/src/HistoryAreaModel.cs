namespace tordenia.CATone.WSModel
{
    using tordenia.CATone.WSModel;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoryAreaModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Area")]
    [System.SerializableAttribute()]
    public class HistoryAreaModel : ResultData, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UpdateDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NeedGuestFaceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VisitorRetentionTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VisitorApprovalTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VisitorRequestRightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableGuestFaceRecognitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableVisitedCellField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableVisitedCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableFixedVisitedUserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitedUserMobileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitedUserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InputVisitedCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableVisitorMobileVerifyCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableSimpleVisitorMsgTemplateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableVisitorNoticeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ReadTimeForVisitorNoticeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VisitorNoticeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableVisitorRelateParkBookingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VisitOnCurrentDayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VisitorSingleDayBookingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VisitorDoubleLangField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VisitorHideIDTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VisitorHideIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DelayedAccessTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkBookingDaysField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BookingConfigModel BookingConfigField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PushWxRecoveryInfoToCarownersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PushMessageRecoveryInfoToCarownersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableQtbpmVisitorField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressField, value) != true)) {
                    this.AddressField = value;
                    this.RaisePropertyChanged("Address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public tordenia.CATone.WSModel.BookingConfigModel BookingConfig {
            get {
                return this.BookingConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.BookingConfigField, value) != true)) {
                    this.BookingConfigField = value;
                    this.RaisePropertyChanged("BookingConfig");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableGuestFaceRecognition {
            get {
                return this.EnableGuestFaceRecognitionField;
            }
            set {
                if ((this.EnableGuestFaceRecognitionField.Equals(value) != true)) {
                    this.EnableGuestFaceRecognitionField = value;
                    this.RaisePropertyChanged("EnableGuestFaceRecognition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NeedGuestFace {
            get {
                return this.NeedGuestFaceField;
            }
            set {
                if ((this.NeedGuestFaceField.Equals(value) != true)) {
                    this.NeedGuestFaceField = value;
                    this.RaisePropertyChanged("NeedGuestFace");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VisitorRetentionTime {
            get {
                return this.VisitorRetentionTimeField;
            }
            set {
                if ((this.VisitorRetentionTimeField.Equals(value) != true)) {
                    this.VisitorRetentionTimeField = value;
                    this.RaisePropertyChanged("VisitorRetentionTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VisitorRequestRight {
            get {
                return this.VisitorRequestRightField;
            }
            set {
                if ((this.VisitorRequestRightField.Equals(value) != true)) {
                    this.VisitorRequestRightField = value;
                    this.RaisePropertyChanged("VisitorRequestRight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableVisitedCell {
            get {
                return this.EnableVisitedCellField;
            }
            set {
                if ((this.EnableVisitedCellField.Equals(value) != true)) {
                    this.EnableVisitedCellField = value;
                    this.RaisePropertyChanged("EnableVisitedCell");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableVisitedCompany {
            get {
                return this.EnableVisitedCompanyField;
            }
            set {
                if ((this.EnableVisitedCompanyField.Equals(value) != true)) {
                    this.EnableVisitedCompanyField = value;
                    this.RaisePropertyChanged("EnableVisitedCompany");
                }
            }
        }
        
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
        public string VisitedUserMobile {
            get {
                return this.VisitedUserMobileField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitedUserMobileField, value) != true)) {
                    this.VisitedUserMobileField = value;
                    this.RaisePropertyChanged("VisitedUserMobile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitedUserName {
            get {
                return this.VisitedUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitedUserNameField, value) != true)) {
                    this.VisitedUserNameField = value;
                    this.RaisePropertyChanged("VisitedUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool InputVisitedCompany {
            get {
                return this.InputVisitedCompanyField;
            }
            set {
                if ((this.InputVisitedCompanyField.Equals(value) != true)) {
                    this.InputVisitedCompanyField = value;
                    this.RaisePropertyChanged("InputVisitedCompany");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableVisitorMobileVerifyCode {
            get {
                return this.EnableVisitorMobileVerifyCodeField;
            }
            set {
                if ((this.EnableVisitorMobileVerifyCodeField.Equals(value) != true)) {
                    this.EnableVisitorMobileVerifyCodeField = value;
                    this.RaisePropertyChanged("EnableVisitorMobileVerifyCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableVisitorNotice {
            get {
                return this.EnableVisitorNoticeField;
            }
            set {
                if ((this.EnableVisitorNoticeField.Equals(value) != true)) {
                    this.EnableVisitorNoticeField = value;
                    this.RaisePropertyChanged("EnableVisitorNotice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ReadTimeForVisitorNotice {
            get {
                return this.ReadTimeForVisitorNoticeField;
            }
            set {
                if ((this.ReadTimeForVisitorNoticeField.Equals(value) != true)) {
                    this.ReadTimeForVisitorNoticeField = value;
                    this.RaisePropertyChanged("ReadTimeForVisitorNotice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitorNotice {
            get {
                return this.VisitorNoticeField;
            }
            set {
                if ((object.ReferenceEquals(this.VisitorNoticeField, value) != true)) {
                    this.VisitorNoticeField = value;
                    this.RaisePropertyChanged("VisitorNotice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableVisitorRelateParkBooking {
            get {
                return this.EnableVisitorRelateParkBookingField;
            }
            set {
                if ((this.EnableVisitorRelateParkBookingField.Equals(value) != true)) {
                    this.EnableVisitorRelateParkBookingField = value;
                    this.RaisePropertyChanged("EnableVisitorRelateParkBooking");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool VisitOnCurrentDay {
            get {
                return this.VisitOnCurrentDayField;
            }
            set {
                if ((this.VisitOnCurrentDayField.Equals(value) != true)) {
                    this.VisitOnCurrentDayField = value;
                    this.RaisePropertyChanged("VisitOnCurrentDay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool VisitorSingleDayBooking {
            get {
                return this.VisitorSingleDayBookingField;
            }
            set {
                if ((this.VisitorSingleDayBookingField.Equals(value) != true)) {
                    this.VisitorSingleDayBookingField = value;
                    this.RaisePropertyChanged("VisitorSingleDayBooking");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool VisitorHideIDType {
            get {
                return this.VisitorHideIDTypeField;
            }
            set {
                if ((this.VisitorHideIDTypeField.Equals(value) != true)) {
                    this.VisitorHideIDTypeField = value;
                    this.RaisePropertyChanged("VisitorHideIDType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool VisitorHideID {
            get {
                return this.VisitorHideIDField;
            }
            set {
                if ((this.VisitorHideIDField.Equals(value) != true)) {
                    this.VisitorHideIDField = value;
                    this.RaisePropertyChanged("VisitorHideID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DelayedAccessTime {
            get {
                return this.DelayedAccessTimeField;
            }
            set {
                if ((this.DelayedAccessTimeField.Equals(value) != true)) {
                    this.DelayedAccessTimeField = value;
                    this.RaisePropertyChanged("DelayedAccessTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParkBookingDays {
            get {
                return this.ParkBookingDaysField;
            }
            set {
                if ((this.ParkBookingDaysField.Equals(value) != true)) {
                    this.ParkBookingDaysField = value;
                    this.RaisePropertyChanged("ParkBookingDays");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PushWxRecoveryInfoToCarowners {
            get {
                return this.PushWxRecoveryInfoToCarownersField;
            }
            set {
                if ((this.PushWxRecoveryInfoToCarownersField.Equals(value) != true)) {
                    this.PushWxRecoveryInfoToCarownersField = value;
                    this.RaisePropertyChanged("PushWxRecoveryInfoToCarowners");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PushMessageRecoveryInfoToCarowners {
            get {
                return this.PushMessageRecoveryInfoToCarownersField;
            }
            set {
                if ((this.PushMessageRecoveryInfoToCarownersField.Equals(value) != true)) {
                    this.PushMessageRecoveryInfoToCarownersField = value;
                    this.RaisePropertyChanged("PushMessageRecoveryInfoToCarowners");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableQtbpmVisitor {
            get {
                return this.EnableQtbpmVisitorField;
            }
            set {
                if ((this.EnableQtbpmVisitorField.Equals(value) != true)) {
                    this.EnableQtbpmVisitorField = value;
                    this.RaisePropertyChanged("EnableQtbpmVisitor");
                }
            }
        }
    }
}
