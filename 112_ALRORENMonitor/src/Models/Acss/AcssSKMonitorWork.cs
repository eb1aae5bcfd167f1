/*
 * Serves XSJ single-door controllers over a local SK communicator. Work loads controllers and door
 * units and returns early when no controller has CompanyName "XSJ" or no AcssDoorUnit exists;
 * otherwise it opens a communicator whose Received event drives the rest. Communicator_OnReceived
 * hands each package, on a new thread per event, to DoNormalWork. DoNormalWork records heartbeats
 * and door state or, for record and server-auth packages, validates the card per door unit and
 * asks the controller to open. Work must fill _cs and _us before packages arrive, since the
 * handlers read both; Close runs Dispose, which closes and clears the communicator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Communicate.SK;
using MELTERIA.Entity;
using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.SK;
using ALROREN.AM.BLL;
using ALROREN.AM.Unity;

namespace ALROREN.Monitor.Models.Acss
{
    /// <summary>
    /// XSJ通讯服务器
    /// </summary>
    class AcssSKMonitorWork : WorkBase, IDisposable
    {
        /// <summary>
        /// 与XSJ通讯的通讯器
        /// </summary>
        ICommunicate _communicator;
                
        /// <summary>
        /// 是否断线自动重连
        /// </summary>
        public bool ReconnectOnClosed
        {
            get { return ServerConfig.ReconnectOnClosed; }
        }

        /// <summary>
        /// 断线重连间隔
        /// </summary>
        public int ReconnectIntervalOnClosed
        {
            get { return ServerConfig.ReconnectIntervalOnClosed; }
        }

        /// <summary>
        /// 控制器列表
        /// </summary>
        IEnumerable<Controller> _cs = null;

        /// <summary>
        /// 门点列表
        /// </summary>
        IEnumerable<AcssDoorUnit> _us = null;

        public AcssSKMonitorWork()
        {
        }

        public override void Work()
        {
            // Repeated calls while the connection is open do nothing; once it reports Closed, the
            // next call reloads configuration and opens a new communicator.
            if (_communicator == null || _communicator.Status == ConnectionStatus.Closed)
            {
                try
                {
                    // _cs and _us are replaced on every attempt, and handler threads read both
                    // fields.
                    _cs = DefaultBootstrapper._service.CreateControllers();

                    // Only a case-sensitive CompanyName of exactly "XSJ" enables the service; the
                    // controller found serves just this check, and GetController later searches
                    // all of _cs.
                    Controller c = _cs.FirstOrDefault(i => i.CompanyName == "XSJ");
                    if (c == null)
                    {
                        Logger.Warn("未配置XSJ单控控制器信息，不需要启动XSJ通讯服务器。");
                        return;
                    }
                    _us = DefaultBootstrapper._service.CreateUnits().OfType<AcssDoorUnit>();
                    // OfType never returns null, so in practice the Count test decides.
                    if (_us == null || _us.Count() == 0)
                    {
                        Logger.Warn("未配置门点信息，不启动XSJ通讯服务器。");
                        return;
                    }
                    // The Received handler is attached inside InitCommunite, before Open, so
                    // packages have a listener from the moment the connection opens.
                    _communicator = InitCommunite();
                    _communicator.Open();
                }
                catch (Exception ex)
                {
                    // Failures are only logged; if Open threw, _communicator keeps the unopened
                    // instance, and the next Work call decides by its Status.
                    Logger.Error("XSJ通讯服务器连接出错：", ex);
                }
            }
        }

        public override void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            // Acts only on a communicator that is not Closed; after closing, it clears the field
            // so Work builds a new one, and it blocks the caller 500 ms before logging.
            if (_communicator != null && _communicator.Status != ConnectionStatus.Closed)
            {
                _communicator.Close();
                _communicator = null;
                Thread.Sleep(500);
                Logger.Info("关闭了XSJ单控控制器服务连接");
            }
        }

        ICommunicate InitCommunite()
        {
            CommunicateFactory.InitLocalSK();
            ICommunicate r = CommunicateFactory.CreateLocalSK();
            r.Received += new EventHandler<PackageReceivedEventArgs>(Communicator_OnReceived);
            return r;
        }

        /// <summary>
        /// 查找控制器信息
        /// </summary>
        /// <param name="sn"></param>
        /// <returns></returns>
        Controller GetController(string sn)
        {
            // Linear search for the first controller whose MainCtrlNo equals sn, returning null
            // when none matches; _cs must already be loaded by Work, or the foreach throws
            // NullReferenceException.
            Controller r = null;
            foreach (Controller c in _cs)
            {
                if (sn == c.MainCtrlNo)
                {
                    r = c;
                    break;
                }
            }
            return r;
        }

        /// <summary>
        /// 远程开门
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="replyId">消息ID</param>
        /// <param name="examineOrder">申请单</param>
        /// <param name="examineAllowUseCount"></param>
        /// <param name="isIn"></param>
        /// <returns></returns>
        bool RemoteOpenDoor(string sn,long replyId, MELTERIA.Entity.Pub_ExamineOrder examineOrder, int examineAllowUseCount,bool isIn)
        {
            bool r = false;
            ISKService s = new SKService();
            // A return of 0 counts as opened; this method passes 0 as the last argument, while the
            // non-success branches in DoNormalWork pass 1.
            int rtn = s.RemoteOpen(sn,replyId,0);
            if (rtn == 0)
                r = true;
            // Use count and callback time are updated and saved only after a successful open; an
            // exception from Update is not caught here and reaches the per-package catch in
            // Communicator_OnReceived.
            if (r && examineOrder != null)
            {
                examineOrder.UseCount += 1;
                examineOrder.CallBackCDateTime = DateTime.Now;
                MELTERIA.BLL.Pub_ExamineOrder.Instance().Update(examineOrder);
            }
            try
            {
                // The order is logged out only when it allows exactly one use and this pass is not
                // an entry; errors here are logged and leave the result true, since the door is
                // already open.
                if (r && examineOrder != null && examineAllowUseCount == 1 && !isIn)
                {
                    MELTERIA.BLL.Pub_ExamineOrder.Instance().Logout(examineOrder,0);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("注销访客时出现错误：", ex);
            }
            return r;
        }

        /// <summary>
        /// 处理接收到的报文
        /// </summary>
        /// <param name="remoteAddress"></param>
        /// <param name="package"></param>
        void DoNormalWork(string remoteAddress, Package package)
        {
            // Works in two stages: the switch fills the locals from the package, and when isToDo
            // is set, the loop below acts on every door unit of the matched controller. Commands
            // not listed leave isToDo false and do nothing beyond logging.
            string log = null;
            IEnumerable<AcssDoorUnit> us = null;
            Controller c = null;
            int opType = 0;
            int examineAllowUseCount = 0;
            Pub_ExamineOrder examineOrder = null;
            bool isIn = true;   //进
            ISKService s = null;
            bool isToDo = false;
            bool isServerQR = false;
            string cardCode = null;
            string qrCardCode = null;
            long replyId = 0;
            int cardType = 0;
            switch (package.Command)
            {
                case 0:
                    //心跳报文
                    SKHeartReqPackage hp = package as SKHeartReqPackage;
                    log = string.Format("接收到主机[{0}]的报文[{1},{2}]:心跳时间={3}，心跳间隔={4}，设备序列号={5}，版本号={6}，门状态={7}", 
                        remoteAddress,package.PackageKeyValue,package.GetPackageName(),hp.Time,hp.HeartTimer,hp.DeviceSN,
                        hp.Version,hp.DoorStatus==0 ? "开门":"关门");
                    Logger.Info(log);
                    c = GetController(hp.DeviceSN);
                    if (c == null)
                    {
                        Logger.Warn(string.Format("控制器(序列号={0})不存在，不处理。", hp.DeviceSN));
                        break;
                    }
                    // c is an element of _cs, so the timestamp and Connected flag stay on the
                    // shared controller object.
                    c.LastHeartbeatTime = DateTime.Now;
                    c.Connected = true;
                    // Every door unit on this controller gets the same magnet state; for example,
                    // DoorStatus 0 sets MagnetState 1 on each.
                    us = _us.Where(i => i.ControllerNo == c.No);
                    foreach (var u in us)
                    {
                        u.MagnetState = hp.DoorStatus == 0 ? 1 : 0;  //0开门 1关门 MagnetState属性是反过来的
                    }

                    break;
                case 1:
                    //命令、配置、设置记录报文
                    Logger.Debug(string.Format("接收到主机[{0}]的报文[{1},{2}]", remoteAddress, package.PackageKeyValue, package.GetPackageName()));
                    break;
                case 2:
                    //查询参数报文
                    Logger.Debug(string.Format("接收到主机[{0}]的报文[{1},{2}]", remoteAddress, package.PackageKeyValue, package.GetPackageName()));
                    break;
                case 5:
                    //校时报文
                    Logger.Debug(string.Format("接收到主机[{0}]的报文[{1},{2}]", remoteAddress, package.PackageKeyValue, package.GetPackageName()));
                    break;
                case 32:
                    //读卡报文
                    Logger.Debug(string.Format("接收到主机[{0}]的报文[{1},{2}]", remoteAddress, package.PackageKeyValue, package.GetPackageName()));
                    break;
                case 81:
                    //结果记录报文INS=0x51
                    SKIORecordReqPackage irp = package as SKIORecordReqPackage;
                    Logger.Info(string.Format("接收到主机[{0}]的报文[{1},{2}]，卡号={3},CardType={4},Property={5}",
                        remoteAddress, package.PackageKeyValue, package.GetPackageName(), irp.CardID,irp.CardType,irp.Property));
                    c = GetController(irp.DeviceSN);
                    if (c == null)
                    {
                        Logger.Warn(string.Format("控制器(序列号={0})不存在，不处理。", irp.DeviceSN));
                        break;
                    }
                    us = _us.Where(i => i.ControllerNo == c.No);
                    if (!us.Any())
                    {
                        Logger.Warn(string.Format("控制器(序列号={0})未部署门点，不处理。", irp.DeviceSN));
                        break;
                    }
                    // This is the starting opType from card type and property; for
                    // server-validated cards it is overwritten per door below.
                    opType = SKPackageUtility.ConvertToLocalOpenMode(irp.CardType, irp.Property);
                    if (irp.CardType == 1 || irp.CardType == 2)
                    {
                        cardCode = SKPackageUtility.ConvertToLocalCardID(irp.CardID);
                    }
                    else
                    {
                        //卡号反转
                        if (DefaultBootstrapper.AccessCardReverse)
                        {
                            // Builds an eight-zero prefix plus characters 8 to 15 taken in reverse
                            // pair order, so CardID "0000000012345678" gives "0000000078563412";
                            // CardID needs at least 16 characters, or indexing throws.
                            cardCode =
                                 string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}", irp.CardID[14], irp.CardID[15],
                                  irp.CardID[12], irp.CardID[13], irp.CardID[10], irp.CardID[11], irp.CardID[8], irp.CardID[9]);
                        }
                        else
                        {
                            cardCode = irp.CardID;
                        }
                    }
                    if (irp.CardType == 3 && irp.Property == 1)
                    {
                        //二维码卡要进行服务器验证
                        qrCardCode = cardCode;
                        isServerQR = true;
                    }
                    // Record packages without server validation also reach the loop, but
                    // verifyResult stays -1 for them. They therefore take the default branch and
                    // are only logged with the opType derived above, and with replyId 0 no reply
                    // is sent.
                    isToDo = true;
                    cardType = irp.CardType;
                    break;
                case 85:
                    //服务器认证报文 INS=0x55
                    SKServerAuthReqPackage sap = package as SKServerAuthReqPackage;
                    Logger.Info(string.Format("接收到主机[{0}]的报文[{1},{2}]，卡号={3},CardType={4},Property={5}",
                        remoteAddress, package.PackageKeyValue, package.GetPackageName(), sap.CardID, sap.CardType, sap.Property));
                    c = GetController(sap.DeviceSN);
                    if (c == null)
                    {
                        Logger.Warn(string.Format("控制器(序列号={0})不存在，不处理。", sap.DeviceSN));
                        break;
                    }
                    us = _us.Where(i => i.ControllerNo == c.No);
                    if (!us.Any())
                    {
                        Logger.Warn(string.Format("控制器(序列号={0})未部署门点，不处理。", sap.DeviceSN));
                        break;
                    }
                    // Server-auth packages always go through server validation, and their
                    // CommandReplyID lets the loop answer the controller.
                    opType = SKPackageUtility.ConvertToLocalOpenMode(sap.CardType, 0);
                    if (sap.CardType == 1 || sap.CardType == 2)
                    {
                        cardCode = SKPackageUtility.ConvertToLocalCardID(sap.CardID);
                    }
                    else
                    {
                        //卡号反转
                        if (DefaultBootstrapper.AccessCardReverse)
                        {
                            cardCode =
                                 string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}", sap.CardID[14], sap.CardID[15],
                                  sap.CardID[12], sap.CardID[13], sap.CardID[10], sap.CardID[11], sap.CardID[8], sap.CardID[9]);
                        }
                        else
                        {
                            cardCode = sap.CardID;
                        }
                    }
                    qrCardCode = cardCode;
                    isServerQR = true;
                    isToDo = true;
                    replyId = sap.CommandReplyID;
                    cardType = sap.CardType;
                    break;
            }

            if (isToDo)
            {
                bool replied = false;
                foreach (AcssDoorUnit u in us)
                {
                    int verifyResult = -1;
                    if (isServerQR)
                    {
                        // The service may rewrite qrCardCode through ref and fills the order,
                        // allowed use count and direction used by RemoteOpenDoor; with several
                        // door units, each call starts from the code left by the previous one.
                        verifyResult = DefaultBootstrapper._service.ValidateQRCardId(ref qrCardCode, c.No, u.DoorNo,
                            out examineOrder, out examineAllowUseCount, out isIn, 3);
                        if (verifyResult == 1)
                        {
                            opType = SKPackageUtility.ConvertToLocalOpenMode(cardType, 0);
                        }
                        else if (verifyResult == 99)
                        {
                            opType = 39; //无权限开门
                        }
                        else
                        {
                            opType = verifyResult;
                        }
                    }

                    switch (verifyResult)
                    {
                        case 1:
                            // With a replyId, only the first door that validates gets a
                            // RemoteOpenDoor call, so the controller receives one reply per auth
                            // package; QR record packages have replyId 0 and open every door that
                            // validates.
                            if (replyId > 0 && replied)
                                break;
                            replied = true;
                            if (RemoteOpenDoor(c.MainCtrlNo, replyId, examineOrder, examineAllowUseCount, isIn))
                            {
                                // State and log entry follow only a successful remote open, and
                                // the log uses qrCardCode as possibly rewritten by the service.
                                u.State = opType;
                                DefaultBootstrapper._service.Log(u,opType,qrCardCode,0,"",null,isServerQR?"服务端认证开门":"",null);
                            }
                            break;
                        // The reply with last argument 1 is sent once, on the last door unit, and
                        // only if no door has validated; us.Last() enumerates the query again on
                        // each iteration.
                        case 100:
                            //远程开门
                            if (replyId > 0 && !replied && u == us.Last())
                            {
                                s = new SKService();
                                s.RemoteOpen(c.MainCtrlNo, replyId, 1);
                            }
                            break;
                        default:
                            //远程开门
                            if (replyId > 0 && !replied && u == us.Last())
                            {
                                s = new SKService();
                                s.RemoteOpen(c.MainCtrlNo, replyId, 1);
                            }
                            // Failures are logged with the card code as derived from the package,
                            // not the one rewritten by the service; the error log line is written
                            // only for server-validated cards.
                            DefaultBootstrapper._service.Log(u,opType,cardCode,0,"",null,isServerQR?"服务端认证失败":"",null);
                            if (isServerQR)
                                Logger.Error(string.Format("服务端认证无权限开门:{0},控制器编号={1},门号={2},卡号={3}", opType, c.No, u.DoorNo, cardCode));
                            break;
                    }
                }
                
            }
        }

        /// <summary>
        /// 处理接收到的报文
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Communicator_OnReceived(object sender, PackageReceivedEventArgs e)
        {
            // Each event gets its own thread, so packages from different events can be processed
            // at the same time against the shared _cs, _us and controller objects, while packages
            // within one event run in order.
            Thread th = new Thread(() =>
                            {
                                IConnection conn = sender as IConnection;
                                switch (e.RecievedStatus)
                                {
                                    case RecievedStatus.Success:         //收取正常
                                        if (e.Packages != null && e.Packages.Count > 0)
                                        {
                                            //记录报文
                                            foreach (Package pg in e.Packages)
                                            {
                                                // The try is per package, so a failure in one is
                                                // logged with its key and name, and the remaining
                                                // packages still run.
                                                try
                                                {
                                                    DoNormalWork(conn.RemoteAddress, pg);
                                                }
                                                catch (Exception ex)
                                                {
                                                    Logger.Error(string.Format("处理接收到的主机[{0}]的报文[{1},{2}]时出现错误：",
                                                        conn.RemoteAddress, pg.PackageKeyValue, pg.GetPackageName()), ex);
                                                }
                                            }
                                        }

                                        break;
                                    case RecievedStatus.ResponseTimeout: //应答超时
                                        // Only the first package of a timed-out event is named;
                                        // statuses other than Success and ResponseTimeout are
                                        // ignored.
                                        Logger.Error(string.Format("报文[{0},{1}]应答超时。", e.Packages[0].PackageKeyValue, e.Packages[0].GetPackageName()));
                                        break;
                                }
                            });
            th.Start();
        }
    }
}
