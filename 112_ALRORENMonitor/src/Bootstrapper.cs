/*
 * Abstract startup service: subclasses supply Init and Run, while CreateComm lazily creates one
 * platform communication interface per instance via CommunicateFactory.Create, using
 * double-checked locking on a static lock object that all instances share.
 */
using System.Threading;
using TordeNia.CardSystem.Server.Communicate;
using ALROREN.AM.Unity;
using TordeNia.CardSystem.Server;

namespace ALROREN.Monitor
{
    /// <summary>
    /// 引导服务.
    /// </summary>
    public abstract class Bootstrapper
    {
        private static readonly object _lock = new object();
        private ICommunicate _comm;
        public abstract void Init();

        public abstract void Run();

        public static bool FireAlert { get; set; }

        /// <summary>
        /// 创建平台通讯接口
        /// </summary>
        protected virtual ICommunicate CreateComm()
        {
            if (_comm == null)
            {
                lock (_lock)
                {
                    if (_comm == null)
                        _comm = CommunicateFactory.Create();
                }
            }
            return _comm;
        }
    }
}
