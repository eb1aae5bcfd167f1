namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// 停车定额收入
    /// </summary>
    public class DORVIRELFixedIncomeItem
    {
        /// <summary>
        /// 数据标识
        /// </summary>
        /// <value></value>
        public string itemId { get; set; }
        /// <summary>
        /// 停车场编号
        /// </summary>
        /// <value></value>
        public string parkCode { get; set; }
        /// <summary>
        /// 停车场名称
        /// </summary>
        /// <value></value>
        public string parkName { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        /// <value></value>
        public string licensePlate { get; set; }
        /// <summary>
        /// 停车天数
        /// </summary>
        /// <value></value>
        public int  parkingDay { get; set; }
        /// <summary>
        /// 收费總额
        /// </summary>
        /// <value></value>
        public int  chargeAmount { get; set; }
        /// <summary>
        /// 停车结束时间
        /// </summary>
        /// <value></value>
        public string parkingEndDate { get; set; }
        /// <summary>
        /// 停车人姓名
        /// </summary>
        /// <value></value>
        public string userName { get; set; }
        /// <summary>
        /// 停车人手机号
        /// </summary>
        /// <value></value>
        public string userMobile { get; set; }
        /// <summary>
        /// 收费日期
        /// </summary>
        /// <value></value>
        public string  chargeDate { get; set; }
        /// <summary>
        /// 收费方式
        /// </summary>
        /// <value></value>
        public int chargeWay { get; set; }     
        /// <summary>
        /// 时间戳
        /// </summary>
        /// <value></value>
        public long timestamp { get; set; }       
    }
}
