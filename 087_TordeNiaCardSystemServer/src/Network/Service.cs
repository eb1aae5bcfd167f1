namespace TordeNia.CardSystem.Server.Network
{
    /// <summary>
    /// 服务的模式
    /// </summary>
    public enum ServiceMode
    {
        /// <summary>
        /// 客户端模式
        /// </summary>
        Client,

        /// <summary>
        /// 服务器模式
        /// </summary>
        Server
    }

    /// <summary>
    /// 服务的状态
    /// </summary>
    public enum ServiceStatus
    {
        /// <summary>
        /// 服务已启动
        /// </summary>
        Start,

        /// <summary>
        /// 服务已停止
        /// </summary>
        Stop,

        /// <summary>
        /// 服务指定失败
        /// </summary>
        Failed
    }

    /// <summary>
    /// 服务类型
    /// </summary>
    public enum ServiceType
    {
        /// <summary>
        /// WebService 服务
        /// </summary>
        WebService,

        /// <summary>
        /// HTTP 服务
        /// </summary>
        HttpService
    }
}
