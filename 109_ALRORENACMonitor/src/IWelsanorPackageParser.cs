/*
 * Contract for turning the raw bytes received from an endpoint into one WelsanorPackage, reading
 * from pos and moving it past the bytes consumed.
 */
using System.Net;
using ALROREN.AC.Services.Packages.Welsanor;

namespace ALROREN.AC.Monitor
{
    public interface IWelsanorPackageParser
    {
        WelsanorPackage GetPackage(IPEndPoint remoteIpep, byte[] msgBuffer, ref int pos);
    }
}
