namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 通讯器连接类型
    /// </summary>
    public enum CommunicatorConnectingType
    {
        /// <summary>
        /// 连接中
        /// </summary>
        Connecting = 0,

        /// <summary>
        /// 连接成功
        /// </summary>
        ConnectSuccess = 1,

        /// <summary>
        /// 连接失败
        /// </summary>
        ConnectFailed = 2,

        /// <summary>
        /// 重新连接
        /// </summary>
        ConnectRetry = 3,

        /// <summary>
        /// 登录
        /// </summary>
        Login = 4,

        /// <summary>
        /// 登录成功
        /// </summary>
        LoginSuccess = 5,

        /// <summary>
        /// 登录失败
        /// </summary>
        LoginFailed = 6,

        /// <summary>
        /// 重新登录
        /// </summary>
        LoginRetry = 7,

        /// <summary>
        /// 已关闭
        /// </summary>
        Closed = 8,
    }
}
