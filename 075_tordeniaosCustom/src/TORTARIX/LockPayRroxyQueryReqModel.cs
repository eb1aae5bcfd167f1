using log4net.Filter;


namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// Keys are the property names themselves, so a serializer writes these abbreviations exactly
    /// as they appear.
    /// </summary>
    public class LockPayRroxyQueryReqModel
    {
        /// <summary>
        /// 入口机器编号=设备编码
        /// </summary>
        public string CSID { get; set; }
        /// <summary>
        /// 消息协议版本号，"3.0.30"
        /// </summary>
        public string MSGVER { get; set; }
        /// <summary>
        /// 车辆时间
        /// </summary>
        public string CSPTLS { get; set; }
        /// <summary>
        /// 操作0:查询近期缴费记录；1:查询车辆其他停车场未完成缴费
        /// </summary>
        public string JYLX { get; set; }
        /// <summary>
        /// 查询起始时间,yyyymmdd,当查询查询起始时间，截止时间拼接字符串
        /// </summary>
        public string QQSJ { get; set; }
        /// <summary>
        /// 是停车场编码
        /// </summary>
        public string PTID { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string SJH { get; set; }
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string CPHM { get; set; }
        /// <summary>
        /// 签名值,MAC=HashBase64[AES加密（停车场编码+出入口设备编码+车牌号码+8字节累加校验证） 
        /// </summary>
        public string MAC { get; set; }
    }

}
