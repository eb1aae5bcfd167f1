/*
 * Keeps an MQTT connection to the ZS face middleware open and handles what it sends. Work opens a
 * new communicator only when none exists or the current one reports Close, and only if the
 * service's units include an AcssDoorUnit whose FaceVendor is "ZS". Each receive event is
 * processed on its own thread. Of the recognised commands, only send_qr_msg does anything: it logs
 * the QR data and passes the device serial and data to LogFaceQrcode. Close and Dispose shut the
 * communicator and clear the reference, so a later Work call can reconnect.
 */
using System;
using System.Linq;
using System.Threading;
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Communicate.ZS;
using TordeNia.CardSystem.Server.Packages.ZS;
using ALROREN.AM.Unity;

namespace ALROREN.Monitor.Models.Acss
{
    /// <summary>
    /// 监控ZS人脸中间件的连接情况，并读取数据
    /// </summary>
    class AcssZSMonitorWork : WorkBase, IDisposable
    {
        private ICommunicate _communicator;

        /// <summary>
        /// Exposes ServerConfig's reconnect settings; Work itself retries whenever it is called and
        /// finds no open connection.
        /// </summary>
        public bool ReconnectOnClosed
        {
            get { return ServerConfig.ReconnectOnClosed; }
        }

        public int ReconnectIntervalOnClosed
        {
            get { return ServerConfig.ReconnectIntervalOnClosed; }
        }

        public AcssZSMonitorWork()
        {

        }

        public override void Work()
        {
            // Null covers the first call and the state after Dispose, and Close covers a dropped
            // link, so repeated Work calls act as reconnect attempts.
            if (_communicator == null || _communicator.Status == (int)CommunicatorStatus.Close)
            {
                try
                {
                    var units = DefaultBootstrapper._service.CreateUnits().OfType<AcssDoorUnit>().Where(i => i.FaceVendor == "ZS").ToList();
                    // With no ZS door configured, nothing is opened, and the configuration is
                    // checked again on the next call.
                    if (units == null || units.Count() == 0)
                    {
                        //软件没有配置
                        Logger.Warn("未配置门点信息，不启动ZS人脸设备通讯服务器。");
                        return;
                    }
                    _communicator = InitCommunite();
                    _communicator.Open();
                }
                catch (Exception ex)
                {
                    Logger.Error("ZS通讯服务器连接出错：", ex);
                }
            }
        }

        public override void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            // Only a communicator that is not already closed is closed; a closed one stays
            // referenced, which Work treats the same as null.
            if (_communicator != null && _communicator.Status != (int)CommunicatorStatus.Close)
            {
                _communicator.Close();
                _communicator = null;
                Thread.Sleep(500);
                Logger.Info("关闭了ZS人脸设备服务连接");
            }
        }

        /// <summary>
        /// 初始化通讯服务器
        /// </summary>
        private ICommunicate InitCommunite()
        {
            // Subscribes only to the qr/response topic, using the factory's ZS client id plus
            // "Com" as the client id.
            ICommunicate communicator = new ZSMqttClientCommunicate(CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, CommunicateFactory.ZSMqttClientID + "Com", new string[] { "qr/response" }, CommunicateFactory.ServerTimeout);
            communicator.Received += Communicator_OnReceived;
            return communicator;
        }

        private void DoNormalWork(string remoteAddress, ZSPackage package)
        {
            switch (package.Cmd)
            {
                case "heart":
                    break;
                case "face_result":
                    break;
                case "idcard_read": //身份证信息
                    break;
                case "wgin_read": //IC卡信息
                    break;
                case "send_qr_msg":
                    {
                        // For a package of another type carrying this command, the as-cast yields
                        // null, and the following access throws; that exception is logged by the
                        // caller's per-item catch.
                        var pushQrPackage = package as ZSPushQRResultReqPackage;
                        Logger.Info(string.Format("接收到主机[{0}]的报文[{1},{2}]，序列号={3},二维码={4}"
                        , remoteAddress, package.CmdID, package.GetPackageName(), pushQrPackage.Body.DeviceSN, pushQrPackage.Body.Data));
                        DefaultBootstrapper._service.LogFaceQrcode(pushQrPackage.DeviceSN,pushQrPackage.Body.Data);
                    }
                    break;
                default:
                    break;
            }
        }


        private void Communicator_OnReceived(object sender, PackageReceivedEventArgs e)
        {
            // A new thread per event lets the receive callback return immediately, so separate
            // events may be handled concurrently.
            Thread t = new Thread(() =>
            {
                var conn = sender as IConnection;
                switch (e.RecievedStatus)
                {
                    case RecievedStatus.Success:
                        if (e.Packages != null && e.Packages.Count > 0)
                        {
                            foreach (ZSPackage item in e.Packages)
                            {
                                try
                                {
                                    DoNormalWork(conn.RemoteAddress, item);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Error(string.Format("处理接收到的主机[{0}]的报文[{1},{2}]时出现错误：", conn.RemoteAddress, item.PackageKeyValue, item.GetPackageName()), ex);
                                }
                            }
                        }
                        break;
                    case RecievedStatus.ResponseTimeout:
                        // A timeout is reported using only the first package of the event.
                        Logger.Error(string.Format("报文[{0},{1}]应答超时。", e.Packages[0].PackageKeyValue, e.Packages[0].GetPackageName()));
                        break;
                    default:
                        break;
                }
            });
            t.Start();
        }
    }
}
