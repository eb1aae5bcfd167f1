using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// 国信电子发票开票、查询返回数据包装类
    /// </summary>
    /// <typeparam name="TData">返回的数据类型</typeparam>
    [Serializable]
    [DataContract]
    public class GuoXinResponseContentWrapper<TData>
    {
        /// <summary>
        /// 消息码
        /// </summary>
        [DataMember(Name = "CODE", IsRequired = true, EmitDefaultValue = true)]
        public string CODE { get; set; }
        /// <summary>
        /// 返回的消息
        /// </summary>
        [DataMember(Name = "MESSAGE", IsRequired = true, EmitDefaultValue = true)]
        public string MESSAGE { get; set; }
        /// <summary>
        /// 返回的数据
        /// </summary>
        [DataMember(Name = "DATA", IsRequired = false, EmitDefaultValue = true)]
        public TData DATA { get; set; }
    }
}
