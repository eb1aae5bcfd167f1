/*
 * Carries the request package of a response in progress. The package is fixed at construction,
 * while Protocol stays settable.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Communicate
{
    public class PackageResponsingEventArgs : EventArgs
    {
        public ProtocolType Protocol { get; set; }

        public Package RequestPackage { get; private set; }

        public PackageResponsingEventArgs(Package requestPackage)
        {
            this.RequestPackage = requestPackage;
        }
    }
}
