using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// 绑定房屋数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class BindingHouseData
    {
        /// <summary>
        /// 证件类型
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
        /// 绑定房屋
        /// </summary>
        [DataMember(Name = "house",
            IsRequired = false, EmitDefaultValue = false)]
        public List<BindingHouseInfo> House { get; set; }
    }
}
