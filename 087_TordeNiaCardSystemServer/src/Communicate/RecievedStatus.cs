namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 接收状态
    /// </summary>
    public enum RecievedStatus
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,

        /// <summary>
        /// 失败
        /// </summary>
        Failed = 1,

        /// <summary>
        /// 连接失败
        /// </summary>
        ConnectFailed = 2,

        /// <summary>
        /// 连接成功
        /// </summary>
        ConnectSuccess = 3,

        /// <summary>
        /// 连接已关闭
        /// </summary>
        ConnectClosed = 4,

        /// <summary>
        /// 连接已关闭，等待重连
        /// </summary>
        ClosedConnectAndWaitingReconnect = 5,

        /// <summary>
        /// 响应超时
        /// </summary>
        ResponseTimeout = 6,

        /// <summary>
        /// 订阅成功
        /// </summary>
        SubscribeSuccess = 7,
    }
}
