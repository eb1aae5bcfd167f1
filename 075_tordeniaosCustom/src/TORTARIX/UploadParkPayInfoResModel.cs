namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// Reply to a pay-info upload. Property names are the wire field names, so keep their spelling
    /// and case.
    /// </summary>
    public class UploadParkPayInfoResModel
    {
        /// <summary>
        /// 信息明细
        /// </summary>
        public string CSID { get; set; }

        /// <summary>
        /// 数据交换类型编码
        /// </summary>
        public string JYLX { get; set; }

        /// <summary>
        /// 传输平台流水号
        /// </summary>
        public string CSPTLS { get; set; }

        /// <summary>
        /// 处理结果编码
        /// </summary>
        public string CLJG { get; set; }

        /// <summary>
        /// 处理结果描述详细信息
        /// </summary>
        public string CLJGMS { get; set; }
    }
}
