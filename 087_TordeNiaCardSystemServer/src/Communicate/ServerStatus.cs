namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 服务状态
    /// </summary>
    public enum ServerStatus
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
