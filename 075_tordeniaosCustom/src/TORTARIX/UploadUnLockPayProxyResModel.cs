namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// Result the platform reports for an unlock command: the command id, its type, the city
    /// platform serial number and the outcome.
    /// </summary>
    public class UploadUnLockPayProxyResModel
    {
        /// <summary>
        /// 待解锁指令ID
        /// </summary>
        public string CSID { get; set; }
        /// <summary>
        /// 指令类型 00 进场确认 
        /// 01 出场确认 
        /// 02 车位确认 （不支持）
        /// </summary>
        public string JYLX { get; set; }
        /// <summary>
        /// 城市平台下发流水号
        /// </summary>
        public string CSPTLS { get; set; }
        /// <summary>
        /// 处理结果 1 成功
        /// 0 失败
        /// </summary>
        public string CLJG { get; set; }
        /// <summary>
        /// 处理结果描述
        /// </summary>
        public string CLJGMS { get; set; }
    }
}
