namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 通讯器状态
    /// </summary>
    public enum CommunicatorStatus
    {
        /// <summary>
        /// 准备连接
        /// </summary>
        ConnectPreparing = 1,

        /// <summary>
        /// 连接中
        /// </summary>
        Connecting = 2,

        /// <summary>
        /// 登录
        /// </summary>
        Login = 3,

        /// <summary>
        /// 打开
        /// </summary>
        Open = 4,

        /// <summary>
        /// 关闭
        /// </summary>
        Close = 5,
    }
}
