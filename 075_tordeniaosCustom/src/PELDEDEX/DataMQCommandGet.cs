/*
 * Describes an optional, message-queue-style "get" command. Every member has EmitDefaultValue =
 * false, so a data-contract serializer leaves out any member still at its default value. An unset
 * list or string is therefore absent from the JSON rather than written as null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.PELDEDEX
{ 
    [Serializable]
    [DataContract]
    public class DataMQCommandGet
    {
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string MQTag { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string mode { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public List<string> recordIds { get; set; }
        /// <summary>
        /// A DateTime that is never assigned stays at DateTime.MinValue, which is its default, so
        /// it is dropped from the output in the same way as an unset string.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public DateTime startTime { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public DateTime endTime { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string schema { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public List<string> items { get; set; }
    }
}
