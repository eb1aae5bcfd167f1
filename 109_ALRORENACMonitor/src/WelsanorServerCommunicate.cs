/*
 * Runs a UDP socket bound to the given local port on all addresses. Each ReceiveAndProcess call
 * blocks for one datagram, raises Received with the raw bytes, parses them with a new
 * WelsanorPackageParser and passes the result to a handler chosen by command ID. Handlers are
 * given this object and the sender's endpoint so they can call Send, which packs the package,
 * sends it from the same socket and raises Responsed. Parse and dispatch exceptions reach the
 * caller. UdpState pairs a client with an endpoint.
 */
using System;
using System.Net;
using System.Net.Sockets;
using ALROREN.AC.Monitor.Handlers;
using ALROREN.AC.Services.Packages;
using ALROREN.AC.Services.Packages.Welsanor;
using TordeNia.CardSystem.Server.Communicate;

namespace ALROREN.AC.Monitor
{
    public class WelsanorServerCommunicate: IWelsanorServerCommunicate, IDisposable
    {
        public event EventHandler<PackageReceivedEventArgs> Received;
        public event EventHandler<PackageResponsedEventArgs> Responsed;

        private int _localPort;
        private UdpClient udpcRecv;
        /// <summary>
        /// Set to 1 in the constructor once binding succeeds, and not changed anywhere else in this
        /// class.
        /// </summary>
        private int _status;

        public int Status
        {
            get { return _status; }
            private set { _status = value; }
        }
        private ILogPackage _logger;
        /// <summary>
        /// Settable from outside but only readable inside this class, because the getter is
        /// private.
        /// </summary>
        public ILogPackage Logger
        {
            private get { return _logger; }
            set { _logger = value; }
        }

        public WelsanorServerCommunicate(int localPort)
        {
            _localPort = localPort;

            IPEndPoint localIpep = new IPEndPoint(IPAddress.Any, _localPort);
            // If the port is already in use, binding throws SocketException and Status is never
            // set.
            udpcRecv = new UdpClient(localIpep);
            Status = 1;
        }

        public void ReceiveAndProcess()
        {
            // Receive fills remoteIpep with the sender's address, which is passed through parsing
            // and dispatch so that replies go back to the sender.
            IPEndPoint remoteIpep = new IPEndPoint(IPAddress.Any, 0);
            byte[] data = udpcRecv.Receive(ref remoteIpep);

            // Received fires before parsing, so subscribers also see datagrams that then fail to
            // parse.
            if (Received != null)
            {
                Received(this, new PackageReceivedEventArgs(data));
            }

            //处理命令
            var parser = GetPackageParser();
            // Parsing starts at offset 0, and only one package is read from each datagram.
            int pos = 0;
            var package = parser.GetPackage(remoteIpep, data, ref pos);

            Process(package, remoteIpep);
        }

        private void Process(WelsanorPackage package, IPEndPoint remoteIpep)
        {
            IWelsanorProcess process = null;
            // A new handler is created for every package. Command 0 is the token request from the
            // parser, and 1 and 2 are its control commands.
            switch (package.CommandID)
            {      
                case 0:
                    process = new WelsanorElevTokenProcess(this, remoteIpep);
                    break;
                case 1:
                    process = new WelsanorElevShowLightProcess(this, remoteIpep);
                    break;
                case 2:
                    process = new WelsanorElevOpenFloorRightProcess(this, remoteIpep);
                    break;
                default:
                    throw new PackageException(99, "未定义的报文", package);
            }

            process.Process(package, remoteIpep);
        }

        public void Send(WelsanorPackage package, IPEndPoint remoteIpep)
        {
            package.Pack();
            // Pack is called first to fill the Data and Length used by this send.
            udpcRecv.Send(package.Data, package.Length, remoteIpep);

            // Responsed fires only if the send returned without throwing.
            if(Responsed != null)
            {
                Responsed(this, new PackageResponsedEventArgs (package));
            }
        }

        public IWelsanorPackageParser GetPackageParser()
        {
            return new WelsanorPackageParser();
        }

        /// <summary>
        /// Errors from Close are ignored. Once udpcRecv is null, later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (udpcRecv != null)
            {
                try
                {
                    udpcRecv.Close();
                    udpcRecv = null;
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Read-only pair of a UdpClient and an IPEndPoint, set only through the constructor.
    /// </summary>
    public class UdpState
    {
        private IPEndPoint ip;
        public UdpClient UdpClient 
        { 
            get { return udpclient; }
        }
        public IPEndPoint IP
        {
            get
            {
                return ip;
            }
        }
        private UdpClient udpclient = null;

        public UdpState(UdpClient udpclient, IPEndPoint ip)
        {
            this.udpclient = udpclient;
            this.ip = ip;
        }
    }
}
