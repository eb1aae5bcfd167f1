/*
 * Holds one visitor record exchanged during client synchronization: identity (name, gender,
 * certificate type and number, photo, birthday), contact and vehicle data, company links and
 * reporting state. Because the class is a data contract, only members marked DataMember are
 * serialized. IsEnable has no such attribute, so it stays out of the contract and reads as 0 after
 * deserialization. It derives from ResultData and also implements ClientSyncCommunicatorRequest,
 * so the same object can be passed to code expecting either type.
 */
namespace tordenia.os.Pub.Guest
{
    using System;
    using System.Runtime.Serialization;
    using tordenia.os.Util;

    /// <summary>
    /// 访客信息
    /// </summary>
    [DataContract]
    public class GuestInfoModel : ResultData, ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// Local sequential key; the external system's ID for the same visitor is kept apart in
        /// OtherID.
        /// </summary>
        private long  _autoid;

        /// <summary>
        /// 自动编号
        /// </summary>
        [DataMember]
        public long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }


        private string  _otherid;
        /// <summary>
        /// 对应外网的访客ID
        /// </summary>
        [DataMember]
        public string OtherID
        {
            get { return _otherid; }
            set { _otherid = value; }
        }

        private string  _username;
        /// <summary>
        /// 访客姓名
        /// </summary>
        [DataMember]
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// Stored as a raw int. The 1/0 mapping in the comment is not checked here, so any other
        /// value passes through unchanged.
        /// </summary>
        private int  _gender;
        /// <summary>
        /// 性别，1男 0女
        /// </summary>
        [DataMember]
        public int Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        private string  _mobile;
        /// <summary>
        /// 联系电话 
        /// </summary>
        [DataMember]
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        /// <summary>
        /// Numeric certificate type code. IdentityTypeName carries the display text separately, and
        /// nothing here keeps the two in step.
        /// </summary>
        private int  _identitytype;
        /// <summary>
        /// 证件类型
        /// </summary>
        [DataMember]
        public int IdentityType
        {
            get { return _identitytype; }
            set { _identitytype = value; }
        }

        private string  _identityno;
        /// <summary>
        /// 证件号码
        /// </summary>
        [DataMember]
        public string IdentityNo
        {
            get { return _identityno; }
            set { _identityno = value; }
        }

        private string  _photo;
        /// <summary>
        /// 访客照片
        /// </summary>
        [DataMember]
        public string Photo
        {
            get { return _photo; }
            set { _photo = value; }
        }

        private string _licenseplate;
        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember]
        public string LicensePlate
        {
            get { return _licenseplate; }
            set { _licenseplate = value; }
        }

        /// <summary>
        /// Nullable, so an unknown birthday serializes as null rather than DateTime.MinValue.
        /// </summary>
        private DateTime?  _birthday;
        /// <summary>
        /// 生日
        /// </summary>
        [DataMember]
        public DateTime? Birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }

        private int  _citizentype;
        /// <summary>
        /// 公民类型
        /// </summary>
        [DataMember]
        public int CitizenType
        {
            get { return _citizentype; }
            set { _citizentype = value; }
        }

        private string  _position;
        /// <summary>
        /// 职务
        /// </summary>
        [DataMember]
        public string Position
        {
            get { return _position; }
            set { _position = value; }
        }

        private string _census;
        /// <summary>
        /// 籍贯
        /// </summary>
        [DataMember]
        public string Census
        {
            get { return _census; }
            set { _census = value; }
        }

        private string  _employeetype;
        /// <summary>
        /// 员工身份
        /// </summary>
        [DataMember]
        public string EmployeeType
        {
            get { return _employeetype; }
            set { _employeetype = value; }
        }

        private string  _entrancepersontype;
        /// <summary>
        /// 人员类别
        /// </summary>
        [DataMember]
        public string EntrancePersonType
        {
            get { return _entrancepersontype; }
            set { _entrancepersontype = value; }
        }

        /// <summary>
        /// CompanyID and OtherCompanyID are both documented as the owning company but are
        /// independent string fields; setting one does not update the other.
        /// </summary>
        private string  _companyid;
        /// <summary>
        /// 所属公司
        /// </summary>
        [DataMember]
        public string CompanyID
        {
            get { return _companyid; }
            set { _companyid = value; }
        }

        /// <summary>
        /// The only member without DataMember, so it can be set locally but is never sent or
        /// received through the contract.
        /// </summary>
        private int  _isenable;
        /// <summary>
        /// 启用状态(0-未启用 1-启用)
        /// </summary>
        public int IsEnable
        {
            get { return _isenable; }
            set { _isenable = value; }
        }

        private string  _identitytypename;
        /// <summary>
        /// 证件类型
        /// </summary>
        [DataMember]
        public string IdentityTypeName
        {
            get { return _identitytypename; }
            set { _identitytypename = value; }
        }

        private string _othercompanyid;
        /// <summary>
        /// 所属公司
        /// </summary>
        [DataMember]
        public string OtherCompanyID
        {
            get { return _othercompanyid; }
            set { _othercompanyid = value; }
        }

        private string  _remark;
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        private string _cardno;

        [DataMember]
        public string CardNo
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        /// <summary>
        /// 上报状态
        /// </summary>
        [DataMember]
        public int CallBackState
        {
            // Auto-property without a named backing field; it is 0 until assigned and is
            // serialized with the rest.
            get;
            set;
        }
        [DataMember]
        public string PersonCode
        {
            // Null unless assigned; serialized like the other string members.
            get;
            set;
        }
    }
}
