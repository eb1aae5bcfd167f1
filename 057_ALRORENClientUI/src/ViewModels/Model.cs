/*
 * View-model for a desktop host window that starts and stops the client's services and shows a
 * rolling log. Start runs in two phases. First it reads server configuration and loads database
 * settings, and a failure there sets App.StartStatus to 2 and returns. Then it opens a self-hosted
 * Web API on the configured localhost port, runs scheduled jobs, connects LvDeng, opens a Cat
 * communicator when Protocol is 1, starts auto refund if enabled, and sends a restart SMS when a
 * marker file exists. Stop tears these down through Dispose. Communicator events are turned into
 * lines shown in Content, with Log marshalling every update onto the dispatcher captured at
 * construction.
 */
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Norvolia;
using tordenia.os.Util;
using TordeNia.Common.Job;
using ALROREN.Center.Comm;
using Logger = ALROREN.Center.Comm.Logger;
using ALROREN.Center.Configurations;
using ALROREN.Center.WSModel;
using ALROREN.Center.WSProxy;
using tordenia.os.CATone.Order;
using ALROREN.Service.Handlers.Customs;
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Web.Http;
using System.Web.Http.SelfHost;
using System.Windows.Input;
using System.Windows.Threading;

namespace ALROREN.Client.UI.ViewModels
{
    public class Model : INotifyPropertyChanged
    {

        /// <summary>
        /// Read from configuration section "c"; the HTTP port is taken from its Branch element.
        /// </summary>
        private CenterSection _section;
        private int _port;
        /// <summary>
        /// Dispatcher of the thread that built the model. Log posts through it because communicator
        /// and startup callbacks may run on other threads.
        /// </summary>
        private Dispatcher _dispatcher;
        private HttpSelfHostServer _apiService;
        /// <summary>
        /// Created lazily on first start and kept, so a later start reuses the same connector.
        /// </summary>
        private LvDengConnecter _lvDeng;
        /// <summary>
        /// Replaced by a new instance in InitCatCommunite only when it is missing or closed.
        /// </summary>
        private ClientCommunicator _communicator;

        /// <summary>
        /// Must run on the UI thread, since Dispatcher.CurrentDispatcher binds to the calling
        /// thread.
        /// </summary>
        public Model()
        {
            _dispatcher = Dispatcher.CurrentDispatcher;
            _section = ConfigurationManager.GetSection("c") as CenterSection;
            _port = _section.Branch.Port;

            // Whenever the Norvolia app list cache updates, the new list is handed to
            // FaceUtil.GetGateInfos.
            NorvoliaUtil.AppListCacheUpdated += (sender, e) =>
            {
                ALROREN.Pub.Face.FaceUtil.GetGateInfos(e.AppList);
            };
        }

        private bool _started;
        public bool Started
        {
            get { return _started; }
            set
            {
                // Only raises events on a real change. It raises Stoped as well because that
                // property is derived from Started and has no setter of its own.
                if (value != _started)
                {
                    _started = value;
                    OnPropertyChanged("Started");
                    OnPropertyChanged("Stoped");
                }
            }
        }

        public bool Stoped
        {
            get { return !Started; }
        }

        private string _content;
        public string Content
        {
            get { return _content; }
            set
            {
                if (value != _content)
                {
                    _content = value;
                    OnPropertyChanged("Content");
                }
            }
        }

        public int Port
        {
            get { return _port; }
        }

        public ICommand StartCommand
        {
            // Builds a new RelayCommand on every read, and each one calls Start.
            get { return new RelayCommand(() => { Start(); }); }
        }

        /// <summary>
        /// Any exception while reading or parsing config.server.protocol yields 0, which leaves the
        /// Cat service off.
        /// </summary>
        protected int Protocol
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("config.server.protocol"));
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Prepends a timestamped line so the newest entries appear at the top. When the text
        /// exceeds 20480 characters it keeps the first 20480, which drops the oldest lines at the
        /// end. For example, a 20500-character result loses its last 20 characters.
        /// </summary>
        private void Log(string message)
        {
            _dispatcher.BeginInvoke(new Action(() =>
            {
                Content = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "," + message + Environment.NewLine + Content;
                if (Content.Length > 1024 * 20)
                {
                    Content = Content.Substring(0, 1024 * 20);
                }
            }));
        }

