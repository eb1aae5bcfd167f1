/*
 * Reports the outcome of a request that expected a response: the request package and whether the
 * response was OK. Protocol is the only property that can be changed after construction.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Communicate
{
    public class PackageResponsedEventArgs : EventArgs
    {
        public ProtocolType Protocol { get; set; }

        public Package RequestPackage { get; private set; }

        public Boolean ResponseOK { get; private set; }

        public PackageResponsedEventArgs(Package requestPackage, Boolean responseOK)
        {
            this.RequestPackage = requestPackage;
            this.ResponseOK = responseOK;
        }
    }
}
