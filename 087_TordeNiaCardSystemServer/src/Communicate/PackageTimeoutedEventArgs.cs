/*
 * Carries the package whose wait for a response ran out. Protocol can be set after construction.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Communicate
{
    public class PackageTimeoutedEventArgs : EventArgs
    {
        public ProtocolType Protocol { get; set; }

        public Package Package { get; private set; }

        public PackageTimeoutedEventArgs(Package package)
        {
            this.Package = package;
        }
    }
}
