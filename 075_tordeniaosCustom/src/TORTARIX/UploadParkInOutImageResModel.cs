namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// 车辆进出场图片上传(OTA0049)
    /// </summary>
    public class UploadParkInOutImageResModel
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
        /// 处理结果
        /// </summary>
        public string CLJG { get; set; }

        /// <summary>
        /// 处理结果描述
        /// </summary>
        public string CLJGMS { get; set; }
    }
}
