using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// JSON-RPC结果数据
    /// </summary>
    [System.Serializable, DataContract]
    public class JsonRpcResultData
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        [DataMember(Name = "success", IsRequired = true, EmitDefaultValue = true)]
        public bool  Success { get; set; }
    }
}
