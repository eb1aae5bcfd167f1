/*
 * Holds one user record as a plain data contract. Each of its 44 private fields is exposed by a
 * get/set property marked [DataMember], with no validation, conversion or derived values. No
 * DataMember sets a Name, so each serialized member name is the property name, and renaming a
 * property changes the wire format. Values are stored exactly as assigned, and unset members keep
 * their type defaults.
 */
using System;
using System.Runtime.Serialization;
using BitConverter = System.BitConverter;

namespace tordenia.os.Custom.ZenvoVan2
{
    /// <summary>
    /// With DataContractSerializer, members that set no Order are written in alphabetical order of
    /// name, not in the order declared below.
    /// </summary>
    [DataContract]
    public class UserInfoModel
    {
        /// <summary>
        /// Defaults when unset: int fields are 0, string and byte[] fields are null, DateTime
        /// fields are DateTime.MinValue and the bool is false. An int ID of 0 therefore cannot be
        /// told apart from an ID that was never assigned.
        /// </summary>
        private int autoIDInner;
        private string userNoInner;
        private int deptIDInner;
        private string fstNameInner;
        private string sndNameInner;
        private int genderInner;
        /// <summary>
        /// DateTime values keep the Kind they were assigned with; the model does no conversion to
        /// local or UTC time.
        /// </summary>
        private DateTime birthdayInner;
        private int identityTypeInner;
        private string identityNoInner;
        private int dutyIDInner;
        private int postIDInner;
        private string homePhoneInner;
        private string mobileInner;
        private string homeAddrInner;
        private string homePCodeInner;
        private string companyNameInner;
        private string officePhoneInner;
        private string companyAddrInner;
        private string companyPCodeInner;
        private string emailInner;
        private string sosNameInner;
        private string sosPhoneInner;
        private string sosAddrInner;
        private int bankIDInner;
        private string accountInner;
        private int userStatusInner;
        private string pswInner;
        private DateTime operDateTimeInner;
        private string remarkInner;
        private int cOperIDInner;
        private DateTime cDateTimeInner;
        private int lmOperIDInner;
        private DateTime lmDateTimeInner;
        /// <summary>
        /// photoInner holds the exact array assigned, with no copy in either direction.
        /// </summary>
        private byte[] photoInner;
        private int roomIDInner;
        private string carDotInner;
        private bool hasSendInner;
        private int citizenTypeInner;
        private string censusInner;
        private string employeeTypeInner;
        private string positionInner;
        private string certificateTypeInner;
        private string otherIDInner;
        private string otherCompanyIDInner;

        /// <summary>
        /// AutoID is a plain int with no uniqueness or positivity check here.
        /// </summary>
        [DataMember]
        public int AutoID
        {
            get { return autoIDInner; }
            set { autoIDInner = value; }
        }
        /// <summary>
        /// UserNo is a string, separate from the int AutoID, and nothing here relates the two.
        /// </summary>
        [DataMember]
        public string UserNo
        {
            get { return userNoInner; }
            set { userNoInner = value; }
        }
        [DataMember]
        public int DeptID
        {
            get { return deptIDInner; }
            set { deptIDInner = value; }
        }
        [DataMember]
        public string FstName
        {
            get { return fstNameInner; }
            set { fstNameInner = value; }
        }
        [DataMember]
        public string SndName
        {
            get { return sndNameInner; }
            set { sndNameInner = value; }
        }
        /// <summary>
        /// Gender is stored as a raw int. The model checks no range, so any int value round-trips.
        /// </summary>
        [DataMember]
        public int Gender
        {
            get { return genderInner; }
            set { genderInner = value; }
        }
        [DataMember]
        public DateTime Birthday
        {
            get { return birthdayInner; }
            set { birthdayInner = value; }
        }
        /// <summary>
        /// IdentityType and IdentityNo are set separately, and nothing here checks that the number
        /// fits the type.
        /// </summary>
        [DataMember]
        public int IdentityType
        {
            get { return identityTypeInner; }
            set { identityTypeInner = value; }
        }
        [DataMember]
        public string IdentityNo
        {
            get { return identityNoInner; }
            set { identityNoInner = value; }
        }
        [DataMember]
        public int DutyID
        {
            get { return dutyIDInner; }
            set { dutyIDInner = value; }
        }
        [DataMember]
        public int PostID
        {
            get { return postIDInner; }
            set { postIDInner = value; }
        }
        /// <summary>
        /// The phone, address, postal code and email strings have no format check in this class.
        /// </summary>
        [DataMember]
        public string HomePhone
        {
            get { return homePhoneInner; }
            set { homePhoneInner = value; }
        }
        [DataMember]
        public string Mobile
        {
            get { return mobileInner; }
            set { mobileInner = value; }
        }
        [DataMember]
        public string HomeAddr
        {
            get { return homeAddrInner; }
            set { homeAddrInner = value; }
        }
        [DataMember]
        public string HomePCode
        {
            get { return homePCodeInner; }
            set { homePCodeInner = value; }
        }
        [DataMember]
        public string CompanyName
        {
            get { return companyNameInner; }
            set { companyNameInner = value; }
        }
        [DataMember]
        public string OfficePhone
        {
            get { return officePhoneInner; }
            set { officePhoneInner = value; }
        }
        [DataMember]
        public string CompanyAddr
        {
            get { return companyAddrInner; }
            set { companyAddrInner = value; }
        }
        [DataMember]
        public string CompanyPCode
        {
            get { return companyPCodeInner; }
            set { companyPCodeInner = value; }
        }
        [DataMember]
        public string Email
        {
            get { return emailInner; }
            set { emailInner = value; }
        }
        /// <summary>
        /// SOSName, SOSPhone and SOSAddr are three separate strings, with no check that they are
        /// filled in together.
        /// </summary>
        [DataMember]
        public string SOSName
        {
            get { return sosNameInner; }
            set { sosNameInner = value; }
        }
        [DataMember]
        public string SOSPhone
        {
            get { return sosPhoneInner; }
            set { sosPhoneInner = value; }
        }
        [DataMember]
        public string SOSAddr
        {
            get { return sosAddrInner; }
            set { sosAddrInner = value; }
        }
        /// <summary>
        /// BankID and Account are independent members, and neither is checked against the other.
        /// </summary>
        [DataMember]
        public int BankID
        {
            get { return bankIDInner; }
            set { bankIDInner = value; }
        }

