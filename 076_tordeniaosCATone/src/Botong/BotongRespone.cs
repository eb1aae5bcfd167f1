/*
 * Data-contract response serialized with the lowercase member names "message" and "status".
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Botong
{
    /// <summary>
    /// 响应
    /// </summary>
    [Serializable]
    [DataContract]
    public class BotongRespone
    {
        /// <summary>
        /// Defaults to status 1001 with the success message, so a new response reports success
        /// unless the caller overwrites both fields.
        /// </summary>
        public BotongRespone()
        {
            Status = 1001;
            Message = "更新成功";
        }

        /// <summary>
        /// 返回的消息
        /// </summary>
        [DataMember(Name= "message")]
        public string Message { get; set; }

        /// <summary>
        /// 状态码 1001 更新成功
        /// </summary>
        [DataMember(Name = "status")]
        public int Status { get; set; }
    }
}
