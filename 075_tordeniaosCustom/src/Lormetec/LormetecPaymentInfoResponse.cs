namespace tordenia.os.Custom.Lormetec
{
    /// <summary>
    /// 出场缴费信息接口应答
    /// </summary>
    public class LormetecPaymentInfoResponse : LormetecDownResponse
    {
        /// <summary>
        /// 成功时，其它成功时className为resultData；
        /// </summary>
        public string data { get; set; }

        /// <summary>
        /// Parameterless constructor kept for deserialization.
        /// </summary>
        public LormetecPaymentInfoResponse()
        {

        }

        /// <summary>
        /// Builds a reply carrying only a result code and message, with data left null.
        /// </summary>
        public LormetecPaymentInfoResponse(string code, string msg)
        {
            this.resCode = code;
            this.resMsg = msg;
        }
    }

    /// <summary>
    /// Payment details carried in the reply; all amounts are in fen and all durations in minutes.
    /// </summary>
    public class LormetecPaymentInfoResponseData
    {
        /// <summary>
        /// 分配给停车场的唯一标识
        /// </summary>
        public string appId { get; set; }

        /// <summary>
        /// 停车场唯一标识
        /// </summary>
        public int parkId { get; set; }

        /// <summary>
        /// 业务订单号
        /// </summary>
        public string orderNo { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string plateNo { get; set; }

        /// <summary>
        /// 停车卡序列号，最大长度32
        /// </summary>
        public string cardNo { get; set; }

        /// <summary>
        /// 停车场名称
        /// </summary>
        public string parkName { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        public string entryTime { get; set; }

        /// <summary>
        /// 缴费时间
        /// </summary>
        public string payTime { get; set; }

        /// <summary>
        /// 出场延时之前的停车时长，单位：分钟
        /// </summary>
        public int elapsedTime { get; set; }

        /// <summary>
        /// 出场延时缴费之前的预缴费用，单位：分
        /// </summary>
        public int totalAmount { get; set; }

        /// <summary>
        /// 计算求得的应收现金，单位：分
        /// </summary>
        public int payable { get; set; }

        /// <summary>
        /// 减免现金，单位：分
        /// </summary>
        public int deductionAmount { get; set; }

        /// <summary>
        /// 实收现金，单位：分
        /// </summary>
        public int paidAmount { get; set; }

        /// <summary>
        /// 车辆离场的延时时间，单位：分钟
        /// </summary>
        public int delayTime { get; set; }

        /// <summary>
        /// 停车场报文携带了图片信息时由该字段传递过来。首次取不到时，可在20秒后再发起查询，可查询20次（作为商家捕获到的图片名称）
        /// </summary>
        public string imgName { get; set; }

        /// <summary>
        /// 图片类型
        /// </summary>
        public int imgType { get; set; }

        /// <summary>
        /// 图片信息（Base64编码）
        /// </summary>
        public string imgInfo { get; set; }

        /// <summary>
        /// 1 小型汽车（小于10座客车)
        /// 2 大型汽车（10座及以上客车）
        /// 3 摩托车
        /// 4 货车
        /// 5 面包车
        /// 6 挂车
        /// 7 公交车
        /// 8 校车
        /// 9 牵引车
        /// 10 专项作业车
        /// 11 卧铺客车
        /// 12 三轮汽车
        /// 13 低速载货汽车
        /// 14 专用宽辆车
        /// 15 客货两用车
        /// 16 新能源汽车
        /// </summary>
        public int carType { get; set; }

        /// <summary>
        /// 车辆样式 .红色小轿车，SUV
        /// </summary>
        public string carStyle { get; set; }

        /// <summary>
        /// 数据流转流水号
        /// </summary>
        public string trafficId { get; set; }

        /// <summary>
        /// 扩展字段
        /// </summary>
        public string extInfo { get; set; }
    }
}
