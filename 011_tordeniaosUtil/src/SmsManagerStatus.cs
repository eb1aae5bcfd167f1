namespace tordenia.os.Util
{
   /// <summary>
    /// 短信服务状态
    /// </summary>
    public enum SmsManagerStatus
    {

        /// <summary>
        /// 关闭
        /// </summary>
        Closed,
        /// <summary>
        /// 空闲
        /// </summary>
        Free,
        /// <summary>
        /// 忙碌
        /// </summary>
        Busy
    }
}
