using System.Collections.Generic;

namespace tordenia.os.Custom.Landedor.Message
{
    /// <summary>
    /// A plain class with no DataContract, so serializers that honour data contracts do not use it.
    /// Property names are written in lower case here. Both parkcost and amount are documented as
    /// the parking fee.
    /// </summary>
    public class StopCarPayment
    {
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string numno { get; set; }
        /// <summary>
        /// 车牌
        /// </summary>
        public string carno { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string cardNo { get; set; }
        /// <summary>
        /// 卡内号
        /// </summary>
        public string cardId { get; set; }
        /// <summary>
        /// 入场时间
        /// </summary>
        public string entertime { get; set; }
        /// <summary>
        /// 停车位置
        /// </summary>
        public string parkposi { get; set; }
        /// <summary>
        /// 停车时长（分钟）
        /// </summary>
        public string parktime { get; set; }
        /// <summary>
        /// 停车费
        /// </summary>
        public string parkcost { get; set; }
        /// <summary>
        /// 停车费
        /// </summary>
        public string amount { get; set; }
        /// <summary>
        /// 计费开始时间
        /// </summary>
        public string calcstarttime { get; set; }
        /// <summary>
        /// 计费结束时间
        /// </summary>
        public string calcendtime { get; set; }
        /// <summary>
        /// 收费规则标识
        /// </summary>
        public string priceRule { get; set; }
        /// <summary>
        /// 收费详细
        /// </summary>
        public string feeDetail { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderNo { get; set; }
        /// <summary>
        /// 读入场
        /// </summary>
        public string cardInId { get; set; }
        /// <summary>
        /// 充值唯一流水
        /// </summary>
        public string chargeSeqNo { get; set; }

        /// <summary>
        /// 优惠二维码详情
        /// </summary>
        public List<billDiscounts> billDiscounts { get; set; }
    }

    /// <summary>
    /// Each entry is one discount QR code applied to the bill. The type name is lower-case to match
    /// the collection property on StopCarPayment.
    /// </summary>
    public class billDiscounts
    {
        /// <summary>
        /// 优惠二维码
        /// </summary>
        public string BarCode { get; set; }
        /// <summary>
        /// 优惠方式
        /// </summary>
        public string PresentType { get; set; }
        /// <summary>
        /// 优惠减免金额
        /// </summary>
        public string DiscountRate { get; set; }
    }
}
