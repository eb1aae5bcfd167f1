/*
 * Data contract for the fields an issued command carries, serialized under the JSON keys
 * commandId, deviceCodes and sign.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Belleno
{
    /// <summary>
    /// 杭州公租房下发指令的公共部分（指令编号、控制器编号列表、签名）
    /// </summary>
    [DataContract]
    public class BellenoIssue
    {
        [DataMember(Name = "commandId")]
        public string CommandId { get; set; }

        [DataMember(Name = "deviceCodes")]
        public List<string> DeviceCodes { get; set; }

        [DataMember(Name = "sign")]
        public string Sign { get; set; }
    }
}
