namespace tordenia.CATone.WSModel {
    
    /// <summary>基础用户类信息</summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserBase", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Pub.User")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ParkUserModel))]
    [System.SerializableAttribute()]
    public class ParkUserBase : ResultData  {
        
        [System.Runtime.Serialization.OptionalField()]
        private int ArcClassIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string BirthPlaceField;

        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime BirthdayField;

        [System.Runtime.Serialization.OptionalField()]
        private string CarDotField;

        [System.Runtime.Serialization.OptionalField()]
        private int ClassNoField;

        [System.Runtime.Serialization.OptionalField()]
        private int DeptIDField;

        [System.Runtime.Serialization.OptionalField()]
        private int DiplomaIDField;

        [System.Runtime.Serialization.OptionalField()]
        private int DutyIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string EmailField;

        [System.Runtime.Serialization.OptionalField()]
        private string FstNameField;

        [System.Runtime.Serialization.OptionalField()]
        private int GenderField;

        [System.Runtime.Serialization.OptionalField()]
        private string HomePhoneField;

        [System.Runtime.Serialization.OptionalField()]
        private string IdentityNoField;

        [System.Runtime.Serialization.OptionalField()]
        private int IdentityTypeIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string MobileField;

        [System.Runtime.Serialization.OptionalField()]
        private int NationIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string OfficePhoneField;

        [System.Runtime.Serialization.OptionalField()]
        private int PolityIDField;

        [System.Runtime.Serialization.OptionalField()]
        private int PositionIDField;

        [System.Runtime.Serialization.OptionalField()]
        private int RoomIDField;

        [System.Runtime.Serialization.OptionalField()]
        private int SiteIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string SndNameField;

        [System.Runtime.Serialization.OptionalField()]
        private int SyncTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private int SyncVersionField;

        [System.Runtime.Serialization.OptionalField()]
        private int TechIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string UserNoField;
        
        /// <summary>ArcClassID</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ArcClassID {
            get {
                return this.ArcClassIDField;
            }
            set {
                if ((this.ArcClassIDField.Equals(value) != true)) {
                    this.ArcClassIDField = value;
                    this.RaisePropertyChanged("ArcClassID");
                }
            }
        }

