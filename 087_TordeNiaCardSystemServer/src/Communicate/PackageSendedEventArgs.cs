/*
 * Describes a send in one of two forms: a package list with status and retry count, or a
 * protocol-level send described by protocol, client id, topic and message. Each constructor leaves
 * the properties of the other form at their defaults (null or 0).
 */
using System;
using System.Collections.Generic;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Communicate
{
    public class PackageSendedEventArgs : EventArgs
    {
        public ProtocolType Protocol { get; set; }

        public List<Package> Packages { get; private set; }

        public SendStatus SendStatus { get; private set; }

        public int RetryNumber { get; private set; }

        public String Message { get; private set; }

        public String ClientId { get; set; }

        public String Topic { get; set; }

        /// <summary>
        /// retryNumber defaults to 0.
        /// </summary>
        public PackageSendedEventArgs(List<Package> packages, SendStatus sendStatus, int retryNumber = 0)
        {
            this.Packages = packages;
            this.SendStatus = sendStatus;
            this.RetryNumber = retryNumber;
        }

        public PackageSendedEventArgs(SendStatus sendStatus, ProtocolType protocol, String clientId, String topic, String message)
        {
            SendStatus = sendStatus;
            Protocol = protocol;
            ClientId = clientId;
            Topic = topic;
            Message = message;
        }
    }
}
