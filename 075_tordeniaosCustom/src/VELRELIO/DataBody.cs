/*
 * Gives every request or response body a shared base with shallow cloning, JSON text for logging
 * and a conversion hook, and defines the generic reply wrapper. ResponseEntity carries a success
 * flag, error text, a message id and a typed payload.
 */
using tordenia.os.Park;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.VELRELIO
{
    /// <summary>
    /// the type of request body
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class DataBody : ICloneable
    {
        public virtual object Clone()
        {
            // MemberwiseClone is shallow, so a cloned ResponseEntity shares its data object with
            // the original.
            return MemberwiseClone();
        }

        public override string ToString()
        {
            try
            {
                return Util.ObjectFactory.JsonSerialize(this);
            }
            catch (Exception)
            {
                // Any serialization failure yields an empty string instead of an exception.
                return "";
            }
        }

        public virtual DataBody ConvertFrom(IDataModel model)
        {
            // The base conversion ignores the model and returns this unchanged.
            return this;
        }
    }

    /// <summary>
    /// 各接口统一返回的结构体
    /// </summary>
    [Serializable]
    [DataContract]
    public class ResponseEntity<TData> : DataBody, Util.ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// 接口调用是否成功
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public bool success { get; set; }

        /// <summary>
        /// 调用失败的错误信息
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string errorInfo { get; set; }

        /// <summary>
        /// 消息ID
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string messageId { get; set; }
        /// <summary>
        /// 返回数据对象
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public TData data { get; set; }
    }
}
