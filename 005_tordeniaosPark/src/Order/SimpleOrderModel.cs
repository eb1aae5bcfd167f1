using System;
using tordenia.os.Common;
using tordenia.os.Util;
using System.Runtime.Serialization;
namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 简要订单实体类（只保存简要信息）
    /// </summary>
    [DataContract]
    public class SimpleOrderModel:ResultData
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember]
        public string OrderNo { get; set; }

        /// <summary>
        /// 小票号
        /// </summary>
        [DataMember]
        public string BarCode { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember]
        public decimal Amount { get; set; }
        /// <summary>
        /// 交易时间
        /// </summary>
        [DataMember]
        public DateTime TradeTime { get; set; }
        /// <summary>
        /// 交易状态
        /// </summary>
        [DataMember]
        public OrderStatus Status { get; set; }

        /// <summary>
        /// 消费商家编号
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// 消费商家名称
        /// </summary>
        [DataMember(IsRequired=false, EmitDefaultValue=false)]
        public string AreaName { get; set; }

        /// <summary>
        /// 电子发票ID
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue=false)]
        public long EInvoiceID { get; set; }

        /// <summary>
        /// 电子发票状态
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int EInvoiceStatus { get; set; }

        /// <summary>
        /// 是否允许开具电子发票，解决MP端电子发票开具出问题后，
        /// 重新开具电子发票
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool CanOpenEInvoice { get; set; }
        /// <summary>
        /// 交易方式
        /// </summary>
        [DataMember]
        public PayType PayType { get; set; }
    }
}
