using System;
using System.Runtime.Serialization;

namespace ELVENIX.Entity.EvtaZa
{
    /// <summary>
    /// 脱机交易记录上传
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class RequestOffLineRecord : RequestBase
    {
        /// <summary>
        /// 脱机机号
        /// </summary>
        [DataMember(Name = "DeviceNumber")]
        public int DeviceNumber { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember(Name = "Order")]
        public string Order { get; set; }
        /// <summary>
        /// 交易类型0：月结算消费
        /// </summary>
        [DataMember(Name = "PayType")]
        public int PayType { get; set; }
        /// <summary>
        /// 卡类型
        /// </summary>
        [DataMember(Name = "CardMode")]
        public int CardMode { get; set; }
        /// <summary>
        /// 消费时间 与终端消费时间保持一致
        /// </summary>
        [DataMember(Name = "Time")]
        public string Time { get; set; }
        /// <summary>
        /// 物理卡号
        /// </summary>
        [DataMember(Name = "CardNo")]
        public string CardNo { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        [DataMember(Name = "Money")]
        public string Money { get; set; }
    }
}
