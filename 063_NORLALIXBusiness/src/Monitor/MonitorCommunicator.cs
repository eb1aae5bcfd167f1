/*
 * Wraps one ICommunicate link to a controller for real-time monitoring. The constructor stores the
 * remote address and local port, builds the link through GetComm and sets Status to 1; Close sets
 * it back to 0. SyncSend forwards a request and converts the reply to the caller's response type.
 * ReceiveAndProcess reads one incoming packet, raises Received with its raw data, then dispatches
 * it by command code to a processor that shares the same link and gets the current
 * EnableTemperatureCheck value.
 */
using System;
using System.Threading;
using System.Net;
using NORLALIX.Util;
using TordeNia.CardSystem.Server.Packages;
using NORLALIX.Packages;
using TordeNia.CardSystem.Server.Communicate;
using PackageReceivedEventArgs = NORLALIX.Packages.PackageReceivedEventArgs;
using PackageResponsedEventArgs = NORLALIX.Packages.PackageResponsedEventArgs;

namespace NORLALIX.Business.Monitor
{
    /// <summary>
    /// 实时监视的报文通讯器
    /// </summary>
    public class MonitorCommunicator : IMonitorCommunicator
    {
        #region Field
        private int _localPort;
        private int _port;
        private string _ip;
        private ICommunicate _comm;
        /// <summary>
        /// Static, so every instance shares this one lock around link creation in GetComm.
        /// </summary>
        private static readonly object _lock = new object();
        private int _status;
        #endregion

        #region Event
        public event EventHandler<PackageReceivedEventArgs> Received;
        public event EventHandler<PackageResponsedEventArgs> Responsed;
        #endregion

        #region Property
        /// <summary>
        /// 当前连接状态
        /// </summary>
        public int Status { get => _status; private set => _status = value; }

        private bool _enableTemperatureCheck;
        /// <summary>
        /// 是否启用温度监测
        /// </summary>
        public bool EnableTemperatureCheck { get => _enableTemperatureCheck; set => _enableTemperatureCheck = value; }

        #endregion

        #region Constructor
        /// <summary>
        /// Both ports are cast to UInt16 in GetComm, so a value above 65535 wraps, e.g. 65536
        /// becomes 0.
        /// </summary>
        public MonitorCommunicator(string remoteIP, int remotePort, int localPort)
        {
            this._ip = remoteIP;
            this._port = remotePort;
            this._localPort = localPort;
            this._comm = this.GetComm();

            this.Status = 1;
        }
        #endregion

        #region Method
        public T SyncSend<T>(ReqPackage reqPackage) where T : ResPackage, new()
        {
            // A null reply from SendReply yields null rather than an exception, so callers must
            // check the result.
            var t = this._comm.SendReply(reqPackage);
            if (null != t)
                return t.Create<T>();

            return null;
        }

        /// <summary>
        /// 同步接收报文并进行处理
        /// </summary>
        public void ReceiveAndProcess()
        {
            Package package = null;
            // Receiving and processing sit in separate try blocks, so an exception from Receive or
            // from a Received handler is logged by message only and the method still goes on to
            // Process.
            try
            {
                package = this._comm.Receive();
                if (null != this.Received)
                    this.Received(this, new PackageReceivedEventArgs(package.GetData()));
            }
            catch(Exception ex)
            {
                Logger.GetRoot().Error(ex.Message); 
            }
            
            try
            {
                Process(package, null);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("处理报文时出现错误：", ex);
            }
        }

        private void Process(Package package,IPEndPoint remoteIpep)
        {
            IPackageProcess _packageProcess = null;
            Package reqPackage = null;

            // Only two command codes have a processor; any other code is logged as a warning and
            // nothing runs.
            switch(package.Command)
            {
                //2.2.13 IO事件包 0X3282 12930
                case 0X3282:
                    _packageProcess = new IOandEventProcess(_comm);
                    reqPackage = package.Create<X3282ReqPackage>();
                    break;

                //2.2.19 报警状态上报 0X32C7 12999
                case 0X32C7:
                    _packageProcess = new WarningStatusUploadProcess(_comm);
                    reqPackage = package.Create<X32C7ReqPackage>();
                    break;
                default:
                    Logger.GetRoot().Warn(string.Format("接收到无效报文：{0}", package.Command));
                    break;
            }
            if (null != _packageProcess)
            {
                // The flag is copied into a new processor for each packet, so a change to
                // EnableTemperatureCheck takes effect from the next packet on.
                _packageProcess.EnableTemperatureCheck = this.EnableTemperatureCheck;
                _packageProcess.Process(reqPackage);
            }

        }

        #region IDisposable
        public void Close()
        {
            // Status drops to 0 before Dispose runs.
            this.Status = 0;

            Dispose();
        }

        public void Dispose()
        {
        }
        #endregion

        #region Private Method
        private ICommunicate GetComm()
        {
            // GetComm is only called from the constructor, where _comm is still null, so the link
            // is created once per instance.
            if (null == this._comm)
            {
                lock (_lock)
                {
                    this._comm = CommunicateFactory.Create(this._ip, (UInt16)this._port, (UInt16)this._localPort);
                }
            }

            return this._comm;
        }
        #endregion
        #endregion

    }
}
