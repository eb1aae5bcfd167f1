/*
 * Carries a device reply under the wire names Result_Code, Device_Id and ErrorMsgInfo; only
 * Result_Code is marked required, so data-contract deserialization rejects input lacking it while
 * the other two may be absent.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.MELBERIX
{
    [Serializable]
    [DataContract]
    public class MELBERIXResponse
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [DataMember(Name = "Result_Code", IsRequired = true)]
        public string ResultCode { get; set; }

        /// <summary>
        /// 设备ID
        /// </summary>
        [DataMember(Name = "Device_Id", IsRequired = false)]
        public string DeviceId { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        [DataMember(Name = "ErrorMsgInfo", IsRequired = false)]
        public string ErrorMsgInfo { get; set; }
    }
}
