using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// 人员地址信息，用于区分地址信息
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class PersonHouseInfo
    {
        // 住宅区 编码
        private string villageCode;

        // 住宅区 名称
        private string villageName;

        // 楼幢 编码
        private string buildingCode;

        // 楼幢 名称
        private string buildingName;

        // 室房 编码
        private string houseCode;

        // 室房 名称
        private string houseName;

        // 关系 编码
        private string houseRelCode;

        // 关系 名称
        private string houseRel;

        // 起始日期 格式yyyy-mm-dd
        private string startTime;

        // 对象
        private List<PersonHouseTarget> target;

        /// <summary>
        /// 住宅区 编码
        /// </summary>
        [DataMember(Name = "villageCode", IsRequired = true, EmitDefaultValue = true)]
        public string VillageCode
        {
            get { return villageCode; }
            set { villageCode = value; }
        }

        /// <summary>
        /// 住宅区 名称
        /// </summary>
        [DataMember(Name = "villageName", IsRequired = true, EmitDefaultValue = true)]
        public string VillageName
        {
            get { return villageName; }
            set { villageName = value; }
        }

        /// <summary>
        /// 楼幢 编码
        /// </summary>
        [DataMember(Name = "buildingCode", IsRequired = true, EmitDefaultValue = true)]
        public string BuildingCode
        {
            get { return buildingCode; }
            set { buildingCode = value; }
        }

        /// <summary>
        /// 楼幢 名称
        /// </summary>
        [DataMember(Name = "buildingName", IsRequired = true, EmitDefaultValue = true)]
        public string BuildingName
        {
            get { return buildingName; }
            set { buildingName = value; }
        }

        /// <summary>
        /// 室房 编码
        /// </summary>
        [DataMember(Name = "houseCode", IsRequired = true, EmitDefaultValue = true)]
        public string HouseCode
        {
            get { return houseCode; }
            set { houseCode = value; }
        }

        /// <summary>
        /// 室房 名称
        /// </summary>
        [DataMember(Name = "houseName", IsRequired = true, EmitDefaultValue = true)]
        public string HouseName
        {
            get { return houseName; }
            set { houseName = value; }
        }

        /// <summary>
        /// 关系 编码
        /// </summary>
        [DataMember(Name = "houseRelCode", IsRequired = false, EmitDefaultValue = false)]
        public string HouseRelCode
        {
            get { return houseRelCode; }
            set { houseRelCode = value; }
        }

        /// <summary>
        /// 关系 名称
        /// </summary>
        [DataMember(Name = "houseRel", IsRequired = false, EmitDefaultValue = false)]
        public string HouseRel
        {
            get { return houseRel; }
            set { houseRel = value; }
        }

        /// <summary>
        /// 起始日期 格式yyyy-mm-dd
        /// </summary>
        [DataMember(Name = "startTime", IsRequired = false, EmitDefaultValue = false)]
        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// 对象
        /// </summary>
        [DataMember(Name = "target", IsRequired = false, EmitDefaultValue = false)]
        public List<PersonHouseTarget> Target
        {
            get { return target; }
            set { target = value; }
        }
    }

    /// <summary>
    /// 人员地址信息对象，用于区分地址信息
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class PersonHouseTarget
    {
        // 证件类型 1 身份证，2 军官证，3 警官证，4 工商营业执照，5 台湾通行证，6 香港永久性居民身份证，7 外国公民护照，8 澳门永久性居民身份证
        private int credentialType;

        // 证件号码
        private string credentialNo;

        /// <summary>
        /// 证件类型 1 身份证，2 军官证，3 警官证，4 工商营业执照，5 台湾通行证，6 香港永久性居民身份证，7 外国公民护照，8 澳门永久性居民身份证
        /// </summary>
        [DataMember(Name = "credentialType", IsRequired = true, EmitDefaultValue = true)]
        public int CredentialType
        {
            get { return credentialType; }
            set { credentialType = value; }
        }

        /// <summary>
        /// 证件号码
        /// </summary>
        [DataMember(Name = "credentialNo", IsRequired = true, EmitDefaultValue = true)]
        public string CredentialNo
        {
            get { return credentialNo; }
            set { credentialNo = value; }
        }
    }

    /// <summary>
    /// 人员地址信息请求对象，用于区分地址信息
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class PersonHouseGetData
    {
        /// <summary>
        /// 证件类型 1 身份证，2 军官证，3 警官证，4 工商营业执照，5 台湾通行证，6 香港永久性居民身份证，7 外国公民护照，8 澳门永久性居民身份证
        /// </summary>
        [DataMember(Name = "credentialType", IsRequired = true, EmitDefaultValue = true)]
        public int CredentialType
        {
            get;
            set;
        }

        /// <summary>
        /// 证件号码
        /// </summary>
        [DataMember(Name = "credentialNo", IsRequired = true, EmitDefaultValue = true)]
        public string CredentialNo
        {
            get;
            set;
        }
    }
}
