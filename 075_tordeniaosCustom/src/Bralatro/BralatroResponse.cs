/*
 * Generic response envelope, serialized through DataContract under the names isSuccess, code,
 * message and data. It carries a success flag, an error code with its text, and a typed payload.
 */
namespace tordenia.os.Custom.Bralatro
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// 响应
    /// </summary>
    [Serializable]
    [DataContract]
    public class BralatroResponse<TData>
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        [DataMember(Name = "isSuccess")]
        public bool IsSuccess { get; set; }

        /// <summary>
        /// 错误码
        /// </summary>
        [DataMember(Name = "code")]
        public int ErrCode { get; set; }

        /// <summary>
        /// 错误描述信息
        /// </summary>
        [DataMember(Name = "message")]
        public string ErrMsg { get; set; }

        /// <summary>
        /// 返回数据
        /// </summary>
         [DataMember(Name = "data")]
        public TData Data { get; set; }

        public BralatroResponse()
        {
        }

        /// <summary>
        /// Sets only the code and message. IsSuccess keeps its default false and Data its type's
        /// default, which suits building failure replies.
        /// </summary>
        public BralatroResponse(int errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }
}