        [DataMember]
        public string Account
        {
            get { return accountInner; }
            set { accountInner = value; }
        }
        [DataMember]
        public int UserStatus
        {
            get { return userStatusInner; }
            set { userStatusInner = value; }
        }
        /// <summary>
        /// Psw is an ordinary string member, stored and serialized exactly as assigned.
        /// </summary>
        [DataMember]
        public string Psw
        {
            get { return pswInner; }
            set { pswInner = value; }
        }
        [DataMember]
        public DateTime OperDateTime
        {
            get { return operDateTimeInner; }
            set { operDateTimeInner = value; }
        }
        [DataMember]
        public string Remark
        {
            get { return remarkInner; }
            set { remarkInner = value; }
        }
        /// <summary>
        /// Callers set COperID and CDateTime, like LMOperID and LMDateTime below. The model never
        /// stamps an id or the current time itself.
        /// </summary>
        [DataMember]
        public int COperID
        {
            get { return cOperIDInner; }
            set { cOperIDInner = value; }
        }
        [DataMember]
        public DateTime CDateTime
        {
            get { return cDateTimeInner; }
            set { cDateTimeInner = value; }
        }
        [DataMember]
        public int LMOperID
        {
            get { return lmOperIDInner; }
            set { lmOperIDInner = value; }
        }
        [DataMember]
        public DateTime LMDateTime
        {
            get { return lmDateTimeInner; }
            set { lmDateTimeInner = value; }
        }
        /// <summary>
        /// The getter returns the stored array itself, so changing its bytes through a caller's
        /// reference changes this model. Data contract serializers write byte[] as Base64.
        /// </summary>
        [DataMember]
        public byte[] Photo
        {
            get { return photoInner; }
            set { photoInner = value; }
        }

        [DataMember]
        public int RoomID
        {
            get { return roomIDInner; }
            set { roomIDInner = value; }
        }
        [DataMember]
        public string CarDot
        {
            get { return carDotInner; }
            set { carDotInner = value; }
        }

        /// <summary>
        /// HasSend defaults to false, so a new instance reads as not sent until a caller sets it.
        /// </summary>
        [DataMember]
        public bool HasSend
        {
            get { return hasSendInner; }
            set { hasSendInner = value; }
        }
        /// <summary>
        /// CitizenType is an int, while CertificateType below is a string; each is stored as given.
        /// </summary>
        [DataMember]
        public int CitizenType
        {
            get { return citizenTypeInner; }
            set { citizenTypeInner = value; }
        }
        [DataMember]
        public string Census
        {
            get { return censusInner; }
            set { censusInner = value; }
        }
        [DataMember]
        public string EmployeeType
        {
            get { return employeeTypeInner; }
            set { employeeTypeInner = value; }
        }
        [DataMember]
        public string Position
        {
            get { return positionInner; }
            set { positionInner = value; }
        }
        [DataMember]
        public string CertificateType
        {
            get { return certificateTypeInner; }
            set { certificateTypeInner = value; }
        }
        /// <summary>
        /// OtherID and OtherCompanyID are strings, unlike the int AutoID, so no numeric format is
        /// enforced.
        /// </summary>
        [DataMember]
        public string OtherID
        {
            get { return otherIDInner; }
            set { otherIDInner = value; }
        }
        /// <summary>
        /// To be serialized, a new member needs both a backing field and [DataMember] on its
        /// property.
        /// </summary>
        [DataMember]
        public string OtherCompanyID
        {
            get { return otherCompanyIDInner; }
            set { otherCompanyIDInner = value; }
        }
    }
}
