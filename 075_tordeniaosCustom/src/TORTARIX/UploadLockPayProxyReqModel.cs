namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// Lock pay-proxy request. Property names are the wire field names; MAC holds the
    /// MACRSASignature output.
    /// </summary>
    public class UploadLockPayProxyReqModel
    {
        /// <summary>
        /// 收费车场编号
        /// </summary>
        public string CSID { get; set; }

        /// <summary>
        /// 报文版本编码
        /// </summary>
        public string MSGVER { get; set; }
        /// <summary>
        /// 传送平台流水号
        /// </summary>
        public string CSPTLS { get; set; }
        /// <summary>
        /// 数据交换类型编码
        /// </summary>
        public string JYLX { get; set; }
        /// <summary>
        /// 请求时间
        /// </summary>
        public string QQSJ { get; set; }
        /// <summary>
        /// 企业编号
        /// </summary>
        public string PTID { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string SJH { get; set; }
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string CPHM { get; set; }
        /// <summary>
        /// 签名数据
        /// </summary>
        public string MAC { get; set; }
    }
}
