/*
 * An enterprise-information model serialized as a data contract, where AutoID goes out as "ID" and
 * FullName as "Name". GetOrgInfo is its only builder and copies an ExamineCompanyModel field by
 * field. OtherID has no DataMember attribute, so it is kept in memory but never serialized.
 */
using tordenia.os.Util;
using tordenia.os.Pub.Room;
using tordenia.os.Pub.Company;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZenvoVan
{
    /// <summary>
    /// 企业信息模型
    /// </summary>
    [DataContract]
    public class ZenvoVanOrgInfoModel : ResultData
    {
        /// <summary>
        /// 企业编号（写队伍编号)
        /// </summary>
        [DataMember(Name = "ID")]
        public string AutoID { get; set; }

        /// <summary>
        /// 自动编号
        /// </summary>
        public long OtherID { get; set; }

        /// <summary>
        /// 写企业全称）
        /// </summary>
        [DataMember(Name = "Name")]
        public string FullName { get; set; }

        /// <summary>
        /// 简称
        /// </summary>
        [DataMember]
        public string AbbrCode { get; set; }

        /// <summary>
        /// 房间编号
        /// </summary>
        [DataMember]
        public string UnitNumber { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        [DataMember]
        public string ContactPerson { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        [DataMember]
        public string PhoneNo { get; set; }

        /// <summary>
        /// 经济类型
        /// </summary>
        [DataMember]
        public string EcoType { get; set; }

        /// <summary>
        /// 注册金额
        /// </summary>
        [DataMember]
        public string RegisteredMoney { get; set; }

        /// <summary>
        /// 注册地
        /// </summary>
        [DataMember]
        public string RegisteredCounty { get; set; }

        /// <summary>
        /// 法人
        /// </summary>
        [DataMember]
        public string LegalRepresentative { get; set; }

        /// <summary>
        /// 企业主
        /// </summary>
        [DataMember]
        public string CompanyOwner { get; set; }

        /// <summary>
        /// 保安公司的保安培训方式
        /// </summary>
        [DataMember]
        public string Insway { get; set; }

        /// <summary>
        /// 行业类型编码
        /// </summary>
        [DataMember]
        public string TradeType { get; set; }

        /// <summary>
        /// 企业营业执照编号
        /// </summary>
        [DataMember]
        public string CompanyLicence { get; set; }

        /// <summary>
        /// 成功获取的数据包含的企业信息
        /// </summary>
        /// <param name="examineCompany">企业建档信息</param>
        /// <returns>当前实体</returns>
        public static ZenvoVanOrgInfoModel GetOrgInfo(ExamineCompanyModel examineCompany)
        {
            // The IDs are crossed: the serialized AutoID ("ID") takes the source's OtherID, and
            // OtherID takes the source's AutoID. UnitNumber is the text form of RoomID. Every
            // other field is copied under the same name. A null examineCompany throws
            // NullReferenceException here.
            return new ZenvoVanOrgInfoModel
            {
                AutoID = examineCompany.OtherID,
                OtherID = examineCompany.AutoID,
                FullName = examineCompany.FullName,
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
                CompanyLicence = examineCompany.CompanyLicence
            };
        }
    }
}
