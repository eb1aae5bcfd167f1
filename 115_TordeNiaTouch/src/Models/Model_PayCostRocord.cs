using System;

namespace TordeNia.Touch.Models {
    /// <summary>计费信息
    /// </summary>
    public class Model_PayCostRocord {
        /// <summary>在场凭证类型 0：车牌号 1：IC卡号 2：车位号 3：射频卡号 4：员工卡号
        /// </summary>
        public int credentialtype { get; set; }
        /// <summary>在场凭证
        /// </summary>
        public string credential { get; set; }
        /// <summary>计费时刻
        /// </summary>
        public DateTime calcendtime { get; set; }
        /// <summary>车位编号
        /// </summary>
        public string numno { get; set; }
        /// <summary>车牌号
        /// </summary>
        public string carno { get; set; }
        /// <summary>进场时刻
        /// </summary>
        public DateTime entertime { get; set; }
        /// <summary>小计费用
        /// </summary>
        public decimal parkcost { get; set; }
        /// <summary>金额
        /// </summary>
        public string amount { get; set; }
        /// <summary>支付方式
        /// </summary>
        public int payType { get; set; }
        /// <summary>订单号
        /// </summary>
        public string orderNo { get; set; }
        /// <summary>第三方支付id
        /// </summary>
        public string thirdPayId { get; set; }
        /// <summary>第三方支付时间
        /// </summary>
        public string thirdPayTime { get; set; }
        /// <summary>校验串
        /// </summary>
        public string checkSum { get; set; }
        /// <summary>
        /// Not covered by the summaries above. Keep it alongside the other payment fields when this
        /// record is copied or serialized.
        /// </summary>
        public string cardInId { get; set; }
        // the order fields the cash page (118 SeparateCashPayment.TicketsAndCoinChange) reads for its ticket, e-invoice and exit calls
        /// <summary>车场名称</summary>
        public string parkname { get; set; }
        /// <summary>车场编号</summary>
        public string parkingid { get; set; }
        /// <summary>车辆类型</summary>
        public int cartype { get; set; }
        /// <summary>出场时间</summary>
        public DateTime outdate { get; set; }
        /// <summary>核对标志</summary>
        public int ischeck { get; set; }
    }
}
