namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 发送状态
    /// </summary>
    public enum SendStatus
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,

        /// <summary>
        /// 重发
        /// </summary>
        Retry = 1,

        /// <summary>
        /// 失败
        /// </summary>
        Failed = 2,

        /// <summary>
        /// 超时
        /// </summary>
        Timeout = 3,

        /// <summary>
        /// 转发成功
        /// </summary>
        ForwardSuccess = 4,
    }
}