        /// <summary>BirthPlace</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BirthPlace {
            get {
                return this.BirthPlaceField;
            }
            set {
                if ((object.ReferenceEquals(this.BirthPlaceField, value) != true)) {
                    this.BirthPlaceField = value;
                    this.RaisePropertyChanged("BirthPlace");
                }
            }
        }
        
        /// <summary>Birthday</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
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

        /// <summary>CarDot</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CarDot {
            get {
                return this.CarDotField;
            }
            set {
                if ((object.ReferenceEquals(this.CarDotField, value) != true)) {
                    this.CarDotField = value;
                    this.RaisePropertyChanged("CarDot");
                }
            }
        }

        /// <summary>ClassNo</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ClassNo {
            get {
                return this.ClassNoField;
            }
            set {
                if ((this.ClassNoField.Equals(value) != true)) {
                    this.ClassNoField = value;
                    this.RaisePropertyChanged("ClassNo");
                }
            }
        }

        /// <summary>DeptID</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DeptID {
            get {
                return this.DeptIDField;
            }
            set {
                if ((this.DeptIDField.Equals(value) != true)) {
                    this.DeptIDField = value;
                    this.RaisePropertyChanged("DeptID");
                }
            }
        }

        /// <summary>DiplomaID</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DiplomaID {
            get {
                return this.DiplomaIDField;
            }
            set {
                if ((this.DiplomaIDField.Equals(value) != true)) {
                    this.DiplomaIDField = value;
                    this.RaisePropertyChanged("DiplomaID");
                }
            }
        }

        /// <summary>DutyID</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DutyID {
            get {
                return this.DutyIDField;
            }
            set {
                if ((this.DutyIDField.Equals(value) != true)) {
                    this.DutyIDField = value;
                    this.RaisePropertyChanged("DutyID");
                }
            }
        }

        /// <summary>Email</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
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

        /// <summary>FstName</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FstName {
            get {
                return this.FstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FstNameField, value) != true)) {
                    this.FstNameField = value;
                    this.RaisePropertyChanged("FstName");
                }
            }
        }

        /// <summary>Gender</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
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

        /// <summary>HomePhone</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HomePhone {
            get {
                return this.HomePhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.HomePhoneField, value) != true)) {
                    this.HomePhoneField = value;
                    this.RaisePropertyChanged("HomePhone");
                }
            }
        }

        /// <summary>IdentityNo</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentityNo {
            get {
                return this.IdentityNoField;
            }
            set {
                if ((object.ReferenceEquals(this.IdentityNoField, value) != true)) {
                    this.IdentityNoField = value;
                    this.RaisePropertyChanged("IdentityNo");
                }
            }
        }

        /// <summary>IdentityTypeID</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdentityTypeID {
            get {
                return this.IdentityTypeIDField;
            }
            set {
                if ((this.IdentityTypeIDField.Equals(value) != true)) {
                    this.IdentityTypeIDField = value;
                    this.RaisePropertyChanged("IdentityTypeID");
                }
            }
        }

        /// <summary>Mobile</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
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

        /// <summary>NationID</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NationID {
            get {
                return this.NationIDField;
            }
            set {
                if ((this.NationIDField.Equals(value) != true)) {
                    this.NationIDField = value;
                    this.RaisePropertyChanged("NationID");
                }
            }
        }

        /// <summary>OfficePhone</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficePhone {
            get {
                return this.OfficePhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficePhoneField, value) != true)) {
                    this.OfficePhoneField = value;
                    this.RaisePropertyChanged("OfficePhone");
                }
            }
        }

        /// <summary>PolityID</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PolityID {
            get {
                return this.PolityIDField;
            }
            set {
                if ((this.PolityIDField.Equals(value) != true)) {
                    this.PolityIDField = value;
                    this.RaisePropertyChanged("PolityID");
                }
            }
        }

        /// <summary>PositionID</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PositionID {
            get {
                return this.PositionIDField;
            }
            set {
                if ((this.PositionIDField.Equals(value) != true)) {
                    this.PositionIDField = value;
                    this.RaisePropertyChanged("PositionID");
                }
            }
        }

        /// <summary>RoomID</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RoomID {
            get {
                return this.RoomIDField;
            }
            set {
                if ((this.RoomIDField.Equals(value) != true)) {
                    this.RoomIDField = value;
                    this.RaisePropertyChanged("RoomID");
                }
            }
        }

        /// <summary>SiteID</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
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

        /// <summary>SndName</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SndName {
            get {
                return this.SndNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SndNameField, value) != true)) {
                    this.SndNameField = value;
                    this.RaisePropertyChanged("SndName");
                }
            }
        }

        /// <summary>SyncType</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SyncType {
            get {
                return this.SyncTypeField;
            }
            set {
                if ((this.SyncTypeField.Equals(value) != true)) {
                    this.SyncTypeField = value;
                    this.RaisePropertyChanged("SyncType");
                }
            }
        }

        /// <summary>SyncVersion</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SyncVersion {
            get {
                return this.SyncVersionField;
            }
            set {
                if ((this.SyncVersionField.Equals(value) != true)) {
                    this.SyncVersionField = value;
                    this.RaisePropertyChanged("SyncVersion");
                }
            }
        }

        /// <summary>TechID</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TechID {
            get {
                return this.TechIDField;
            }
            set {
                if ((this.TechIDField.Equals(value) != true)) {
                    this.TechIDField = value;
                    this.RaisePropertyChanged("TechID");
                }
            }
        }

        /// <summary>UserNo</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserNo {
            get {
                return this.UserNoField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNoField, value) != true)) {
                    this.UserNoField = value;
                    this.RaisePropertyChanged("UserNo");
                }
            }
        }
    }
}
