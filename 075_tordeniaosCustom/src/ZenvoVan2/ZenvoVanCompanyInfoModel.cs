/*
 * Data contract for an organization as sent to the external interface, with one static mapper that
 * fills it from a CompanyInfoModel. Every member is a string property backed by a private field.
 * OtherID is serialized as "ID", UnitNumber as "UnitNumber" and CompanyLicence as
 * "CompanyLicence"; every other member uses its own property name. GetOrgInfo copies most fields
 * under the same name. The exceptions are Name, which comes from FullName, and UnitNumber, which
 * comes from RoomID converted to text. The mapper builds a new instance and never changes its
 * argument.
 */
using tordenia.os.Pub.Company;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZenvoVan2
{
    /// <summary>
    /// 组织机构
    ///  <remarks>
    ///  1、本类应该向IBM一致
    ///  2、类中的属性都必须公开
    ///  </remarks>
    /// </summary>
    [DataContract]
    public class ZenvoVanCompanyInfoModel : ResultData
    {
        #region 组织机构变量定义

        // 第三方组织机构ID
        private string _OtherID;
        // 组织机构名称
        private string _Name;
        // 组织机构简写
        private string _AbbrCode;
        // 联系人姓名
        private string _ContactPerson;
        // 联系方式
        private string _PhoneNo;
        // 经济类型
        private string _EcoType;
        // 注册资本
        private string _RegisteredMoney;
        // 注册地址(区县)
        private string _RegisteredCounty;
        // 法人代表
        private string _LegalRepresentative;
        // 企业负责人
        private string _CompanyOwner;
        // 隶属关系
        private string _Insway;
        // 行业类别
        private string _TradeType;
        // 单位编码ID
        private string _unit_number;
		//企业经营许可证号
		private string _company_linencece;

        #endregion

        #region 组织机构属性声明
        /// <summary>
        /// Serialized as "ID"; it carries the third-party organization ID rather than a local key.
        /// </summary>
        [DataMember(Name = "ID")]
        public string OtherID
        {
            get { return _OtherID; }
            set { _OtherID = value; }
        }

        [DataMember(Name = "Name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [DataMember(Name = "AbbrCode")]
        public string AbbrCode
        {
            get { return _AbbrCode; }
            set { _AbbrCode = value; }
        }

        [DataMember(Name = "ContactPerson")]
        public string ContactPerson
        {
            get { return _ContactPerson; }
            set { _ContactPerson = value; }
        }

        [DataMember(Name = "PhoneNo")]
        public string PhoneNo
        {
            get { return _PhoneNo; }
            set { _PhoneNo = value; }
        }

        [DataMember(Name = "EcoType")]
        public string EcoType
        {
            get { return _EcoType; }
            set { _EcoType = value; }
        }

        [DataMember(Name = "RegisteredMoney")]
        public string RegisteredMoney
        {
            get { return _RegisteredMoney; }
            set { _RegisteredMoney = value; }
        }

        [DataMember(Name = "RegisteredCounty")]
        public string RegisteredCounty
        {
            get { return _RegisteredCounty; }
            set { _RegisteredCounty = value; }
        }

        [DataMember(Name = "LegalRepresentative")]
        public string LegalRepresentative
        {
            get { return _LegalRepresentative; }
            set { _LegalRepresentative = value; }
        }

        [DataMember(Name = "CompanyOwner")]
        public string CompanyOwner
        {
            get { return _CompanyOwner; }
            set { _CompanyOwner = value; }
        }

        [DataMember(Name = "Insway")]
        public string Insway
        {
            get { return _Insway; }
            set { _Insway = value; }
        }

        [DataMember(Name = "TradeType")]
        public string TradeType
        {
            get { return _TradeType; }
            set { _TradeType = value; }
        }

        /// <summary>
        /// Filled from the source's RoomID, not from a field of the same name.
        /// </summary>
        [DataMember(Name = "UnitNumber")]
        public string UnitNumber
        {
            get { return _unit_number; }
            set { _unit_number = value; }
        }

        /// <summary>
        /// The serialized name is taken from the property, so it does not depend on the backing
        /// field's spelling.
        /// </summary>
        [DataMember(Name = "CompanyLicence")]
        public string CompanyLicence
        {
            get { return _company_linencece; }
            set { _company_linencece = value; }
        }
        #endregion

        #region 获取组织机构

        /// <summary>
        /// 获取组织机构
        /// </summary>
        /// <param name="examineCompany"></param>
        /// <returns></returns>
        public static ZenvoVanCompanyInfoModel GetOrgInfo(CompanyInfoModel examineCompany)
        {
            // A null argument fails with NullReferenceException on the first property read. Name
            // takes FullName, not the abbreviation, and UnitNumber takes RoomID.ToString(), e.g.
            // RoomID 305 becomes "305". Every other member is a same-named copy.
            ZenvoVanCompanyInfoModel companyInfo = new ZenvoVanCompanyInfoModel()
            {
                OtherID = examineCompany.OtherID,
                Name = examineCompany.FullName,
                AbbrCode = examineCompany.AbbrCode,
                ContactPerson = examineCompany.ContactPerson,
                PhoneNo = examineCompany.PhoneNo,
                EcoType = examineCompany.EcoType,
                RegisteredMoney = examineCompany.RegisteredMoney,
                RegisteredCounty = examineCompany.RegisteredCounty,
                LegalRepresentative = examineCompany.LegalRepresentative,
                CompanyOwner = examineCompany.CompanyOwner,
                Insway = examineCompany.Insway,
                TradeType = examineCompany.TradeType,
                UnitNumber = examineCompany.RoomID.ToString(),
                CompanyLicence = examineCompany.CompanyLicence,
            };
            return companyInfo;
        }
        #endregion
    }
}
