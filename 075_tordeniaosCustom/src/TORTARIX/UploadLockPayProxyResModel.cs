namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// 车辆缓存缴费(OTA0040)
    /// </summary>
    public class UploadLockPayProxyResModel
    {
        /// <summary>
        /// 场库ID
        /// </summary>
        public string CSID { get; set; }

        /// <summary>
        /// 交易流水
        /// </summary>
        public string JYLX { get; set; }

        /// <summary>
        /// 场（库）平台流水
        /// </summary>
        public string CSPTLS { get; set; }

        /// <summary>
        /// 处理结果
        /// </summary>
        public string CLJG { get; set; }

        /// <summary>
        /// 处理结果描述
        /// </summary>
        public string CLJGMS { get; set; }
    }
}
