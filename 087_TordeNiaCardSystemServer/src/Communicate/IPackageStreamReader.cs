using TordeNia.CardSystem.Server.Packages;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 包流接收工具
    /// </summary>
    public interface IPackageStreamReader
    {
        /// <summary>
        /// 全局的buff
        /// </summary>
        byte[] MsgBuffer { get; set; }

        /// <summary>
        /// 数据包处理接口
        /// </summary>
        IPack Packer { get; }

        /// <summary>
        /// 读数据
        /// </summary>
        /// <param name="msgBuffer">全局的buff</param>
        /// <param name="receiveEnd">本次收到的包长度</param>
        /// <returns>返回分离的包序列</returns>
        List<Package> ReadPackage(byte[] msgBuffer, int receiveEnd);

        /// <summary>
        /// 读数据
        /// </summary>
        /// <param name="message"></param>
        /// <returns>返回分离的包序列</returns>
        List<Package> ReadPackage(string message);
    }
}
