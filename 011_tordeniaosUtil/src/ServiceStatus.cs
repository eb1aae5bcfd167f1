namespace tordenia.os.Util
{
    /// <summary>
    /// 服务状态
    /// </summary>
    public enum ServiceStatus
    {
        /// <summary>
        /// 启动
        /// </summary>
        Start,
        /// <summary>
        /// 未启动
        /// </summary>
        Stop,
        /// <summary>
        /// 失败
        /// </summary>
        Failed
    }
}
