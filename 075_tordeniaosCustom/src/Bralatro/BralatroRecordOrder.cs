using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Bralatro
{
    /// <summary>
    /// 深圳停停停支付订单
    /// </summary>
    [DataContract]
    public class BralatroRecordOrder: ResultData
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        [DataMember(Name = "id")]
        public long Id { get; set; }

        /// <summary>
        /// 停车场流水Id
        /// </summary>
        [DataMember(Name = "parkBillId")]
        public string ParkBillId { get; set; }

        /// <summary>
        /// 停车场流水发生时间
        /// </summary>
        [DataMember(Name = "parkBillTime")]
        public string ParkBillTime { get; set; }

        /// <summary>
        /// 停车场车牌号编码
        /// </summary>
        [DataMember(Name = "carCode")]
        public string CarCode { get; set; }

        /// <summary>
        /// 停车场车牌号颜色编码
        /// </summary>
        [DataMember(Name = "codeColor")]
        public string CodeColor { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "inTime")]
        public DateTime InTime { get; set; }

        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(Name = "outTime")]
        public DateTime OutTime { get; set; }

        /// <summary>
        /// 入场记录编码
        /// </summary>
        [DataMember(Name = "inTicket")]
        public string InTicket { get; set; }

        /// <summary>
        /// 出场记录编码
        /// </summary>
        [DataMember(Name = "outTicket")]
        public string OutTicket { get; set; }

        /// <summary>
        /// 原始停车场金额
        /// </summary>
        [DataMember(Name = "originMoney")]
        public int OriginMoney { get; set; }

        /// <summary>
        /// 停车订单金额(单位：分)
        /// </summary>
        [DataMember(Name = "orderMoney")]
        public int OrderMoney { get; set; }

        /// <summary>
        /// 支付金额(单位：分）
        /// </summary>
        [DataMember(Name = "payMoney")]
        public int PayMoney { get; set; }

        /// <summary>
        /// 订单状态：待支付=0，支付中=1，已支付=2，订单失效=3， 支付失败=4
        /// </summary>
        [DataMember(Name = "payState")]
        public int PayState { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        [DataMember(Name = "payTime")]
        public DateTime PayTime { get; set; }

        /// <summary>
        /// 支付单编码
        /// </summary>
        [DataMember(Name = "payId")]
        public string PayId { get; set; }
    }
}
