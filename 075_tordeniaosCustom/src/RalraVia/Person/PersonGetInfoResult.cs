using System;
using System.Runtime.Serialization;
namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// 获取人员信息接口
    /// </summary>
    [Serializable]
    [DataContract]
    public class PersonGetInfoResult<TInfo>
    {
        /// <summary>
        /// 人员信息
        /// </summary>
        [DataMember(Name = "personInfo", IsRequired = true, EmitDefaultValue = true)]
        public TInfo personInfo { get; set; }
    }
}
