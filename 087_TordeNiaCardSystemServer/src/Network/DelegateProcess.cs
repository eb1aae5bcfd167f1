/*
 * Adapts a function into an IProcess so a lambda can be registered on a connection. Process
 * returns the function's answer, or false when no function was given, and NetworkConnection stops
 * trying further processors at the first true.
 */
using System;

namespace TordeNia.CardSystem.Server.Network
{
    using TordeNia.CardSystem.Server.Packages;

    /// <summary>
    /// 处理指令数据包
    /// </summary>
    public class DelegateProcess : IProcess
    {  
        private Func<Package, Boolean> _delegate;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="func"></param>
        public DelegateProcess(Func<Package, Boolean> func)
        { 
            this._delegate = func;
        }

        /// <summary>
        /// 处理数据包
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public Boolean Process(Package package)
        {
            if (this._delegate != null)
            {
                return this._delegate(package);
            }

            return false;
        }
    }
}
