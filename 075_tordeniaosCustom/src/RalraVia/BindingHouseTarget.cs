using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// 绑定房屋信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class BindingHouseTarget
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
    }
}
