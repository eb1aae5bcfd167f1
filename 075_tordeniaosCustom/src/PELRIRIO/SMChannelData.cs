/*
 * Describes one booth lane for data-contract serialization, marking which members must be present
 * and which may be left out.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 岗亭通道
    /// </summary>
    [Serializable]
    [DataContract]
    public class SMChannelData
    {
        /// <summary>
        /// Starts with empty strings and type 1 so required members always have values; an empty
        /// channel_name is still written, because EmitDefaultValue only skips null.
        /// </summary>
        public SMChannelData()
        {
            channel_id = "";
            channel_name = "";
            channel_type = 1;
        }
        /// <summary>
        /// 通道唯一 id
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string channel_id { get; set; }

        /// <summary>
        /// 通道名称，入口通道-1;出口通道-2;
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string channel_name { get; set; }

        /// <summary>
        /// 通道类型 1-入口 2-出口
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int channel_type { get; set; }
    }
}
