using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Cmb
{
    /// <summary>
    /// 招行B2C支付参数
    /// </summary>
    [DataContract]
    [Serializable]
    public class CmbPayQueryRequesData
    {
        /// <summary>
        /// 原招行订单号
        /// </summary>
        [DataMember(Name = "ord_no")]
        public string OrdNo { get; set; }
        /// <summary>
        /// 外部订单号，当原招行订单号为空时必填
        /// </summary>
        [DataMember(Name = "out_no")]
        public string OutNo { get; set; }
    }
}
