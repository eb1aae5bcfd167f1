namespace TordeNia.CardSystem.Server.Network
{
    using TordeNia.CardSystem.Server.Packages;

    /// <summary>
    /// 处理器接口类型
    /// </summary>
    public interface IProcess
    {
        /// <summary>
        /// 处理报文
        /// </summary>
        /// <param name="package">报文实体</param>
        /// <returns>处理结果</returns>
        bool Process(Package package);
    }
}
