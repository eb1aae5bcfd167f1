/*
 * Wraps an organization type for face records as a data contract with one member, written under
 * the key "type"; OrgTypeString lists the accepted values.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.BELMEVO
{
    /// <summary>
    /// 人脸信息所属组织类型
    /// </summary>
    [DataContract]
    public class OrgType
    {
        /// <summary>
        /// 人脸信息所属组织类型
        /// </summary>
        /// <remarks>
        /// org-公司组织单位
        /// dept-部门组织单位
        /// group-项目组
        /// post-岗位
        /// person-人
        /// </remarks>
        [DataMember(Name = "type", IsRequired = true, EmitDefaultValue = true)]
        public string Type { get; set; }

        /// <summary>
        /// There is no parameterless constructor, but DataContractSerializer creates instances
        /// without calling constructors, so deserialization still fills Type.
        /// </summary>
        public OrgType(string typeName)
        {
            this.Type = typeName;
        }
    }
    /// <summary>
    /// 人脸信息所属组织类型取值
    /// </summary>
    public class OrgTypeString
    {
        public const string Org = "org";
        public const string Dept = "dept";
        public const string Group = "group";
        public const string Post = "post";
        public const string Person = "person";
    }
}
