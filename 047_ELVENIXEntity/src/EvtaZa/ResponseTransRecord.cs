using System;
using System.Runtime.Serialization;

namespace ELVENIX.Entity.EvtaZa
{
    /// <summary>
    /// 交易记录请求结果
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class ResponseTransRecord : ResponseBase
    {
        /// <summary>
        /// 交易流水号
        /// </summary>
        [DataMember(Name = "Number")]
        public string Number { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        [DataMember(Name = "Time")]
        public string Time { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember(Name = "CardNo")]
        public string CardNo { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember(Name = "Name")]
        public string Name { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember(Name = "Consume")]
        public string Consume { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        [DataMember(Name = "Balance")]
        public string Balance { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        [DataMember(Name = "Class")]
        public string Class { get; set; }

    }
}
