/*
 * Data contracts for person lookups. PersonGetInfoDetail carries a person's identity, household,
 * family, nationality and contact details. PersonBaseVerifyResultModel carries the result of a
 * check tied to a credential number. Every member of both is optional when read and is written
 * even at its default, so an unset string goes out as null and an unset int or bool as 0 or false.
 * No logic runs here: the properties only read and write their backing fields.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace tordenia.os.Custom.RalraVia.Person
{
    [System.Serializable]
    [DataContract]
    public class PersonGetInfoDetail
    {

        /// <summary>
        /// A data contract serializer writes the attributed properties, not these backing fields.
        /// An unset credentialType is sent as 0, which a reader cannot tell apart from a real code
        /// 0.
        /// </summary>
        private int _credentialType;
        /// <summary>
        /// (int) 证件类型
        /// </summary>
        [DataMember(Name = "credentialType", IsRequired = false, EmitDefaultValue = true)]
        public int credentialType
        {
            get { return _credentialType; }
            set { this._credentialType = value; }
        }

        private string _credentialNo;
        /// <summary>
        /// (string) 人员证件号
        /// </summary>
        [DataMember(Name = "credentialNo", IsRequired = false, EmitDefaultValue = true)]
        public string credentialNo
        {
            get { return _credentialNo; }
            set { this._credentialNo = value; }
        }

        private string _personCode;
        /// <summary>
        /// (string) 人员编码
        /// </summary>
        [DataMember(Name = "personCode", IsRequired = false, EmitDefaultValue = true)]
        public string personCode
        {
            get { return _personCode; }
            set { this._personCode = value; }
        }


        /// <summary>
        /// The wire name is personName, not peopleName, so a payload keyed peopleName would not
        /// fill this property.
        /// </summary>
        private string _peopleName;
        /// <summary>
        /// (string) 人员姓名
        /// </summary>
        [DataMember(Name = "personName", IsRequired = false, EmitDefaultValue = true)]
        public string peopleName
        {
            get { return _peopleName; }
            set { this._peopleName = value; }
        }

        /// <summary>
        /// A null domicile is still written, as null, because EmitDefaultValue is true.
        /// </summary>
        private PersonDomicileBase _domicile;
        /// <summary>
        /// (PersonDomicileBase) 户籍地址 详见 1.4.18
        /// </summary>
        [DataMember(Name = "domicile", IsRequired = false, EmitDefaultValue = true)]
        public PersonDomicileBase domicile
        {
            get { return _domicile; }
            set { this._domicile = value; }
        }

        /// <summary>
        /// peopleType holds the dictionary text and peopleTypeCode holds the code. Nothing here
        /// checks that the two agree.
        /// </summary>
        private string _peopleType;
        /// <summary>
        /// 人员类型（上海居民字典）
        /// </summary>
        [DataMember(Name = "peopleType", IsRequired = false, EmitDefaultValue = true)]
        public string peopleType
        {
            get { return _peopleType; }
            set { _peopleType = value; }
        }


        private string _peopleTypeCode;
        /// <summary>
        /// (string)  人员类型编码，遵循《上海市人居信息 人员类型编码规则》
        /// </summary>
        [DataMember(Name = "peopleTypeCode", IsRequired = false, EmitDefaultValue = true)]
        public string peopleTypeCode
        {
            get { return _peopleTypeCode; }
            set { _peopleTypeCode = value; }
        }

        private string _entranceType;
        /// <summary>
        /// (string)  进沪证种类
        /// </summary>
        [DataMember(Name = "entranceType", IsRequired = false, EmitDefaultValue = true)]
        public string entranceType
        {
            get { return _entranceType; }
            set { this._entranceType = value; }
        }


        /// <summary>
        /// Unlike peopleTypeCode, this code is an int, so a code with leading zeros or letters
        /// cannot be held here.
        /// </summary>
        private int _entranceTypeCode;
        /// <summary>
        /// (int)  进沪证种类编码（上海市进沪证种类字典）
        /// </summary>
        [DataMember(Name = "entranceTypeCode", IsRequired = false, EmitDefaultValue = true)]
        public int entranceTypeCode
        {
            get { return _entranceTypeCode; }
            set { _entranceTypeCode = value; }
        }


        /// <summary>
        /// Kept as a string, so region codes with leading zeros survive unchanged.
        /// </summary>
        private string _origin;
        /// <summary>
        /// 户藉（GB/T4760. 100-2000《县以上行政区划代码和城乡划分代码》）
        /// </summary>
        [DataMember(Name = "origin", IsRequired = false, EmitDefaultValue = true)]
        public string origin
        {
            get { return _origin; }
            set { _origin = value; }
        }

        private string _educationCode;
        /// <summary>
        /// (string)  文化程度编码（国标GB4658-84）
        /// </summary>
        [DataMember(Name = "educationCode", IsRequired = false, EmitDefaultValue = true)]
        public string educationCode
        {
            get { return _educationCode; }
            set { this._educationCode = value; }
        }

        private int _maritalStatusCode;
        /// <summary>
        /// 婚姻状况代码（婚姻状况字典）
        /// </summary>
        [DataMember(Name = "maritalStatusCode", IsRequired = false, EmitDefaultValue = true)]
        public int maritalStatusCode
        {
            get { return _maritalStatusCode; }
            set { this._maritalStatusCode = value; }
        }

        private string _spouseName;
        /// <summary>
        /// 配偶姓名
        /// </summary>
        [DataMember(Name = "spouseName", IsRequired = false, EmitDefaultValue = true)]
        public string spouseName
        {
            get { return _spouseName; }
            set { this._spouseName = value; }
        }

        /// <summary>
        /// The three spouse members are independent, so a spouse number may be present without a
        /// type. An unset type is written as 0.
        /// </summary>
        private int _spouseType;
        /// <summary>
        /// 配偶证件类型编码
        /// </summary>
        [DataMember(Name = "spouseType", IsRequired = false, EmitDefaultValue = true)]
        public int spouseType
        {
            get { return _spouseType; }
            set { this._spouseType = value; }
        }

        private string _spouseNO;
        /// <summary>
        /// 配偶证件号码
        /// </summary>
        [DataMember(Name = "spouseNO", IsRequired = false, EmitDefaultValue = true)]
        public string spouseNO
        {
            get { return _spouseNO; }
            set { this._spouseNO = value; }
        }

        private string _nationalityCode;
        /// <summary>
        /// 国籍代码
        /// </summary>
        [DataMember(Name = "nationalityCode", IsRequired = false, EmitDefaultValue = true)]
        public string nationalityCode
        {
            get { return _nationalityCode; }
            set { _nationalityCode = value; }
        }

        /// <summary>
        /// Stored as text in the stated format. Nothing here parses or validates it, so a malformed
        /// time passes through unchanged.
        /// </summary>
        private string _entryTime;

        /// <summary>
        /// 入境时间 yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "entryTime", IsRequired = false, EmitDefaultValue = true)]
        public string entryTime
        {
            get { return _entryTime; }
            set { _entryTime = value; }
        }

        private string _surnameEng;
        /// <summary>
        /// string 英文姓名
        /// </summary>
        [DataMember(Name = "surnameEng", IsRequired = false, EmitDefaultValue = true)]
        public string surnameEng
        {
            get { return _surnameEng; }
            set { _surnameEng = value; }
        }


        private string _nameEng;
        /// <summary>
        /// 英文名
        /// </summary>
        [DataMember(Name = "nameEng", IsRequired = false, EmitDefaultValue = true)]
        public string nameEng
        {
            get { return _nameEng; }
            set { _nameEng = value; }
        }

        /// <summary>
        /// Up to three phone entries, each independent of the others. An unused slot is written as
        /// null rather than left out.
        /// </summary>
        private PersonPhoneData _phone1;
        [DataMember(Name = "phone1", IsRequired = false, EmitDefaultValue = true)]
        public PersonPhoneData phone1
        {
            get { return _phone1; }
            set { _phone1 = value; }
        }

        private PersonPhoneData _phone2;
        [DataMember(Name = "phone2", IsRequired = false, EmitDefaultValue = true)]
        public PersonPhoneData phone2
        {
            get { return _phone2; }
            set { _phone2 = value; }
        }

        private PersonPhoneData _phone3;
        [DataMember(Name = "phone3", IsRequired = false, EmitDefaultValue = true)]
        public PersonPhoneData phone3
        {
            get { return _phone3; }
            set { _phone3 = value; }
        }


        /// <summary>
        /// The wire name SecurityCardNo starts with an uppercase letter, unlike every other key in
        /// this contract.
        /// </summary>
        private string _securityCardNo;
        /// <summary>
        /// (string) 《居民身份证》证件号
        /// </summary>
        [DataMember(Name = "SecurityCardNo", IsRequired = false, EmitDefaultValue = true)]
        public string SecurityCardNo
        {
            get { return _securityCardNo; }
            set { this._securityCardNo = value; }
        }


        /// <summary>
        /// Like domicile, residence is a nested value and is written as null when unset.
        /// </summary>
        private PersonResidenceData _residence;
        [DataMember(Name = "residence", IsRequired = false, EmitDefaultValue = true)]
        public PersonResidenceData residence
        {
            get { return _residence; }
            set { this._residence = value; }
        }
    }

    /// <summary>
    /// Each bool defaults to false, so a flag that was never set reads the same as an explicit
    /// false.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    public class PersonBaseVerifyResultModel
    {
        /// <summary>
        /// Here the private fields are lowercase and the properties capitalized. Only the names in
        /// the DataMember attributes reach the wire.
        /// </summary>
        private string credentialNo;
        [DataMember(Name = "credentialNo")]
        public string CredentialNo
        {
            get { return credentialNo; }
            set { credentialNo = value; }
        }

        /// <summary>
        /// Verify is stored separately from the placeOfBirth, birthday and sex flags. Nothing here
        /// derives one from the others.
        /// </summary>
        private bool _verify;
        [DataMember(Name = "verify")]
        public bool Verify
        {
            get { return _verify; }
            set { _verify = value; }
        }

        private bool placeOfBirth;
        [DataMember(Name = "placeOfBirth")]
        public bool PlaceOfBirth
        {
            get { return placeOfBirth; }
            set { placeOfBirth = value; }
        }

        private bool birthday;
        [DataMember(Name = "birthday")]
        public bool Birthday
        {
            get { return birthday; }
            set { birthday = value; }
        }

        private bool sex;
        [DataMember(Name = "sex")]
        public bool Sex
        {
            get { return sex; }
            set { sex = value; }
        }
    }
}
