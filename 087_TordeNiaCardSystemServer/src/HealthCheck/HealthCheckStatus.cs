namespace TordeNia.CardSystem.Server.HealthCheck
{
    /// <summary>
    /// 健康检查状态
    /// </summary>
    public enum HealthCheckStatus
    {
        /// <summary>
        /// 正在启动
        /// </summary>
        Starting,

        /// <summary>
        /// 已发送请求，等待回复
        /// </summary>
        WaitingResponse,

        /// <summary>
        /// 已收到回复
        /// </summary>
        Responsed,

        /// <summary>
        /// 重做检查
        /// </summary>
        Retry,

        /// <summary>
        /// 回复超时
        /// </summary>
        Timeout,

        /// <summary>
        /// 出现致命错误
        /// </summary>
        Fatal,

        /// <summary>
        /// 检查结束
        /// </summary>
        Closed
    }
}
