/*
 * Contract for a disposable link to a controller. SyncSend sends one request and returns a typed
 * reply, ReceiveAndProcess handles one incoming packet and raises the events, and Status and
 * EnableTemperatureCheck expose the link's state.
 */
using System;
using TordeNia.CardSystem.Server.Packages;
using NORLALIX.Packages;

namespace NORLALIX.Business.Monitor
{
    /// <summary>
    /// 实时监视的报文通讯器
    /// </summary>
    public interface IMonitorCommunicator : IDisposable
    {
        event EventHandler<PackageReceivedEventArgs> Received;
        event EventHandler<PackageResponsedEventArgs> Responsed;


        /// <summary>
        /// 当前连接状态
        /// </summary>
        int Status { get; }

        /// <summary>
        /// 是否启用温度监测
        /// </summary>
        bool EnableTemperatureCheck { get; set; }


        T SyncSend<T>(ReqPackage reqPackage) where T : ResPackage, new();
        void ReceiveAndProcess();

        void Close();
    }
}
