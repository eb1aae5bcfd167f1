using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>
    /// 查询订阅数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class RequestSubscribeQuery : RequestBase
    {
        /// <summary>
        /// 分组类型
        /// </summary>
        [DataMember(Name = "groupId"
            , IsRequired = false
            , EmitDefaultValue = false)]
        public string GroupId { get; set; }
    }
}
