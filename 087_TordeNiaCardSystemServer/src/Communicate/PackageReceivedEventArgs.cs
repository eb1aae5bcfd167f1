/*
 * Carries the result of a receive: a status plus either a package list or protocol-level details
 * (protocol, client id and topic), with an optional message. Constructors chain so that
 * RecievedStatus is set first and each longer form builds on a shorter one. Properties the chosen
 * constructor does not set keep their default values.
 */
using System;
using System.Collections.Generic;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Communicate
{
    public class PackageReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Has a public setter so the publisher can fill it in after construction.
        /// </summary>
        public ProtocolType Protocol { get; set; }

        public List<Package> Packages { get; private set; }

        public RecievedStatus RecievedStatus { get; private set; }

        public String Message { get; private set; }

        public String ClientId { get; set; }

        public String Topic { get; set; }

        public PackageReceivedEventArgs(RecievedStatus recievedStatus)
        {
            this.RecievedStatus = recievedStatus;
        }

        public PackageReceivedEventArgs(List<Package> packages, RecievedStatus recievedStatus)
            : this(recievedStatus)
        {
            this.Packages = packages;
        }

        public PackageReceivedEventArgs(List<Package> packages, RecievedStatus recievedStatus, String message)
            : this(packages, recievedStatus)
        {
            Message = message;
        }

        /// <summary>
        /// For receives described by client and topic rather than by packages; Packages stays null.
        /// </summary>
        public PackageReceivedEventArgs(RecievedStatus recievedStatus, ProtocolType protocol, String clientId, String topic)
            : this(recievedStatus)
        {
            Protocol = protocol;
            ClientId = clientId;
            Topic = topic;
        }

        public PackageReceivedEventArgs(RecievedStatus recievedStatus, ProtocolType protocol, String clientId, String topic, String message)
            : this(recievedStatus, protocol, clientId, topic)
        {
            Message = message;
        }
    }
}
