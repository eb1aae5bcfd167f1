using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// PersonBlackListMQPayload
    /// </summary>
    [Serializable]
    [DataContract]
    public class PersonBlackListMQPayload
    {
        /// <summary>
        /// 上传人车数量
        /// </summary>
        [DataMember(Name = "count", EmitDefaultValue = false, IsRequired = false)]
        public int Count { get; set; }

        /// <summary>
        /// 人员编码
        /// </summary>
        [DataMember(Name = "personCode", EmitDefaultValue = false, IsRequired = false)]
        public string PersonCode { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "note", EmitDefaultValue = false, IsRequired = false)]
        public string Note { get; set; }

        /// <summary>
        /// 是否报警
        /// </summary>
        [DataMember(Name = "notify", EmitDefaultValue = false, IsRequired = false)]
        public bool Notify { get; set; }


        /// <summary>
        /// 人类型
        /// </summary>
        [DataMember(Name = "personType", EmitDefaultValue = false, IsRequired = false)]
        public int PersonType { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        [DataMember(Name = "no", EmitDefaultValue = false, IsRequired = false)]
        public int No { get; set; }

        /// <summary>
        /// 下发时间
        /// </summary>
        [DataMember(Name = "acceptTime", EmitDefaultValue = false, IsRequired = false)]
        public DateTime AcceptTime { get; set; }

        /// <summary>
        /// 主题名称
        /// </summary>
        [DataMember(Name = "topicName", EmitDefaultValue = false, IsRequired = false)]
        public string TopicName { get; set; }

    }
}
