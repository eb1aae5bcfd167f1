namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 数据包定时器状态
    /// </summary>
    public enum PackageTimerStatus
    {
        /// <summary>
        /// 已关闭
        /// </summary>
        Closed = 0,

        /// <summary>
        /// 空闲
        /// </summary>
        Free = 1,

        /// <summary>
        /// 忙碌
        /// </summary>
        Busy = 2,
    }
}