        /// <summary>
        /// Phase one must succeed before any listener or service is started, because the later
        /// steps read ServerConfig and database settings loaded here.
        /// </summary>
        private void Start()
        {
            try
            {
                ServerConfig.Read();
                Logger.GetRoot().Info("读取了系统配置。");

                var factory = new ALROREN.Pub.PubFactory();
                factory.LoadSetFromDb();
                Logger.GetRoot().Info("加载数据库的基本设置完成。");

                // Status 1 marks configuration loaded; the catch below sets 2 instead.
                App.StartStatus = 1;
            }
            catch (Exception ex)
            {
                Started = true;

                Log("启动失败，10秒后重启");
                Log(ex.Message);
                Log(ex.StackTrace);
                Logger.GetRoot().Error("启动失败，10秒后重启：", ex);

                App.StartStatus = 2;
                return;
            }

            try
            {
                // Blocks until the HTTP host is listening. If it fails, the jobs and the remaining
                // services are not started, and the catch sets Started back to false.
                StartWebApi();

                JobManager.Instance.Run();

                Started = true;
                Log("Http服务启动完成");
                Logger.GetRoot().Info("Http服务启动完成");

                //连接绿灯停车服务器
                StartLvdengService();

                if (Protocol == 1)
                {
                    StartCatService();
                }

                // Auto refund starts only when the database setting enables it; Dispose checks the
                // same flag before stopping it.
                if (ReadDbSet.AutoRefund) AutoRefundManager.GetManager().Start();

                // rebot.txt acts as a marker for a restart. It is deleted before the SMS is sent,
                // so the notice goes out once per marker even if sending fails. Any error is
                // logged and does not fail the start.
                if (File.Exists("rebot.txt"))
                {
                    var mobiles = Config.Get("AutoRebootNoticeMobile");
                    try
                    {
                        File.Delete("rebot.txt");

                        if (!string.IsNullOrEmpty(mobiles))
                        {
                            Logger.GetRoot().Info(string.Format("正在发送基础数据服务重启成功的短信...{0}。", mobiles));
                            var section = ConfigurationManager.GetSection("c") as CenterSection;
                            var proxy = WSProxyFactory.GetCAToneParkWebService();
                            var res = proxy.SendSms(Convert.ToInt32(Config.Get("CatAreaID")), section.Branch.Name, mobiles, 10);
                            // ErrCode 0 from the web service means the SMS was accepted; any other
                            // value is logged together with ErrMsg.
                            if (res.ErrCode == 0)
                            {
                                Logger.GetRoot().Info(string.Format("发送基础数据服务重启成功的短信成功: {0}。", mobiles));
                            }
                            else
                            {
                                Logger.GetRoot().Error(string.Format("发送基础数据服务重启成功的短信失败: {0}\r\n{1}", mobiles, res.ErrMsg));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("发送基础数据服务重启成功的短信时出现错误: {0}", mobiles), ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log("启动失败");
                Log(ex.Message);
                Log(ex.StackTrace);
                Logger.GetRoot().Error("启动失败：", ex);

                Started = false;
            }
        }

        /// <summary>
        /// Opening is skipped while an existing communicator is in any state other than Closed, so
        /// repeated starts do not open a second connection.
        /// </summary>
        private void StartCatService()
        {
            if (_communicator == null || _communicator.Status == CommunicatorStatus.Closed)
            {
                try
                {
                    InitCatCommunite();
                    // Errors here are logged only, so the HTTP host and other services keep
                    // running without the Cat connection.
                    _communicator.Open(false);
                }
                catch (Exception ex)
                {
                    Log("车安通云客户端启动出错");
                    Log(ex.Message);
                    Log(ex.StackTrace);
                    Logger.GetRoot().Error("车安通云客户端启动出错：", ex);
                }
            }
        }

        /// <summary>
        /// Copies connection options from ServerConfig onto a fresh ClientCommunicatorCat and wires
        /// each lifecycle event to a handler that logs it.
        /// </summary>
        private void InitCatCommunite()
        {
            _communicator = new ClientCommunicatorCat(ServerConfig.ServerIP, ServerConfig.ServerPort);
            _communicator.HasPackage = ServerConfig.HasPackage;
            _communicator.NeedLogin = ServerConfig.NeedLogin;
            _communicator.NeedHealthCheck = ServerConfig.NeedHealthCheck;
            _communicator.MaxUpload = ServerConfig.MaxUpload;
            // The package timeout is scaled by 1000, so a configured 30 becomes 30000.
            _communicator.Timeout = ServerConfig.PackageConfig.PackageTimeout * 1000;
            _communicator.Connecting += new EventHandler<CommunicatorConnectingEventArgs>(Communicator_OnConnecting);
            _communicator.HealthCheck += new EventHandler<tordenia.os.Communicator.HealthCheck.HealthCheckEventArgs>(Communicator_OnHealthCheck);
            _communicator.Sended += new EventHandler<PackageSendedEventArgs>(Communicator_OnSended);
            _communicator.Received += new EventHandler<PackageReceivedEventArgs>(Communicator_OnReceived);
            _communicator.Responsing += new EventHandler<PackageResponsingEventArgs>(Communicator_OnResponsing);
            _communicator.Responsed += new EventHandler<PackageResponsedEventArgs>(Communicator_OnResponsed);
        }

        private void StartWebApi()
        {
            // Listens only on localhost, on the port read from section "c".
            var config = new HttpSelfHostConfiguration("http://localhost:" + this._port);

            // These fixed api.aspx paths are mapped before the generic api.aspx/{url} route.
            // Otherwise a request such as api.aspx/calc would match that route and go to the
            // Service controller.
            config.Routes.MapHttpRoute("GetStates", "api.aspx/getstates/{id}", new { id = RouteParameter.Optional, controller = "State" });
            config.Routes.MapHttpRoute("Calc", "api.aspx/calc/{id}", new { id = RouteParameter.Optional, controller = "Calc" });
            config.Routes.MapHttpRoute("Commit", "api.aspx/commit/{id}", new { id = RouteParameter.Optional, controller = "Commit" });
            config.Routes.MapHttpRoute("AlipayWapPayNotify", "alipay.wappay.aspx/{url}", new { controller = "AlipayWapPayNotify" });
            config.Routes.MapHttpRoute("Service", "api.aspx/{url}", new { controller = "Service" });

            config.Routes.MapHttpRoute("WelvavelService", "api/{url}", new { controller = "WelvavelService" });

            config.Routes.MapHttpRoute("NorretecService", "Norretec/{url}", new { controller = "NorretecService" });

            config.Routes.MapHttpRoute("ZaltavoService", "logan/{url}", new { controller = "ZaltavoService" });

            config.Routes.MapHttpRoute("LormeToService", "AppPort/{url}", new { controller = "LormeToService" });

            config.Routes.MapHttpRoute("MaokuService", "maoku/{url}", new { controller = "MaokuService" });

            config.Routes.MapHttpRoute("HanWangService", "hanwang/{url}", new { controller = "HanWangService" });

            // The more specific fenvelor paths come before fenvelor/api/park/{id}; otherwise that route
            // would capture "vehicle" and "rules" as its id.
            config.Routes.MapHttpRoute("FenvelorInOutData", "fenvelor/api/park/vehicle/{id}", new { id = RouteParameter.Optional, controller = "FenvelorInOutData" });
            config.Routes.MapHttpRoute("FenvelorParkBookingAdd", "fenvelor/api/park/rules/new/{id}", new { id = RouteParameter.Optional, controller = "FenvelorParkBookingAdd" });
            config.Routes.MapHttpRoute("FenvelorParkDataSync", "fenvelor/api/park/{id}", new { id = RouteParameter.Optional, controller = "FenvelorParkDataSync" });

            config.Routes.MapHttpRoute("BaiduService", "baidu/{url}", new { id = RouteParameter.Optional, controller = "BaiduService" });

            config.Routes.MapHttpRoute("JalvoraService", "jalvora/pr/{addr}", new { controller = "JalvoraService" });

            // {addr} matches the addr parameter of YgServiceController.Post, which rebuilds
            // "yg/api/" plus this segment as its lookup key.
            config.Routes.MapHttpRoute("YgService", "yg/api/{addr}", new { controller = "YgService" });

            // Lifts the body size limit so large posted payloads are not rejected.
            config.MaxReceivedMessageSize = int.MaxValue;
            this._apiService = new HttpSelfHostServer(config);
            // Waiting makes startup failures surface here as an exception, which Start catches in
            // its second phase.
            this._apiService.OpenAsync().Wait();
        }

        /// <summary>
        /// Errors are logged and swallowed, so a failed LvDeng connection does not stop the steps
        /// that follow it in Start.
        /// </summary>
        private void StartLvdengService()
        {
            try
            {
                if (_lvDeng == null)
                {
                    _lvDeng = new LvDengConnecter();
                }
                _lvDeng.Start();
            }
            catch (Exception ex)
            {
                Log("启动绿灯停车出错");
                Log(ex.Message);
                Log(ex.StackTrace);
                Logger.GetRoot().Error("启动绿灯停车出错：", ex);
            }
        }

        public ICommand StopCommand
        {
            get { return new RelayCommand(Stop); }
        }

        /// <summary>
        /// Started is cleared before teardown so bound controls update even if Dispose throws.
        /// </summary>
        private void Stop()
        {
            Started = false;
            Dispose();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Closes the HTTP host first so no new requests arrive, then stops the jobs, LvDeng, the
        /// communicator if it is still open, and auto refund if it is enabled.
        /// </summary>
        private void Dispose()
        {
            if (_apiService != null) _apiService.CloseAsync().Wait();

            JobManager.Instance.Dispose();

            if (_lvDeng != null)
            {
                _lvDeng.Stop();
            }

            if (_communicator != null && _communicator.Status != CommunicatorStatus.Closed)
            {
                _communicator.Close();
                Logger.GetRoot().Info("关闭了车安通云客户端");
            }

            if (ReadDbSet.AutoRefund) AutoRefundManager.GetManager().Stop();
        }

        /// <summary>
        /// Each connection or login state becomes one log line naming ServerConfig.ServerIP. For
        /// LoginSuccess and Closed, HasPackage chooses between a host message and a session
        /// message.
        /// </summary>
        private void Communicator_OnConnecting(object sender, CommunicatorConnectingEventArgs e)
        {
            switch (e.Type)
            {
                case CommunicatorConnectingType.Connecting:
                    Log(string.Format("正在连接主机[{0}]......", ServerConfig.ServerIP));
                    break;
                case CommunicatorConnectingType.ConnectSuccess:
                    Log(string.Format("已经成功连接到主机[{0}]。", ServerConfig.ServerIP));
                    break;
                case CommunicatorConnectingType.ConnectFailed:
                    // InnerException may be null, in which case an empty reason is logged.
                    Log(string.Format("无法连接到主机[{0}]：{1}", ServerConfig.ServerIP, e.InnerException == null ? "" : e.InnerException.Message));
                    break;
                case CommunicatorConnectingType.ConnectRetry:
                    Log(string.Format("正在重新连接主机[{0}]......", ServerConfig.ServerIP));
                    break;
                case CommunicatorConnectingType.Login:
                    Log(string.Format("正在登录主机[{0}]......", ServerConfig.ServerIP));
                    break;
                case CommunicatorConnectingType.LoginSuccess:
                    Log(_communicator.HasPackage == true ? string.Format("已经成功登录到主机[{0}]。", ServerConfig.ServerIP) : "会话开始了。");
                    break;
                case CommunicatorConnectingType.LoginFailed:
                    Log(string.Format("无法登录到主机[{0}]：{1}", ServerConfig.ServerIP, e.InnerException == null ? "" : e.InnerException.Message));
                    break;
                case CommunicatorConnectingType.LoginRetry:
                    Log(string.Format("正在重新登录主机[{0}]......", ServerConfig.ServerIP));
                    break;
                case CommunicatorConnectingType.Closed:
                    Log(_communicator.HasPackage == true ? string.Format("与主机[{0}]的连接已停止。", ServerConfig.ServerIP) : "会话结束了。");
                    break;
            }
        }

        /// <summary>
        /// Each heartbeat state becomes one log line. A response counts as healthy only when its
        /// status equals the configured SuccessFlag; otherwise PackageUtil turns the status code
        /// into text.
        /// </summary>
        private void Communicator_OnHealthCheck(object sender, tordenia.os.Communicator.HealthCheck.HealthCheckEventArgs e)
        {
            switch (e.Status)
            {
                case tordenia.os.Communicator.HealthCheck.HealthCheckStatus.Starting:
                    Log("启动了心跳检查。");
                    break;
                case tordenia.os.Communicator.HealthCheck.HealthCheckStatus.WaitingResponse:
                    Log(string.Format("正在等待心跳检查应答......[{0}]", e.TryNumber));
                    break;
                case tordenia.os.Communicator.HealthCheck.HealthCheckStatus.Responsed:
                    if (e.Response.Status == ServerConfig.PackageConfig.SuccessFlag)
                    {
                        Log(string.Format("收到心跳检查的应答，与主机[{0}]的连接正常。", ServerConfig.ServerIP));
                    }
                    else
                    {
                        Log(string.Format("收到心跳检查的应答，主机[{0}]返回错误：{1}", ServerConfig.ServerIP, tordenia.os.Communicator.Packages.PackageUtil.GetPackageStatus(e.Response.Status)));
                    }
                    break;
                case tordenia.os.Communicator.HealthCheck.HealthCheckStatus.Retry:
                    Log(string.Format("心跳检查无应答，系统正在进行第{0}次检查。", e.TryNumber));
                    break;
                case tordenia.os.Communicator.HealthCheck.HealthCheckStatus.Closed:
                    Log("心跳检查停止了。");
                    break;
                case tordenia.os.Communicator.HealthCheck.HealthCheckStatus.Timeout:
                    Log("心跳检查超时了。");
                    break;
                case tordenia.os.Communicator.HealthCheck.HealthCheckStatus.Fatal:
                    Log(string.Format("心跳检查失败，停止与主机[{0}]的连接。", ServerConfig.ServerIP));
                    break;
            }
        }

        /// <summary>
        /// Logs one line per package in the batch, all with the batch's shared send status and
        /// retry number.
        /// </summary>
        private void Communicator_OnSended(object sender, PackageSendedEventArgs e)
        {
            foreach (var item in e.Packages)
            {
                switch (e.SendStatus)
                {
                    case SendStatus.Success:
                        Log(string.Format("报文[{0},{1}]发送完成。", item.PackageKeyValue, item.GetPackageName()));
                        break;
                    case SendStatus.Retry:
                        Log(string.Format("第{0}次重发报文[{1},{2}]。", e.RetryNumber, item.PackageKeyValue, item.GetPackageName()));
                        break;
                    case SendStatus.Failed:
                        Log(string.Format("报文[{0},{1}]发送失败。", item.PackageKeyValue, item.GetPackageName()));
                        break;
                    case SendStatus.Timeout:
                        Log(string.Format("报文[{0},{1}]应答超时。", item.PackageKeyValue, item.GetPackageName()));
                        break;
                }
            }
        }

        /// <summary>
        /// Connection-related receive states are rerouted to Communicator_OnConnecting through
        /// synthetic event args, so they produce the same messages as the connecting events.
        /// </summary>
        private void Communicator_OnReceived(object sender, PackageReceivedEventArgs e)
        {
            switch (e.RecievedStatus)
            {
                case RecievedStatus.Success:
                    if (e.Packages != null && e.Packages.Count > 0)
                    {
                        Log(string.Format("接收到主机[{0}]的报文[{1},{2}]。", ServerConfig.ServerIP, e.Packages[0].PackageKeyValue, e.Packages[0].GetPackageName()));
                    }
                    break;
                case RecievedStatus.Failed:
                    // With no package to show, only a generic receive error is logged; otherwise
                    // the first package's name and text are logged.
                    if (e.Packages == null || e.Packages.Count == 0)
                    {
                        Log(string.Format("在接收主机[{0}]的报文时出现异常。", ServerConfig.ServerIP));
                    }
                    else
                    {
                        Log(string.Format("接收到主机[{0}]的异常报文[{1}]: {2}。", ServerConfig.ServerIP, e.Packages[0].GetPackageName(), e.Packages[0]));
                    }
                    break;
                case RecievedStatus.ConnectFailed:
                    Communicator_OnConnecting(sender, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectFailed));
                    break;
                case RecievedStatus.ConnectSuccess:
                    Communicator_OnConnecting(sender, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectSuccess));
                    break;
                case RecievedStatus.ConnectClosed:
                    Communicator_OnConnecting(sender, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.Closed));
                    break;
                case RecievedStatus.ResponseTimeout:
                    Log(string.Format("报文[{0},{1}]应答超时。", e.Packages[0].PackageKeyValue, e.Packages[0].GetPackageName()));
                    break;
                case RecievedStatus.ClosedConnectAndWaitingReconnect:
                    Log(string.Format("关闭与主机[{0}]的连接，等待重连......", ServerConfig.ServerIP));
                    break;
            }
        }

        private void Communicator_OnResponsing(object sender, PackageResponsingEventArgs e)
        {
            Log(string.Format("正在对报文[{0},{1}]进行应答......", e.RequestPackage.PackageKeyValue, e.RequestPackage.GetPackageName()));
        }

        /// <summary>
        /// ResponseOK decides between the completion message and the error message for the request
        /// package.
        /// </summary>
        private void Communicator_OnResponsed(object sender, PackageResponsedEventArgs e)
        {
            if (e.ResponseOK)
            {
                Log(string.Format("对报文[{0},{1}]进行应答完成。", e.RequestPackage.PackageKeyValue, e.RequestPackage.GetPackageName()));
            }
            else
            {
                Log(string.Format("对报文[{0},{1}]进行应答时发生错误。", e.RequestPackage.PackageKeyValue, e.RequestPackage.GetPackageName()));
            }
        }
    }
}
