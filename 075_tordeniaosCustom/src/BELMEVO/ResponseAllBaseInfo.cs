/*
 * Reply data contract that adds a required timeStamp string to the fields of ResponseBase; the
 * string is written under that exact name even when it is null.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.BELMEVO
{
    /// <summary>
    /// 应答包含时间戳的小区基本信息
    /// </summary>
    [DataContract()]
    public class ResponseAllBaseInfo : ResponseBase
    {
        [DataMember(Name = "timeStamp", IsRequired = true, EmitDefaultValue = true)]
        public String timeStamp { get; set; }
    }
}
