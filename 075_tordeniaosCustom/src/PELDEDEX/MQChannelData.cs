/*
 * Data-contract model describing one lane by id, name and type, with defaults set so a fresh
 * instance serializes with empty strings and type 1.
 */
using System;

using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace tordenia.os.Custom.PELDEDEX
{
    [DataContract]
    [Serializable]
    public class MQChannelData
    {
        public MQChannelData()
        {
            this.channel_id = "";
            this.channel_name = "";
            this.channel_type = 1;

        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string channel_id { get; set; } //String Y 通道编号

        /// <summary>
        /// Because EmitDefaultValue is false, a null name is left out of the data-contract output.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string channel_name { get; set; } //String Y 通道名称

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int channel_type { get; set; } //number Y 通道类型(0：入口，1：出口)
    }

}
