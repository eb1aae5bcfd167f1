/*
 * Carries one guest's personal record as a data contract on top of ResultData. It holds identity,
 * contact, employment and card fields. Every field is an independent get/set pair with no checks,
 * so the fields are only as consistent as the code that fills them.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
namespace ALROREN.Pub.Guest {
    [DataContract]
    public class GuestInfoModel : ResultData {
        private long _autoID;
        private string _OtherID;
        private string _UserName;
        /// <summary>
        /// Gender, IdentityType and CitizenType are plain ints. An unset one reads 0, so 0 cannot
        /// be told apart from a missing value.
        /// </summary>
        private int _Gender;
        private string _Mobile;
        private int _IdentityType;
        private string _IdentityNo;
        private string _LicensePlate;
        /// <summary>
        /// Birthday is nullable, so an unknown date serializes as null instead of
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _Birthday;
        private int _CitizenType;
        private string _Position;
        private string _Census;
        private string _EmployeeType;
        private string _CompanyID;
        /// <summary>
        /// IdentityTypeName is stored apart from IdentityType. Nothing here keeps the code and the
        /// name in step, so whoever sets one must also set the other.
        /// </summary>
        private string _IdentityTypeName;
        private string _OtherCompanyID;
        /// <summary>
        /// CardNo is stored as text, so leading zeros and non-numeric card numbers are kept exactly
        /// as given.
        /// </summary>
        private string _CardNo;

        #region Model
        [DataMember]
        public long AutoID {
            get { return _autoID; }
            set { _autoID = value; }
        }
        [DataMember]
        public string OtherID {
            set { _OtherID = value; }
            get { return _OtherID; }
        }
        [DataMember]
        public string UserName {
            set { _UserName = value; }
            get { return _UserName; }
        }
        [DataMember]
        public int Gender {
            set { _Gender = value; }
            get { return _Gender; }
        }
        [DataMember]
        public string Mobile {
            set { _Mobile = value; }
            get { return _Mobile; }
        }
        [DataMember]
        public int IdentityType {
            set { _IdentityType = value; }
            get { return _IdentityType; }
        }
        [DataMember]
        public string IdentityNo {
            set { _IdentityNo = value; }
            get { return _IdentityNo; }
        }
        [DataMember]
        public string LicensePlate {
            set { _LicensePlate = value; }
            get { return _LicensePlate; }
        }
        [DataMember]
        public DateTime? Birthday {
            set { _Birthday = value; }
            get { return _Birthday; }
        }
        [DataMember]
        public int CitizenType {
            set { _CitizenType = value; }
            get { return _CitizenType; }
        }
        [DataMember]
        public string Position {
            set { _Position = value; }
            get { return _Position; }
        }
        [DataMember]
        public string Census {
            set { _Census = value; }
            get { return _Census; }
        }
        [DataMember]
        public string EmployeeType {
            set { _EmployeeType = value; }
            get { return _EmployeeType; }
        }
        [DataMember]
        public string CompanyID {
            set { _CompanyID = value; }
            get { return _CompanyID; }
        }
        [DataMember]
        public string IdentityTypeName {
            set { _IdentityTypeName = value; }
            get { return _IdentityTypeName; }
        }
        [DataMember]
        public string OtherCompanyID {
            set { _OtherCompanyID = value; }
            get { return _OtherCompanyID; }
        }
        [DataMember]
        public string CardNo {
            set { _CardNo = value; }
            get { return _CardNo; }
        }
        #endregion Model
    }
}
