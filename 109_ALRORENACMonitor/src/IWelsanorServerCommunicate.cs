/*
 * Contract for the receiving side. ReceiveAndProcess handles one incoming message, Send packs a
 * package and sends it to an endpoint, and the two events report received data and sent packages.
 */
using System;
using System.Net;
using ALROREN.AC.Monitor.Handlers;
using ALROREN.AC.Monitor.Services;
using ALROREN.AC.Services.Packages;
using ALROREN.AC.Services.Packages.Welsanor;
using TordeNia.CardSystem.Server.Communicate;

namespace ALROREN.AC.Monitor
{
    public interface IWelsanorServerCommunicate: IDisposable
    {
        event EventHandler<PackageReceivedEventArgs> Received;
        event EventHandler<PackageResponsedEventArgs> Responsed;
        int Status { get;}

        void ReceiveAndProcess();
        void Send(WelsanorPackage package, IPEndPoint remoteIpep);
        IWelsanorPackageParser GetPackageParser();
    }
}
