/*
 * Carries a health-check status plus whichever single detail the chosen constructor sets: try
 * count, response package, exception or socket. Fields that a constructor does not set stay null
 * or zero.
 */
using System;
using System.Net.Sockets;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.HealthCheck
{
    public class HealthCheckEventArgs : EventArgs
    {
        /// <summary>
        /// Unlike Status, this has a public setter, so handlers can change it.
        /// </summary>
        public int TryNumber { get; set; }

        public HealthCheckStatus Status { get; private set; }

        public Package Response { get; set; }

        public Exception InnerException { get; private set; }

        public Socket Socket { get; private set; }

        /// <summary>
        /// HealthChecker uses this overload for Timeout, passing the count of consecutive
        /// unanswered attempts.
        /// </summary>
        public HealthCheckEventArgs(HealthCheckStatus status, int tryNumber)
        {
            this.Status = status;
            this.TryNumber = tryNumber;
        }

        public HealthCheckEventArgs(HealthCheckStatus status, Package response)
        {
            this.Status = status;
            this.Response = response;
        }

        public HealthCheckEventArgs(HealthCheckStatus status)
        {
            this.Status = status;
        }

        public HealthCheckEventArgs(HealthCheckStatus status, Exception ex)
        {
            this.Status = status;

            this.InnerException = ex;
        }

        public HealthCheckEventArgs(HealthCheckStatus status, Socket socket)
        {
            this.Status = status;
            this.Socket = socket;
        }
    }
}
