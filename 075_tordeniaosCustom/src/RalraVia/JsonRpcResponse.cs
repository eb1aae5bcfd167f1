/*
 * Generic JSON-RPC response envelope serialized through DataContract attributes, with the version
 * preset to 2.0 by the constructor.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// JsonRpc响应结果
    /// </summary>
    [Serializable]
    [DataContract()]
    public class JsonRpcResponse<TResult>
    {
        public JsonRpcResponse()
        {
            // jsonrpc and id are always written. result and error are left out when they hold
            // their default value, so a value-type TResult equal to its default, such as 0, is
            // also dropped.
            this.JsonRpc = "2.0";
        }

        /// <summary>
        /// json rpc版本号
        /// 目前为2.0
        /// </summary>
        [DataMember(Name = "jsonrpc", IsRequired = true, EmitDefaultValue = true)]
        public string JsonRpc { get; set; }

        /// <summary>
        /// 请求结果
        /// </summary>
        [DataMember(Name="result",IsRequired=false,EmitDefaultValue=false)]
        public TResult Result { get; set; }

        /// <summary>
        /// 返回错误信息，没有错误时为空
        /// </summary>
        [DataMember(Name = "error", IsRequired = false, EmitDefaultValue = false)]
        public JsonRpcErrorData Error { get; set; }

        /// <summary>
        /// rpc方法唯一标识
        /// </summary>
        [DataMember(Name = "id", IsRequired = true, EmitDefaultValue = true)]
        public string Id { get; set; }
    }
}
