using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// 添加人员信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class PersonBase
    {
        /// <summary>
        /// 证件类型 1-身份证，2-护照，3-户口号，4-军官证，
        /// 5-驾照号，6-出生证明，7-工作证，8-台湾居民通行证，
        /// 9-港澳居民通行证，10-外国人永久居留证，11-回乡证，
        /// 12-台胞证，99-其他  
        /// </summary>
        [DataMember(Name = "credentialType",
            IsRequired = true, EmitDefaultValue = true)]
        public int CredentialType { get; set; }
        /// <summary>
        /// 证件号码
        /// </summary>
        [DataMember(Name = "credentialNo",
            IsRequired = true, EmitDefaultValue = true)]
        public string CredentialNo { get; set; }
        /// <summary>
        /// 人员类型 
        /// 1-本着，2-暂住人员，3-流动人口，4-其他
        /// </summary>
        [DataMember(Name = "personTypeCode",
            IsRequired = false, EmitDefaultValue = false)]
        public int? PersonTypeCode { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember(Name = "peopleName",
            IsRequired = false, EmitDefaultValue = false)]
        public string PeopleName { get; set; }
        /// <summary>
        /// 人员编码
        /// </summary>
        [DataMember(Name = "personCode",
            IsRequired = false, EmitDefaultValue = false)]
        public string PersonCode { get; set; }
        /// <summary>
        /// 户籍地
        /// </summary>
        [DataMember(Name = "domicile",
            IsRequired = false, EmitDefaultValue = false)]
        public PersonDomicileData Domicile { get; set; }
        /// <summary>
        /// 户籍所在地详细地址
        /// </summary>
        [DataMember(Name = "origin",
            IsRequired = false, EmitDefaultValue = false)]
        public string Origin { get; set; }
        /// <summary>
        /// 人员居住地
        /// </summary>
        [DataMember(Name = "residence",
            IsRequired = false, EmitDefaultValue = false)]
        public PersonResidenceData Residence;
        /// <summary>
        /// 人口类别 1-本地人，2-暂住人员，3-流动人口，4-境内其他人员
        /// </summary>
        [DataMember(Name = "peopleTypeCode",
            IsRequired = false, EmitDefaultValue = false)]
        public int? peopleTypeCode { get; set; }
        /// <summary>
        /// 人口类别名称
        /// </summary>
        [DataMember(Name = "peopleType",
            IsRequired = false, EmitDefaultValue = false)]
        public string peopleType { get; set; }
        /// <summary>
        /// 学历编码
        /// </summary>
        [DataMember(Name = "educationCode",
            IsRequired = false, EmitDefaultValue = false)]
        public int? EducationCode { get; set; }
        /// <summary>
        /// 婚姻状态编码 1-已婚,2-未婚,3-离异,4-丧偶
        /// </summary>
        [DataMember(Name = "maritalStatusCode",
            IsRequired = false, EmitDefaultValue = false)]
        public int? MaritalStatusCode { get; set; }
        /// <summary>
        /// 配偶姓名
        /// </summary>
        [DataMember(Name = "spouseName",
            IsRequired = false, EmitDefaultValue = false)]
        public string SpouseName { get; set; }
        /// <summary>
        /// 配偶证件类型
        /// </summary>
        [DataMember(Name = "spouseType",
            IsRequired = false, EmitDefaultValue = false)]
        public int? SpouseType { get; set; }
        /// <summary>
        /// 配偶证件号 
        /// </summary>
        [DataMember(Name = "spouseNO",
            IsRequired = false, EmitDefaultValue = false)]
        public string SpouseNO { get; set; }
        /// <summary>
        /// 国籍编码
        /// </summary>
        [DataMember(Name = "nationalityCode",
            IsRequired = false, EmitDefaultValue = false)]
        public string NationalityCode { get; set; }
        /// <summary>
        /// 进入当地时间
        /// </summary>
        [DataMember(Name = "entryTime",
            IsRequired = false, EmitDefaultValue = false)]
        public string EntryTime { get; set; }
        /// <summary>
        /// 英文姓
        /// </summary>
        [DataMember(Name = "surnameEng",
            IsRequired = false, EmitDefaultValue = false)]
        public string SurnameEng { get; set; }
        /// <summary>
        /// 英文名 
        /// </summary>
        [DataMember(Name = "nameEng",
            IsRequired = false, EmitDefaultValue = false)]
        public string NameEng { get; set; }
        /// <summary>
        /// 电话1
        /// </summary>
        [DataMember(Name = "phone1",
            IsRequired = false, EmitDefaultValue = false)]
        public PersonPhoneData Phone1 { get; set; }
        /// <summary>
        /// 电话2
        /// </summary>
        [DataMember(Name = "phone2",
            IsRequired = false, EmitDefaultValue = false)]
        public PersonPhoneData Phone2 { get; set; }
        /// <summary>
        /// 电话3
        /// </summary>
        [DataMember(Name = "phone3",
            IsRequired = false, EmitDefaultValue = false)]
        public PersonPhoneData Phone3 { get; set; }
    }
}
