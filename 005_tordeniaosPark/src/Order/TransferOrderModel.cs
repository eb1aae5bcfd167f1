using System;
using System.Runtime.Serialization;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 订单转帐记录
    /// </summary>
    [DataContract]
    public class TransferOrderModel : ResultData
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember]
        public string OrderNo { get; set; }

        /// <summary>
        /// 收费条码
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
        /// 业者编号
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// 是否转帐（NULL为未转账，0失败，1成功）
        /// </summary>
        [DataMember]
        public bool HasTransfered { get; set; }

        /// <summary>
        /// 转账时间
        /// </summary>
        [DataMember]
        public DateTime? TransferTime { get; set; }

        /// <summary>
        /// 结算费率
        /// </summary>
        [DataMember]
        public decimal SettlementRate { get; set; }

        /// <summary>
        /// 结算费用
        /// </summary>
        [DataMember]
        public decimal SettlementFee { get; set; }

    }
}
