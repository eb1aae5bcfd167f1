using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// 需求增加了返回房产信息
    /// </summary>
    [DataContract]
    [Serializable]
    public class PersonHouseGetResult
    {
        /// <summary>
        /// 证件类型（1=身份证）
        /// </summary>
        [DataMember(Name = "credentialType", IsRequired = false, EmitDefaultValue = true)]
        public int CredentialType { get; set; }
        /// <summary>
        /// 证件号码（身份证数据）
        /// </summary>
        [DataMember(Name = "credentialNo", IsRequired = false, EmitDefaultValue = true)]
        public string CredentialNo { get; set; }
        /// <summary>
        /// 房产信息
        /// </summary>
        [DataMember(Name = "house", IsRequired = false, EmitDefaultValue = true)]
        public List<PersonHouseInfo> HouseList { get; set; }
    }
}
