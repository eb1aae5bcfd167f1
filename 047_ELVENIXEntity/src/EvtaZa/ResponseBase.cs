using System;
using System.Runtime.Serialization;

namespace ELVENIX.Entity.EvtaZa
{
    /// <summary>
    /// 杰唯尔通用返回信息
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class ResponseBase
    {
        /// <summary>
        /// 返回状态码
        /// 0：成功，2：失败
        /// </summary>
        [DataMember(Name = "Status")] 
        public int Status { get; set; }
        /// <summary>
        /// 返回说明信息
        /// </summary>
        [DataMember(Name = "Msg")] 
        public string Msg { get; set; }
        /// <summary>
        /// 必传参数为否，这个参数不需要进行传递
        /// </summary>
        [DataMember(Name = "Text", IsRequired = false, EmitDefaultValue = false)]
        public string Text { get; set; }
    }

    /// <summary>
    /// 查询交易记录返回记录
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class ResponseConsumeTrans : ResponseBase
    {
        /// <summary>
        /// 持卡人姓名
        /// </summary>
        [DataMember(Name = "Name")] 
        public string Name { get; set; }
        /// <summary>
        /// 物理卡号
        /// </summary>
        [DataMember(Name = "CardNo")]
        public string CardNo { get; set; }
        /// <summary>
        /// 账户消费金额
        /// </summary>
        [DataMember(Name = "Money")]
        public string Money { get; set; }
        /// <summary>
        /// 补助消费金额
        /// </summary>
        [DataMember(Name = "Subsidy")] 
        public string Subsidy { get; set; }
        /// <summary>
        /// 消费次数
        /// </summary>
        [DataMember(Name = "Times")]
        public string Times { get; set; }
        /// <summary>
        /// 积分消费
        /// </summary>
        [DataMember(Name = "Integral")]
        public string Integral { get; set; }
        /// <summary>
        /// 进入餐厅
        /// </summary>
        [DataMember(Name = "InTime")]
        public string InTime { get; set; }
        /// <summary>
        /// 离开餐厅
        /// </summary>
        [DataMember(Name = "OutTime")]
        public string OutTime { get; set; }
        /// <summary>
        /// 就餐时长
        /// </summary>
        [DataMember(Name = "CumulativeTime")]
        public string CumulativeTime { get; set; }
        /// <summary>
        /// 找零金额(只有返回帐户余额)
        /// </summary>
        [DataMember(Name = "Amount")]
        public string Amount { get; set; }
        /// <summary>
        /// 消费流水号
        /// </summary>
        [DataMember(Name = "VoiceID")]
        public string VoiceID { get; set; }
    }
}
