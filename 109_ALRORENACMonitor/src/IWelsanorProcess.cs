/*
 * Contract for a handler that acts on one parsed WelsanorPackage received from remoteIpep.
 */
using System.Net;
using ALROREN.AC.Services.Packages.Welsanor;

namespace ALROREN.AC.Monitor
{
    public interface IWelsanorProcess
    {
        void Process(WelsanorPackage package, IPEndPoint remoteIpep);
    }
}
