namespace TordeNia.CardSystem.Server.HealthCheck
{
    using System;

    /// <summary>
    /// 健康检查器接口
    /// </summary>
    public interface IHealthChecker
    {
        /// <summary>
        /// 健康检查状态改变事件（对外发布）
        /// </summary>
        event EventHandler<HealthCheckEventArgs> Checked;

        /// <summary>
        /// 启动健康检查器
        /// </summary>
        void Start();

        /// <summary>
        /// 关闭健康检查器
        /// </summary>
        void Close();

        /// <summary>
        /// 重置健康检查器到初始状态
        /// </summary>
        void Reset();
    }
}
