// Written for the build: the event arguments the partner elevator server raises (held nowhere): the datagram received, the packet answered.
using System;
using ALROREN.AC.Services.Packages.Welsanor;

namespace ALROREN.AC.Monitor
{
    public class PackageReceivedEventArgs : EventArgs
    {
        public byte[] Data { get; private set; }

        public PackageReceivedEventArgs(byte[] data)
        {
            Data = data;
        }
    }

    public class PackageResponsedEventArgs : EventArgs
    {
        public WelsanorPackage Package { get; private set; }

        public PackageResponsedEventArgs(WelsanorPackage package)
        {
            Package = package;
        }
    }
}
