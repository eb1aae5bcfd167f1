/*
 * Common reply envelope carrying a 0/1 status, an optional error code and message, the parking id
 * and a long timestamp.
 */
using System;

namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>
    /// ErrorCode is nullable and has EmitDefaultValue false, so a reply without an error omits
    /// errorCode entirely. A null Message, by contrast, is still written. Derived replies add their
    /// own members alongside these.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ResponseBase
    {
        /// <summary>
        /// 状态(0:失败; 1:成功).
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "status", IsRequired = true, EmitDefaultValue = true)]
        public int Status { get; set; }


        /// <summary>
        /// 错误代码.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "errorCode", IsRequired = false, EmitDefaultValue = false)]
        public int? ErrorCode { get; set; }
        /// <summary>
        /// 错误信息.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "message", IsRequired = false, EmitDefaultValue = true)]
        public string Message { get; set; }



        /// <summary>
        /// 停车场id.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "parkingId", IsRequired = true, EmitDefaultValue = true)]
        public string ParkingId { get; set; }


        /// <summary>
        /// 时间戳
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "timestamp", IsRequired = true, EmitDefaultValue = true)]
        public long Timestamp { get; set; }
    }
}
