namespace tordenia.AlipayServices.Parking
{
    /// <summary>
    /// Defaults read as failure: IsSuccess false and Sign empty until a response sets them.
    /// </summary>
    public class ResultEntity
    {
        /// <summary>
        /// 是否请求成功
        /// </summary>
        public bool IsSuccess = false;
        /// <summary>
        /// 失败信息
        /// </summary>
        public FailEntity Fail = new FailEntity();
        /// <summary>
        /// 签名
        /// </summary>
        public string Sign= string.Empty;
    }

}
