namespace tordenia.os.Park.Bill
{
    /// <summary>
    /// 费用单
    /// </summary>
    public partial class BillModel
    {
        /// <summary>
        /// 费用单ID
        /// </summary>
        public string billID { get; set; }
        /// <summary>
        /// uid
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        public string plateNo { get; set; }
        /// <summary>
        /// 车牌颜色
        /// </summary>
        public string plateColor { get; set; }
        /// <summary>
        /// 计算费用
        /// </summary>
        public int chargeFee { get; set; }
        /// <summary>
        /// 应付
        /// </summary>
        public int shouldPay { get; set; }
        /// <summary>
        /// 实付
        /// </summary>
        public int actualPay { get; set; }
        /// <summary>
        /// 开单时间
        /// </summary>
        public System.DateTime billTime { get; set; }
        /// <summary>
        /// 缴费时间
        /// </summary>
        public System.DateTime dealTime { get; set; }
        /// <summary>
        /// 缴费方式
        /// </summary>
        public string payType { get; set; }
        /// <summary>
        /// 数据新插入
        /// </summary>
        public string calcChargeInsert { get; set; }
        /// <summary>
        /// 数据上传时间
        /// </summary>
        public System.DateTime uploadTime { get; set; }
        /// <summary>
        /// 数据入库时间
        /// </summary>
        public string arriveTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string endTime { get; set; }
        /// <summary>
        /// 支付状态
        /// </summary>
        public int payStatus { get; set; }
        /// <summary>
        /// 是否二次收费
        /// </summary>
        public int paidType { get; set; }
    }
}
