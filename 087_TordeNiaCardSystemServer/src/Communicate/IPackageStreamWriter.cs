using TordeNia.CardSystem.Server.Packages;
using System.Collections.Generic;
using System.Net.Sockets;

namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 包流波能动发送工具
    /// </summary>
    public interface IPackageStreamWriter
    {
        /// <summary>
        /// 是否需要重发
        /// </summary>
        bool NeedRetry { get; set; }

        /// <summary>
        /// 每次发送最大数据包个数
        /// </summary>
        int MaxCountOnEverySend { get; set; }

        /// <summary>
        /// 已发送的包
        /// </summary>
        List<Package> SendedPackages { get; set; }

        /// <summary>
        /// 数据包处理工具
        /// </summary>
        IPack Packer { get; }

        /// <summary>
        /// 将发送的数据包转化为数据，写到socket缓冲区
        /// </summary>
        /// <param name="socket"></param>
        void WritePackage(Socket socket);

        /// <summary>
        /// 移动到下一个（如果多条，这里不清空，所以后续增加时，不会将前面的包也发送，需要在写之前，将SendingPackages清空）
        /// </summary>
        /// <returns></returns>
        bool Next();
    }
}
