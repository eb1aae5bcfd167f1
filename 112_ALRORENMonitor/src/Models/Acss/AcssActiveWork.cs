/*
 * Loops forever, receiving packages from ControllerManager.Comm and passing each to
 * ControllerManager.Accept; any exception from either call is logged and the loop continues, so
 * the loop has no exit path and holds its thread.
 */
using System;
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Packages;
using ALROREN.AM.Unity;

namespace ALROREN.Monitor.Models.Acss
{
    /// <summary>
    /// TCP单控控制器连接侦听
    /// </summary>
    public class AcssActiveWork : WorkBase
    {
        

        public override void Work()
        {
            for (; ; )
            {
                Package ep = null;
                try
                {
                    // 接受+验证
                    ep = ControllerManager.Comm.Receive();
                    ControllerManager.Accept(ep);
                }
                catch (Exception ex)
                {
                    Logger.Error("AcssActiveWork:", ex);
                }
            }
        }

    }
}
