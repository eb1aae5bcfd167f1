namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// 停车场签到请求
    /// </summary>
    public class SignParkInfoReqModel
    {
        /// <summary>
        /// 停车示范项目的编号
        /// </summary>
        public string CSID { get; set; }

        /// <summary>
        /// 报文格式版本
        /// </summary>
        public string MSGVER { get; set; }

        /// <summary>
        /// 参数列表
        /// </summary>
        public string CSPTLS { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string JYLX { get; set; }

        /// <summary>
        /// 请求时间 
        /// </summary>
        public string QQSJ { get; set; }

        /// <summary>
        /// 车辆停车场编码
        /// </summary>
        public string PTID { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string SJH { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        public string CPHM { get; set; }

        /// <summary>
        /// Mac地址
        /// </summary>
        public string MAC { get; set; }
    }
}
