/*
 * Defines data-contract types for a residents payload: BellenoResidentsIssue extends BellenoIssue
 * with a list of Tenants, and each Tenants entry carries one tenant's codes, identity, contact
 * details, tenancy state and lease dates. The DataMember Name strings fix the keys that the
 * serializer writes and reads. Renaming a C# property therefore leaves the wire format unchanged,
 * while editing a Name string changes it. Dates are kept as plain strings, so no format is checked
 * here.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Belleno
{
    [DataContract]
    public class BellenoResidentsIssue : BellenoIssue
    {
        /// <summary>
        /// Backing store for Tenants; it stays null until assigned, so a message without a
        /// "tenants" key leaves it null rather than an empty list.
        /// </summary>
        private List<Tenants> _tenants;
        /// <summary>
        /// 租户
        /// </summary>
        [DataMember(Name = "tenants")]
        public List<Tenants> Tenants
        {
            get { return _tenants; }
            set { _tenants = value; }
        }
    }
    /// <summary>
    /// 用户信息【租户】
    /// </summary>
    [DataContract]
    public class Tenants
    {
        /// <summary>
        /// No uniqueness of tenant codes across the list is enforced here.
        /// </summary>
        private string _tenantCode;
        /// <summary>
        /// 租户编号【租户官方注册小区唯一编号（由杭州市住房公积金中心提供）】
        /// </summary>
        [DataMember(Name = "tenantCode")]
        public string TenantCode
        {
            get { return _tenantCode; }
            set { _tenantCode = value; }
        }
        private string _familyCode;
        /// <summary>
        /// 家庭编号
        /// </summary>
        [DataMember(Name = "familyCode")]
        public string FamilyCode
        {
            get { return _familyCode; }
            set { _familyCode = value; }
        }
        private string _tenantName;
        /// <summary>
        ///  租户名称
        /// </summary>
        [DataMember(Name = "tenantName")]
        public string TenantName
        {
            get { return _tenantName; }
            set { _tenantName = value; }
        }
        private string _credentialsNo;
        /// <summary>
        /// 证件号
        /// </summary>
        [DataMember(Name = "credentialsNo")]
        public string CredentialsNo
        {
            get { return _credentialsNo; }
            set { _credentialsNo = value; }
        }
        /// <summary>
        /// Held as a plain int with no range check, so values outside the two documented codes pass
        /// through unchanged, and an unset field is sent as 0.
        /// </summary>
        private int _sex;
        /// <summary>
        /// 性别：0：女；1：男
        /// </summary>
        [DataMember(Name = "sex")]
        public int Sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private string _tel;
        /// <summary>
        /// 电话号码
        /// </summary>
        [DataMember(Name = "tel")]
        public string Tel
        {
            get { return _tel; }
            set { _tel = value; }
        }
        /// <summary>
        /// Defaults to 0 when never set, which the documented codes read as the ended state, so an
        /// active tenant needs State set explicitly.
        /// </summary>
        private int _state;
        /// <summary>
        /// 租户状态：0：离租 1：在租
        /// </summary>
        [DataMember(Name = "state")]
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        private string _strategy;
        /// <summary>
        /// 租住方案编号
        /// </summary>
        [DataMember(Name = "strategy")]
        public string Strategy
        {
            get { return _strategy; }
            set { _strategy = value; }
        }
        /// <summary>
        /// Raw string: neither its format nor its order relative to EndDate is validated.
        /// </summary>
        private string _startDate;
        /// <summary>
        /// 租期开始时间
        /// </summary>
        [DataMember(Name = "startDate")]
        public string StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        private string _endDate;
        /// <summary>
        /// 租期结束时间
        /// </summary>
        [DataMember(Name = "endDate")]
        public string EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        /// <summary>
        /// Also a raw string, with no check that it falls inside the lease period.
        /// </summary>
        private string _nextPayTime;
        /// <summary>
        /// 租金下次缴存时间
        /// </summary>
        [DataMember(Name = "nextPayTime")]
        public string NextPayTime
        {
            get { return _nextPayTime; }
            set { _nextPayTime = value; }
        }
        private string _gardenName;
        /// <summary>
        /// 租赁小区名称
        /// </summary>
        [DataMember(Name = "gardenName")]
        public string GardenName
        {
            get { return _gardenName; }
            set { _gardenName = value; }
        }
        private string _address;
        /// <summary>
        /// 租赁房地址
        /// </summary>
        [DataMember(Name = "address")]
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
    }
}
