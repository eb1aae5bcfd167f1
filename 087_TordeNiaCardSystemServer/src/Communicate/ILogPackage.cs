using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 数据包日志
    /// </summary>
    public interface ILogPackage
    {
        /// <summary>
        /// 记录数据包
        /// </summary>
        /// <param name="package">数据包</param>
        void Log(Package package);
    }
}
