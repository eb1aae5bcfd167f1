/*
 * Carries one package to the Received and Sended handlers of NetworkConnection, set once in the
 * constructor and not replaceable afterwards.
 */
using System;

namespace TordeNia.CardSystem.Server.Network
{
    using TordeNia.CardSystem.Server.Packages;
    using System;

    /// <summary>
    /// 数据报事件参数
    /// </summary>
    public class PackageEventArgs : EventArgs
    {
        /// <summary>
        /// 编码完成的数据报
        /// </summary>
        public Package Package { get; private set; }

        public PackageEventArgs(Package package)
        {
            this.Package = package;
        }
    }
}
