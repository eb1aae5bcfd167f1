/*
 * Acts as the listening side for external devices and passes their Couns packages to the upstream
 * communicator given at construction. ConvertToTopPackage rewrites a device frame into a request
 * whose PackageKeyValue lists the upstream command names to answer with. ConvertToLocalResPackage
 * stamps the upstream reply with the device request's code, target address, flow number and key.
 * StartProcess is left empty, and device online/offline changes are reported as XFF packages.
 * HealthCheck polls each upstream connection every 10 seconds and reopens any whose send fails.
 */
using System;
using System.Collections.Generic;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Communicate.Couns
{
    /// <summary>
    /// 通讯程序（作为服务器）对于外部设备（如挡车器，网络发卡器，NT116）的通讯方式
    /// </summary>
    public class CounsServerCommunicate : ServerCommunicate
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="port">监听端口号</param>
        public CounsServerCommunicate(int port, ICommunicate topServerComm) : base(port, topServerComm) { }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="port">监听端口号</param>
        /// <param name="topServerComm">连接上位机的通讯程序</param>
        /// <param name="mqttServerComm">与Mqtt服务器通讯的通讯程序</param>
        public CounsServerCommunicate(int port, ICommunicate topServerComm, Mqtt.IMqttServerCommunicate mqttServerComm) : base(port, topServerComm, mqttServerComm) { }

        /// <summary>
        /// 初始化本地数据包解析类
        /// </summary>
        public override IPack CreatePackageParser()
        {
            // Passes false to CounsLocalBytePack, where CounsLocalCommunicate passes true; both
            // sides use the same frame class but differ in this flag.
            return new Packages.Couns.CounsLocalBytePack(false);
        }

        /// <summary>
        /// 通讯程序与本地设备开始通讯，重载空的开始方法
        /// </summary>
        protected override void StartProcess()
        {
            //空开始方法，什么都不做
        }

        /// <summary>
        /// 把底层数据包转化为上层服务器的数据包
        /// </summary>
        /// <param name="package">下层数据包</param>
        /// <returns>转化后的上层数据包</returns>
        protected override Packages.Package ConvertToTopPackage(Packages.Package package)
        {
            // The cast requires every package reaching this method to be a CounsPackage; anything
            // else throws InvalidCastException.
            Packages.Couns.CounsPackage counsDownPackage = (Packages.Couns.CounsPackage)package;
            Packages.Couns.CounsReqPackage topReqPackage = counsDownPackage.Create<Packages.Couns.CounsReqPackage>();
            // Flow number 0 is used for every upstream request built here; the device's own flow
            // number is put back from the local request in ConvertToLocalResPackage.
            topReqPackage.FlowNo = 0;
            // Maps the device command to the command names expected back. For example, an X24
            // frame gives a key of the X21 and X25 names joined by a comma, and X1C gives the X1D
            // name. Any command not listed keeps its own name.
            switch (counsDownPackage.Command)
            {
                case Packages.Couns.CounsPackageCommand.X1C://岗亭工控机发出时：校验时间
                    topReqPackage.PackageKeyValue = Packages.Couns.CounsPackageCommand.X1D.ToString();
                    break;
                case Packages.Couns.CounsPackageCommand.X24://岗亭工控机发出时：获取计数器
                    topReqPackage.PackageKeyValue = String.Format("{0},{1}", Packages.Couns.CounsPackageCommand.X21, Packages.Couns.CounsPackageCommand.X25);
                    break;
                case Packages.Couns.CounsPackageCommand.X39:
                    topReqPackage.PackageKeyValue = String.Format("{0},{1}", Packages.Couns.CounsPackageCommand.X38, Packages.Couns.CounsPackageCommand.X39);
                    break;
                default:
                    topReqPackage.PackageKeyValue = counsDownPackage.Command.ToString();
                    break;
            }
            return topReqPackage;
        }

        protected override Packages.Package ConvertToLocalResPackage(Packages.Package localReqPackage, Packages.Package topResPackage)
        {
            // localReqPackage is the device's original request and topResPackage the upstream
            // answer. The reply body comes from the answer, while its matching fields come from
            // the request.
            Packages.Couns.CounsPackage counsUpPackage = (Packages.Couns.CounsPackage)localReqPackage;

            Packages.Couns.CounsPackage counsDownPackage = (Packages.Couns.CounsPackage)topResPackage;
            Packages.Couns.CounsResPackage topResPackage2 = counsDownPackage.Create<Packages.Couns.CounsResPackage>();
            topResPackage2.Code = counsUpPackage.Code;//密码抄上去
            topResPackage2.DestAddr2 = counsUpPackage.DestAddr2;//把这个目的设备号抄上去，因为调用I/O等发过来的消息是没有tag标签去对应的
            // Copying the device's flow number and key back pairs the reply with the request the
            // device sent, replacing the 0 set in ConvertToTopPackage.
            topResPackage2.FlowNo = counsUpPackage.FlowNo;
            topResPackage2.PackageKeyValue = counsUpPackage.PackageKeyValue;


            return topResPackage2;
        }

        protected override Packages.Package ConvertToLocalReqPackage(Packages.Package topResPackage)
        {
            // Re-creates the upstream package as a Couns request with flow number 0, without
            // copying anything from a device request.
            Packages.Couns.CounsPackage counsDownPackage = (Packages.Couns.CounsPackage)topResPackage;
            Packages.Couns.CounsReqPackage topResPackage2 = counsDownPackage.Create<Packages.Couns.CounsReqPackage>();
            topResPackage2.FlowNo = 0;
            return topResPackage2;
        }

        /// <summary>
        /// 创建岗亭工控机发往上位机的设备状态检查的应答消息包
        /// </summary>
        /// <param name="deviceConn">设备连接</param>
        /// <param name="connectStatus">true在线，false不在线</param>
        /// <returns></returns>
        protected override Packages.Package CreateLocalDeviceStatusPackage(IConnection deviceConn, bool connectStatus)
        {
            Packages.Couns.XFFResPackage upPackage = new Packages.Couns.XFFResPackage();
            // The device's ServerIP fills DestAddr2 so the status package names which device
            // changed.
            upPackage.DestAddr2 = deviceConn.ServerIP;
            upPackage.ConnectStatus = connectStatus;
            return upPackage;
        }

        /// <summary>
        /// 心跳检查，是否读写器工作状态是否正常，不正常或者不在线，那么需要手动Open一下，读到新的卡数据
        /// </summary>
        private void HealthCheck()
        {
            // Runs until the communicator is closed. Each round sleeps 10 seconds first, so the
            // first check comes 10 s after start and a Close during the sleep is only noticed when
            // it ends.
            while (Status != CommunicatorStatus.Close)
            {
                try
                {
                    System.Threading.Thread.Sleep(10 * 1000);
                    if (TopServerComm.Connections != null)
                    {
                        // One X62 request is built per round and sent unchanged to every upstream
                        // connection.
                        var req = new Packages.Couns.X62ReqPackage();
                        req.Code = "123456";

                        foreach (var conn in TopServerComm.Connections)
                        {
                            // Checked before each connection so a shutdown stops the round without
                            // touching the remaining connections.
                            if (this.Status == CommunicatorStatus.Close)//如果是停止通讯，结束
                            {
                                return;
                            }

                            try
                            {
                                conn.Send(req, 0);
                            }
                            catch (Exception e)
                            {
                                // After logging, the failed request is fed into
                                // Communicator_OnReceived as a ConnectFailed event, so the offline
                                // state goes through the normal receive path. The connection is
                                // then reopened unless a shutdown began meanwhile.
                                Common.Log.Logger.Error(String.Format("主机[{0}]读取NT116状态失败：", conn.RemoteAddress), e);

                                //连接不上，设备离线了，通知设备离线啦
                                Communicator_OnReceived(conn, new PackageReceivedEventArgs(new List<Packages.Package> { req }, RecievedStatus.ConnectFailed));

                                if (this.Status == CommunicatorStatus.Close)//如果是停止通讯，结束
                                {
                                    return;
                                }

                                Common.Log.Logger.Info(String.Format("准备重新连接主机[{0}]。", conn.RemoteAddress));
                                conn.Open();//读卡器发生错误可能不再工作，需重新连接
                            }
                        }
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
                catch (Exception e)
                {
                    // Any other failure in a round is logged and the loop goes on to the next
                    // 10-second round; a thread abort is swallowed without logging.
                    Common.Log.Logger.Error("心跳检查失败：", e);
                }
            }//end while 
        }
    }
}
