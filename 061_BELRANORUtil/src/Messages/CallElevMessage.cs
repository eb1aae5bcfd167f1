/*
 * Describes one elevator call request for data-contract serialization: its source, time, priority
 * and extra content.
 */
using System;
using System.Runtime.Serialization;

namespace BELRANOR.Util.Messages
{
    /// <summary>
    /// 呼梯请求实体消息类
    /// 后续扩展的消息类型都需要继承自此类
    /// </summary>
    [Serializable]
    [DataContract]
    public class CallElevMessage
    {
        /// <summary>
        /// DataContractSerializer does not run constructors, so a deserialized instance takes
        /// Priority only from the payload, where IsRequired makes its absence an error.
        /// </summary>
        public CallElevMessage()
        {
            // Priority starts at 2 rather than 0, so a caller who never sets it still sends 2.
            // Larger values rank higher.
            this.Priority = 2;
        }

        /// <summary>
        /// 识别来源类型
        /// </summary>
        [DataMember(IsRequired = true)]
        public int SourceType { get; set; }

        /// <summary>
        /// 呼梯具体类型
        /// 主要用于呼梯源是IC卡，进一步区分外来人员/小区住户。
        /// </summary>
        [DataMember]
        public int? SubType { get; set; }

        /// <summary>
        /// 触发呼梯的对象ID
        /// </summary>
        [DataMember(IsRequired = true)]
        public string SourceId { get; set; }
        
        /// <summary>
        /// 呼梯时间
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime? CallTime { get; set; }

        /// <summary>
        /// 优先级，值越大优先级越高
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int Priority { get; set; }

        /// <summary>
        /// 呼梯前景信息，记录呼梯相关的信息
        /// </summary>
        [DataMember]
        public string Content { get; set; }
    }
}
