using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Communicate.WZHY
{
    /// <summary>
    /// 结果
    /// </summary>
    [Serializable]
    [DataContract]
    public class WZHYResult
    {
        /// <summary>
        /// 异常信息
        /// </summary>
        [DataMember(Name = "message")]
        public string Message { get; set; }

        /// <summary>
        /// 成功 200， 失败 0
        /// </summary>
        [DataMember(Name = "result")]
        public int Result { get; set; }

        /// <summary>
        /// 数据集合（获取设备参数时有用）
        /// </summary>
        [DataMember(Name = "data", EmitDefaultValue = false, IsRequired = false)]
        public object Data { get; set; }
    }
}
