using System;
using System.Runtime.Serialization;
namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// Json接口请求包(仅用于ShJc系列接口)
    /// </summary>
    /// <typeparam name="TParam">请求参数类型</typeparam>
    [Serializable]
    [DataContract]
    public class JsonRpcRequest<TParam>
    {
        /// <summary>
        /// 标准工信
        /// </summary>
        public JsonRpcRequest() { JsonRpc = "2.0"; }
        /// <summary>
        /// 初始化请求
        /// </summary>
        /// <param name="method">方法名</param>
        /// <param name="id">调用码</param>
        /// <param name="param">参数</param>
        public JsonRpcRequest(string method, string id, TParam param) : this() { Method = method; Id = id; Params = param; }

        /// <summary>
        /// Json接口版本（固定字符串：2.0）
        /// </summary>
        [DataMember(Name = "jsonrpc", IsRequired = true, EmitDefaultValue = true)]
        public string JsonRpc { get; set; }

        /// <summary>
        /// 方法名
        /// </summary>
        [DataMember(Name = "method", IsRequired = true, EmitDefaultValue = true)]
        public string Method { get; set; }

        /// <summary>
        /// 调用参数
        /// </summary>
        [DataMember(Name = "params", IsRequired = false, EmitDefaultValue = false)]
        public TParam Params { get; set; }

        /// <summary>
        /// 调用Id（可空）
        /// </summary>
        [DataMember(Name = "id", IsRequired = false, EmitDefaultValue = false)]
        public string Id { get; set; }

    }
}
