/*
 * Event data that pairs a received package with the controller it came from. Both values are set
 * only by the constructor.
 */
using TordeNia.CardSystem.Server.Packages;
using System;

namespace ALROREN.Monitor.Models
{
    public class PackageAcceptedEventArgs : EventArgs
    {
        private Package _package;
        private Controller _controller;

        public Package Package
        {
            get { return _package; }
            private set { _package = value; }
        }

        public Controller Controller
        {
            get { return _controller; }
            private set { _controller = value; }
        }

        /// <summary>
        /// Either argument may be null; the constructor stores both as given.
        /// </summary>
        public PackageAcceptedEventArgs(Package p, Controller c)
        {
            this.Package = p;
            this.Controller = c;
        }
    }

}
