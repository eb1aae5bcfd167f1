using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// 人员信息获取请求参数
    /// </summary>
    [Serializable]
    [DataContract()]
    public class PersonGetInfoParam
    {
        /// <summary>
        /// 证件类型
        /// 1-身份证，2-港澳通行证，3-台湾通行证，4-护照，5-武装警察证，0-其他
        /// </summary>
        [DataMember(Name = "credentialType", IsRequired = false, EmitDefaultValue = false)]
        public int CredentialType { get; set; }

        /// <summary>
        /// 证件号码
        /// 身份证18位数
        /// </summary>
        [DataMember(Name="credentialNo",IsRequired=false,EmitDefaultValue=false)]
        public string CredentialNo { get; set; }

        /// <summary>
        /// 人员编号
        /// </summary>
        [DataMember(Name="personCode",IsRequired=false,EmitDefaultValue=false)]
        public string PersonCode { get; set; }

        /// <summary>
        /// 查询范围
        /// personOnly:只查询人员信息
        /// faceOnly:只查询人脸照片
        /// all:同时查询人员信息和照片
        /// </summary>
        [DataMember(Name = "range", IsRequired = false, EmitDefaultValue = false)]
        public string Range { get; set; }
    }
}
