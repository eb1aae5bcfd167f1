/*
 * Defines two data contracts for person records. UserBase carries numeric keys, names, contact
 * details and sync fields. UserModel extends it with text names for many of those keys, plus
 * company, emergency-contact, bank, audit and photo members. Every property is a plain get/set
 * over a private field marked [DataMember], so neither class validates or computes anything. The
 * serializer writes members under their property names, so renaming any property changes the
 * serialized format.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.User
{
    #region 为APP预留的对象，存储最简信息的人员信息对象
    /// <summary>
    /// Derives from or implements Util.ResultData and Util.ClientSyncCommunicatorRequest. Only
    /// members marked [DataMember] form this class's own serialized contract.
    /// </summary>
    [DataContractAttribute]
    public class UserBase : Util.ResultData, Util.ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// SyncType, SyncVersion and every other int member default to 0 when unset, so a receiver
        /// cannot tell an unset value from an explicit 0.
        /// </summary>
        private int _SyncType;
        [DataMember]
        public int SyncType
        {
            get { return _SyncType; }
            set { _SyncType = value; }
        }

        private int _SyncVersion;
        [DataMember]
        public int SyncVersion
        {
            get { return _SyncVersion; }
            set { _SyncVersion = value; }
        }

        private int _SiteID;
        [DataMember]
        public int SiteID
        {
            get { return _SiteID; }
            set { _SiteID = value; }
        }

        /// <summary>
        /// UserNo is text while the surrounding organisational keys are ints. An unset string is
        /// serialized as nil rather than as an empty string.
        /// </summary>
        private string _UserNo;
        [DataMember]
        public string UserNo
        {
            get { return _UserNo; }
            set { _UserNo = value; }
        }

        private int _DeptID;
        [DataMember]
        public int DeptID
        {
            get { return _DeptID; }
            set { _DeptID = value; }
        }

        private int _OrgID;
        [DataMember]
        public int OrgID
        {
            get { return _OrgID; }
            set { _OrgID = value; }
        }

        private int _ClassNo;
        [DataMember]
        public int ClassNo
        {
            get { return _ClassNo; }
            set { _ClassNo = value; }
        }

        private string _FstName;
        [DataMember]
        public string FstName
        {
            get { return _FstName; }
            set { _FstName = value; }
        }

        private string _SndName;
        [DataMember]
        public string SndName
        {
            get { return _SndName; }
            set { _SndName = value; }
        }

        private int _Gender;
        [DataMember]
        public int Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }

        /// <summary>
        /// Unset DateTime members keep default(DateTime), which is DateTime.MinValue, and are
        /// serialized as that value rather than left out. The same holds for IdentityExpireDate and
        /// the date members in UserModel.
        /// </summary>
        private DateTime _Birthday;
        [DataMember]
        public DateTime Birthday
        {
            get { return _Birthday; }
            set { _Birthday = value; }
        }

        private string _BirthPlace;
        [DataMember]
        public string BirthPlace
        {
            get { return _BirthPlace; }
            set { _BirthPlace = value; }
        }

        /// <summary>
        /// NationID, PolityID, DiplomaID and the other key members here hold only numbers.
        /// UserModel adds matching text members such as Nation and Polity. Nothing in either class
        /// keeps a key and its text in step.
        /// </summary>
        private int _NationID;
        [DataMember]
        public int NationID
        {
            get { return _NationID; }
            set { _NationID = value; }
        }

        private int _PolityID;
        [DataMember]
        public int PolityID
        {
            get { return _PolityID; }
            set { _PolityID = value; }
        }

        private int _DiplomaID;
        [DataMember]
        public int DiplomaID
        {
            get { return _DiplomaID; }
            set { _DiplomaID = value; }
        }

        private int _IdentityTypeID;
        [DataMember]
        public int IdentityTypeID
        {
            get { return _IdentityTypeID; }
            set { _IdentityTypeID = value; }
        }

        private string _IdentityNo;
        [DataMember]
        public string IdentityNo
        {
            get { return _IdentityNo; }
            set { _IdentityNo = value; }
        }

        private DateTime _IdentityExpireDate;
        [DataMember]
        public DateTime IdentityExpireDate
        {
            get { return _IdentityExpireDate; }
            set { _IdentityExpireDate = value; }
        }

        private int _ArcClassID;
        [DataMember]
        public int ArcClassID
        {
            get { return _ArcClassID; }
            set { _ArcClassID = value; }
        }

        private int _DutyID;
        [DataMember]
        public int DutyID
        {
            get { return _DutyID; }
            set { _DutyID = value; }
        }

        private int _TechID;
        [DataMember]
        public int TechID
        {
            get { return _TechID; }
            set { _TechID = value; }
        }

        private int _PositionID;
        [DataMember]
        public int PositionID
        {
            get { return _PositionID; }
            set { _PositionID = value; }
        }

        /// <summary>
        /// Phone, mobile and email are free-form strings with no format check; whatever is set is
        /// serialized as given.
        /// </summary>
        private string _HomePhone;
        [DataMember]
        public string HomePhone
        {
            get { return _HomePhone; }
            set { _HomePhone = value; }
        }

        private string _Mobile;
        [DataMember]
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }

        private string _OfficePhone;
        [DataMember]
        public string OfficePhone
        {
            get { return _OfficePhone; }
            set { _OfficePhone = value; }
        }

        private string _Email;
        [DataMember]
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        private int _RoomID;
        [DataMember]
        public int RoomID
        {
            get { return _RoomID; }
            set { _RoomID = value; }
        }

        private string _CarDot;
        [DataMember]
        public string CarDot
        {
            get { return _CarDot; }
            set { _CarDot = value; }
        }

        /// <summary>
        /// CompanyCode is separate from UserModel's CompanyID and CompanyName, and neither class
        /// relates them.
        /// </summary>
        private string _CompanyCode;
        [DataMember]
        public string CompanyCode
        {
            get { return _CompanyCode; }
            set { _CompanyCode = value; }
        }

        private int _PhotoCollectType;
        [DataMember]
        public int PhotoCollectType
        {
            get { return _PhotoCollectType; }
            set { _PhotoCollectType = value; }
        }

        private int _Country;
        [DataMember]
        public int Country
        {
            get { return _Country; }
            set { _Country = value; }
        }

    }
    #endregion

    /// <summary>
    /// Serialized with all of UserBase's members first, then its own. Within each class,
    /// DataContractSerializer orders members alphabetically because no Order is given.
    /// </summary>
    [DataContractAttribute]
    public class UserModel : UserBase
    {
        /// <summary>
        /// PersonNo, PersonCode (near the end) and the inherited UserNo are three independent
        /// strings; none is derived from another.
        /// </summary>
        private string _PersonNo;

        [DataMember]
        public string PersonNo
        {
            get { return _PersonNo; }
            set { _PersonNo = value; }
        }
        /// <summary>
        /// DeptName is stored apart from the inherited DeptID. A record filled by ID alone has a
        /// null DeptName, and setting either one leaves the other unchanged.
        /// </summary>
        private string _DeptName;

        [DataMember]
        public string DeptName
        {
            get { return _DeptName; }
            set { _DeptName = value; }
        }
        /// <summary>
        /// ClassName pairs with the inherited int ClassNo in the same loose way, and so do Nation,
        /// Polity, Diploma, IdentityType, ArcClass, Duty, Tech and Position with their keys.
        /// </summary>
        private string _ClassName;

        [DataMember]
        public string ClassName
        {
            get { return _ClassName; }
            set { _ClassName = value; }
        }
        private string _Nation;

        [DataMember]
        public string Nation
        {
            get { return _Nation; }
            set { _Nation = value; }
        }
        private string _Polity;

        [DataMember]
        public string Polity
        {
            get { return _Polity; }
            set { _Polity = value; }
        }
        private string _Diploma;

        [DataMember]
        public string Diploma
        {
            get { return _Diploma; }
            set { _Diploma = value; }
        }
        private string _IdentityType;

        [DataMember]
        public string IdentityType
        {
            get { return _IdentityType; }
            set { _IdentityType = value; }
        }
        private string _ArcClass;

        [DataMember]
        public string ArcClass
        {
            get { return _ArcClass; }
            set { _ArcClass = value; }
        }
        private string _Duty;

        [DataMember]
        public string Duty
        {
            get { return _Duty; }
            set { _Duty = value; }
        }
        private string _Tech;

        [DataMember]
        public string Tech
        {
            get { return _Tech; }
            set { _Tech = value; }
        }
        private string _Position;

        [DataMember]
        public string Position
        {
            get { return _Position; }
            set { _Position = value; }
        }
        /// <summary>
        /// Address and postcode members are strings, so a postcode such as "010020" keeps its
        /// leading zero through serialization.
        /// </summary>
        private string _HomeAddr;

        [DataMember]
        public string HomeAddr
        {
            get { return _HomeAddr; }
            set { _HomeAddr = value; }
        }
        private string _HomePCode;

        [DataMember]
        public string HomePCode
        {
            get { return _HomePCode; }
            set { _HomePCode = value; }
        }

        /// <summary>
        /// CompanyEnterTime has no default beyond DateTime.MinValue, and nothing here checks it
        /// against Birthday or CreateDate.
        /// </summary>
        private DateTime _CompanyEnterTime;

        [DataMember]
        public DateTime CompanyEnterTime
        {
            get { return _CompanyEnterTime; }
            set { _CompanyEnterTime = value; }
        }

        private string _CompanyName;

        [DataMember]
        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }
        private string _CompanyAddr;

        [DataMember]
        public string CompanyAddr
        {
            get { return _CompanyAddr; }
            set { _CompanyAddr = value; }
        }
         private string _CompanyPCode;

        [DataMember]
        public string CompanyPCode
        {
            get { return _CompanyPCode; }
            set { _CompanyPCode = value; }
        }

        /// <summary>
        /// The three SOS members are independent strings; none requires another to be set.
        /// </summary>
        private string _SOSName;

        [DataMember]
        public string SOSName
        {
            get { return _SOSName; }
            set { _SOSName = value; }
        }
        private string _SOSPhone;

      [DataMember]
        public string SOSPhone
        {
            get { return _SOSPhone; }
            set { _SOSPhone = value; }
        }
        private string _SOSAddr;

        [DataMember]
        public string SOSAddr
        {
            get { return _SOSAddr; }
            set { _SOSAddr = value; }
        }

        /// <summary>
        /// BankID and BankName are stored separately, like the other key/name pairs.
        /// </summary>
        private int _BankID;
        [DataMember]
        public int BankID
        {
            get { return _BankID; }
            set { _BankID = value; }
        }

        private string _BankName;
      [DataMember]
        public string BankName
        {
            get { return _BankName; }
            set { _BankName = value; }
        }

        /// <summary>
        /// Account is a string, so an account number with leading zeros, or one longer than an int
        /// can hold, keeps its exact digits.
        /// </summary>
        private string _Account;
      [DataMember]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        
        /// <summary>
        /// Status has no range enforced here; any int the caller assigns is sent as is.
        /// </summary>
        private int _Status;
      [DataMember]
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// OperDate, CreateDate and UpdateDate are never stamped by this class, so each stays
        /// DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _OperDate;
      [DataMember]
        public DateTime OperDate
        {
            get { return _OperDate; }
            set { _OperDate = value; }
        }

        /// <summary>
        /// CreateOperID and UpdateOperID are plain ints, so 0 is what an unset operator looks like
        /// on the receiving side.
        /// </summary>
        private int _CreateOperID;
      [DataMember]
        public int CreateOperID
        {
            get { return _CreateOperID; }
            set { _CreateOperID = value; }
        }
        
        private DateTime _CreateDate;
      [DataMember]
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }

        private int _UpdateOperID;
      [DataMember]
        public int UpdateOperID
        {
            get { return _UpdateOperID; }
            set { _UpdateOperID = value; }
        }

        private DateTime _UpdateDate;
      [DataMember]
        public DateTime UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }
       
        private string _Remark;
      [DataMember]
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        private int _CitizenType;
      [DataMember]
        public int CitizenType
        {
            get { return _CitizenType; }
            set { _CitizenType = value; }
        }

        private string _Census;
      [DataMember]
        public string Census
        {
            get { return _Census; }
            set { _Census = value; }
        }

        private string _EmployeeType;
      [DataMember]
        public string EmployeeType
        {
            get { return _EmployeeType; }
            set { _EmployeeType = value; }
        }

        private string _EntrancePersonType;
      [DataMember]
        public string EntrancePersonType
        {
            get { return _EntrancePersonType; }
            set { _EntrancePersonType = value; }
        }

        private string _OtherID;
      [DataMember]
        public string OtherID
        {
            get { return _OtherID; }
            set { _OtherID = value; }
        }

        /// <summary>
        /// OtherID, ThirdpartyPID, CompanyID and OtherCompanyID are plain strings with no format or
        /// uniqueness rule in this class.
        /// </summary>
        private string _ThirdpartyPID;
      [DataMember]
        public string ThirdpartyPID
        {
            get { return _ThirdpartyPID; }
            set { _ThirdpartyPID = value; }
        }

        private string _CompanyID;
      [DataMember]
        public string CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        private string _OtherCompanyID;
      [DataMember]
        public string OtherCompanyID
        {
            get { return _OtherCompanyID; }
            set { _OtherCompanyID = value; }
        }
        /// <summary>
        /// AutoID is serialized like any other member; this class neither generates nor checks it.
        /// </summary>
        private int _AutoID;
      [DataMember]
        public int AutoID
        {
            get { return _AutoID; }
            set { _AutoID = value; }
        }

        private string _PersonCode;
        [DataMember]
        public string PersonCode
        {
            get { return _PersonCode; }
            set { _PersonCode = value; }
        }

        /// <summary>
        /// The only nullable number in either class. Null means no upload status was set, which the
        /// plain int members cannot express because they fall back to 0.
        /// </summary>
        private int? _UserUploadStatus;
        [DataMember]
        public int? UserUploadStatus
        {
            get { return _UserUploadStatus; }
            set { _UserUploadStatus = value; }
        }
        /// <summary>
        /// The photo bytes travel in the same message as the rest of the record, written as base64
        /// by DataContractSerializer. A null array is sent as nil, and a large photo enlarges every
        /// serialized UserModel that carries it.
        /// </summary>
        private byte[] _Photo;
        [DataMember]
        public byte[] Photo
        {
            get { return _Photo; }
            set { _Photo = value; }
        }
    }
}
