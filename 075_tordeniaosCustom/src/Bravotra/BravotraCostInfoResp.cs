namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// Fee reply. All money fields are ints in fen, so 1250 means 12.50 yuan. parkingTime is in
    /// seconds, so 7200 means two hours.
    /// </summary>
    public class BravotraCostInfoResp
    {
        /// <summary>
        /// 车厂名称
        /// </summary>
        public string factoryName { get; set; }

        /// <summary>
        /// 场库编码
        /// </summary>
        public string factoryCode { get; set; }

        /// <summary>
        /// 车牌号码
        /// </summary>
        public string plateNo { get; set; }

        /// <summary>
        /// 停车场记录编码
        /// </summary>
        public string parkingCode { get; set; }

        /// <summary>
        /// 离场时间
        /// </summary>
        public string leaveTime { get; set; }

        /// <summary>
        /// 总费用(分)
        /// </summary>
        public int cost { get; set; }

        /// <summary>
        /// 应缴费用(分)
        /// </summary>
        public int shouldPayCost { get; set; }

        /// <summary>
        /// 已缴费用(分)
        /// </summary>
        public int paidCost { get; set; }

        /// <summary>
        /// 已优惠金额
        /// </summary>
        public int discountedCost { get; set; }

        /// <summary>
        /// 停车时长(单位：秒)
        /// </summary>
        public int parkingTime { get; set; }

        /// <summary>
        /// 进场时间 yyyy-mm-dd hh:mm:ss
        /// </summary>
        public string carInDate { get; set; }

        /// <summary>
        /// 收费时间 yyyy-mm-dd hh:mm:ss
        /// </summary>
        public string chargeDate { get; set; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        public string carType { get; set; }

        /// <summary>
        /// 车辆图片
        /// </summary>
        public string carImg { get; set; }

    }
}
