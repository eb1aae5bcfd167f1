/*
 * Starts and stops the console's services as one unit. The constructor loads the web service
 * assemblies, prepares the service list and routes CaCenterUtil's server requests to the TCP
 * server service. StartService, guarded by IsSarted, starts the SMS and report workers, registers
 * app users, starts the listed services and, when TCP is enabled, opens the TCP server and its
 * dependent managers; StopService undoes this. The TCP start result is logged, sent by SMS on
 * failure and reported to a main system on a background thread. That report retries every minute
 * until it succeeds or StopService sets _existing.
 */
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.CATone;
using tordenia.os.CATone.Invoice;
using tordenia.os.CATone.Order;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using tordenia.os.CATone.Push;
using tordenia.os.CATone.YunZong;
using Newtonsoft.Json.Linq;

namespace tordenia.WSConsole
{
    public class WSConsoler
    {
        #region Property
        /// <summary>
        /// 应用程序类型
        /// </summary>
        public AppType AppType { get; private set; }

        /// <summary>
        /// 应用程序是否已经启动
        /// </summary>
        public bool IsSarted { get; private set; }
        #endregion

        #region Variable
        ServiceListView _serviceListView = null;
        /// <summary>
        /// Set by StopService and cleared by StartService. The state upload retry checks it every
        /// 200 ms and gives up once it is set.
        /// </summary>
        bool _existing = false;
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="appType">应用程序类型</param>
        public WSConsoler(AppType appType, ServiceListView serviceListView)
        {
            AppType = appType;
            _serviceListView = serviceListView;
            // Each assembly load catches its own failure, so one failure does not stop the others
            // or the constructor.
            CheckAssembly();
            Logger.GetRoot().Info("检查了系统动态库。");
            _serviceListView.Init();
            Logger.GetRoot().Info("初始化了服务表格。");
            RegisterServerCommunicatorProxy();
        }
        #endregion

        #region Method
        public void StartService()
        {
            // A second call while running does nothing, so no manager is started twice.
            if (IsSarted)
                return;

            // Cleared so that a state upload retry started in this run is not cut short by the
            // flag left from the last StopService.
            _existing = false;
            SmsManager.GetSmsManager().Start();
            if (String.Equals(Config.Get("report.push.isopen"), "1"))
                ReportHost.Create().Run();
            if (String.Equals(Config.Get("yunzong.month.combine"), "1"))
                MonthCombine.Create().Run();

            //启动中央系统下发注册服务
            if (!ServiceUtil.IgnoreAuthentication && (ServiceUtil.GetServiceMode() == ServiceMode.LAN || ServiceUtil.GetServiceMode() == ServiceMode.Single))
            {
                WSProxyFactory.GetAllAreaParams();
                tordenia.os.CATone.Area.AreaService areaService = ObjectFactory.GetService<tordenia.os.CATone.Area.AreaService>();
                //始终注册
                List<AppUserInfo> list = areaService.GetAppUserList();
                if (list != null)
                {
                    // The dictionary is replaced on each start, which drops entries from an
                    // earlier run. A duplicate AppKey makes Add throw; the rest of StartService is
                    // then skipped and IsSarted stays false.
                    AppUserUtil.ServerAppUser = new Dictionary<string, AppUserInfo>();

                    foreach (AppUserInfo info in list)
                    {
                        AppUserUtil.ServerAppUser.Add(info.AppKey, info);
                    }
                }
            }

            // A list that already has items is left from an earlier run and is restarted; an empty
            // list is filled from ServiceUtil.
            if (_serviceListView.Items != null && _serviceListView.Items.Count > 0)
            {
                _serviceListView.StartServices();
            }
            else
            {
                List<ServiceListViewItem> serviceItems = ServiceUtil.GetServiceItems();
                _serviceListView.AddServices(serviceItems);
            }

            //启动TCP服务
            if ("true".Equals(Config.Get("server.tcp.enabled")))
            {
                StartTcpService();

                //启动长安通服务
                ParkPayNoticeManager.GetManager().Start();
                AutoRefundManager.GetManager().Start();
                AbnomalEInvoiceManager.GetManage().Start();
                tordenia.os.CATone.IntercomRecord.IntercomRequestValidator.GetManager().Start();
                //基于WebService的WebSocket服务端
                tordenia.os.CATone.Server.CatWebSocketUtil.StartService();
                tordenia.os.CATone.SysInfoSet.SysInfoSetService sysInfoSetService = ObjectFactory.GetService<tordenia.os.CATone.SysInfoSet.SysInfoSetService>();
                // The system type is read from the result's ErrMsg text; "1" turns on automatic
                // restart of sub systems.
                if ("1".Equals(sysInfoSetService.GetMonSystemType().ErrMsg))
                {
                    tordenia.os.CATone.SubSystemInfo.AutoRestartSubSystemManager.GetManager().Start();
                }

                if (ThirdAppUtil.ThirdTokenEnabled)
                {
                    //第三方令牌
                    os.Custom.ThirdTokenManager.Start();
                }

                //启动清理日志
                tordenia.os.CATone.Log.LogUtil.StartClearLog();

                tordenia.os.CATone.Invoice.AutoOpenInvoiceManager.GetManager().Start();
            }

            IsSarted = true;
        }

        //启动TCP服务的方法
        private void StartTcpService()
        {
            Logger.GetRoot().Info(string.Format("正在启动车安通TCP服务[端口＝{0}]......", ServerConfig.ServerPort));
            //启动TCP服务
            ServerCommunicator.Instance = new tordenia.os.CATone.Server.CatServerCommunicator(ServerConfig.ServerPort);
            ServerCommunicator.Instance.MaxUpload = ServerConfig.MaxUpload;
            // PackageTimeout is in seconds and Timeout is in milliseconds, so a setting of 30
            // gives 30000.
            ServerCommunicator.Instance.Timeout = ServerConfig.PackageConfig.PackageTimeout * 1000;

            //保存TCP服务运行结果
            //result为true表示启动成功，为false表示启动失败
            bool result = ServerCommunicator.Instance.Open();
            if (!result)
            {
                Logger.GetRoot().Error(string.Format("车安通TCP服务无法启动，请及早处理。[端口＝{0}]", ServerConfig.ServerPort));
            }

            // Saving the result may wait through one-minute retries, so it runs on its own thread
            // to keep StartService from blocking.
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                SaveTcpRunResult(result ? 1 : 0);
            });
            thread.Start();
        }

        private void SaveTcpRunResult(int result)
        {
            //保存日志
            tordenia.os.CATone.Log.OperLogModel logModel = new tordenia.os.CATone.Log.OperLogModel();
            logModel.LogID1 = "10000000"; //TCP服务，固定传这个
            logModel.LogID2 = 1;
            logModel.OperID = 10000; //TCP服务，固定传这个
            logModel.Description = "TCP服务";
            logModel.OperResult = result;

            //短信通知
            if (result == 0 && !string.IsNullOrEmpty(Config.Get("system.mobile")))
            {
                SmsManager.GetSmsManager().SendSms(Config.Get("system.mobile"), string.Format("车安通TCP服务无法启动，请及早处理。[{0}]", DateUtil.Format(DateTime.Now)));
            }

            // A failed log write is only logged, so the state upload below still runs.
            try
            {
                tordenia.os.CATone.Log.LogService logService = ObjectFactory.GetService<tordenia.os.CATone.Log.LogService>();
                logService.AddOperLog(logModel);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("保存车安通TCP服务的系统操作日志时出现错误。", ex);
            }

            //向主系统上报子系统TCP服务的运行状态
            //1－成功 2－失败 --- result [0-失败 1－成功 2－关闭]
            //如果上报状态失败，不断每分钟进行重试
            //如果子系统TCP关闭了，不再向主系统上报。
            UploadSubSystemTcpState(result == 1 ? 1 : (result == 0 ? 2 : 3));
        }

        private void UploadSubSystemTcpState(int result)
        {
            bool succeed = true;

            try
            {
                tordenia.os.CATone.SysInfoSet.SysInfoSetService sysInfoSetService = ObjectFactory.GetService<tordenia.os.CATone.SysInfoSet.SysInfoSetService>();

                // The upload happens only when the system type reads "2" and TCP monitoring is
                // wanted. Otherwise succeed stays true and no retry follows.
                if("2".Equals(sysInfoSetService.GetMonSystemType().ErrMsg) && "1".Equals(sysInfoSetService.NeedMonTcpService().ErrMsg))
                {
                    tordenia.os.CATone.SubSystemState.SubSystemStateService service = ObjectFactory.GetService<tordenia.os.CATone.SubSystemState.SubSystemStateService>();
                    ResResult res = service.UploadSubSystemState("10000000", result);
                    if (res.ErrCode != 0)
                    {
                        succeed = false;
                    }
                }
            }
            catch (Exception ex)
            {
                succeed = false;
                Logger.GetRoot().Error("向主系统上报子系统TCP服务的运行状态时出现错误。", ex);
            }

            // Only results 1 and 2 are retried; 3 is tried once. The wait is 300 steps of 200 ms,
            // one minute, and ends early once _existing is set. Each retry calls this method
            // again.
            if ((result == 1 || result == 2) && !succeed)
            {
                Logger.GetRoot().Warn(String.Format("1分钟后将再次向主系统上报子系统TCP服务的运行状态：{0}", (result == 1 ? "启动成功" : "启动失败")));

                int listenT = 60000;

                while (!_existing && listenT > 0)
                {
                    Thread.Sleep(200);
                    listenT -= 200;
                }

                if (_existing)
                {
                    return;
                }

                UploadSubSystemTcpState(result);
            }
        }

        private static void RegisterServerCommunicatorProxy()
        {
            // the CATone server and key the communicators and controllers hand to CaCenterUtil (read under these names where they're passed directly)
            os.Util.CaCenter.CaCenterUtil.ServerAddress = Config.Get("garrelix.CATone.Address");
            os.Util.CaCenter.CaCenterUtil.PrivateKey = Config.Get("center.pk");
            tordenia.os.CATone.Server.ServerService serverService = ObjectFactory.GetService<tordenia.os.CATone.Server.ServerService>();
            // Every server request from CaCenterUtil goes through SendTcpRequest, and the text
            // reply is parsed as a JSON object. A reply that is not a JSON object makes
            // JObject.Parse throw to the caller.
            os.Util.CaCenter.CaCenterUtil.ServerCommunicatorReqeust += delegate(int parkId, string requestUrl, string reqData, int timeout)
            {
                string res = serverService.SendTcpRequest(parkId, requestUrl, reqData, timeout);
                return JObject.Parse(res);
            };
        }


        public void StopService()
        {
            if (!IsSarted)
                return;

            IsSarted = false;
            // Set before the TCP state is saved, so a retry still waiting from StartService gives
            // up within about 200 ms.
            _existing = true;

            SmsManager.GetSmsManager().Close();
            ReportHost.Create().Stop();
            _serviceListView.StopServices();
            if (ServerCommunicator.Instance != null)
            {
                ServerCommunicator.Instance.Close();
                Logger.GetRoot().Info("车安通TCP服务停止了。");
                // Runs on the calling thread. State 3 is sent once with no retry wait, so stopping
                // is not held up by the main system.
                SaveTcpRunResult(2); //前端控制的TCP服务启停，这里传2表示【关闭】    2－关闭
            }
            //2017-05-27,关闭长安通服务
            ParkPayNoticeManager.GetManager().Stop();
            AutoRefundManager.GetManager().Stop();
            AbnomalEInvoiceManager.GetManage().Stop();
            //基于WebService的WebSocket服务端
            tordenia.os.CATone.Server.CatWebSocketUtil.CloseService();
            tordenia.os.CATone.IntercomRecord.IntercomRequestValidator.GetManager().Stop();
            tordenia.os.CATone.Invoice.AutoOpenInvoiceManager.GetManager().Stop();

            if (ThirdAppUtil.ThirdTokenEnabled)
            {
                //2017-06-09,关闭第三方令牌
                os.Custom.ThirdTokenManager.Stop();
            }

            //停止清理日志
            tordenia.os.CATone.Log.LogUtil.StopClearLog();

            //关闭特来电临时令牌
            tordenia.os.CATone.Charging.Telaidian.TelaidianAccessTokenManager.Stop();

            //2018-08-28＋关闭子系统自启动
            tordenia.os.CATone.SubSystemInfo.AutoRestartSubSystemManager.Stop();

            tordenia.os.CATone.Third.Privoro.PrivoroSessionManager.Stop();
        }

        private void CheckAssembly()
        {
            try
            {
                AssemblyUtil.LoadPubWebService();
            }
            catch (Exception ex)
            {
                // A message box appears only in the WinForm app type; in other modes the failure
                // is dropped without a log entry.
                if (AppType == AppType.WinForm)
                    MessageBox.Show(ex.Message, Config.Get("lb.system.name"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                AssemblyUtil.LoadParkWebService();
            }
            catch (Exception ex)
            {
                if (AppType == AppType.WinForm)
                    MessageBox.Show(ex.Message, Config.Get("lb.system.name"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                AssemblyUtil.LoadAcssWebService();
            }
            catch (Exception ex)
            {
                if (AppType == AppType.WinForm)
                    MessageBox.Show(ex.Message, Config.Get("lb.system.name"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                AssemblyUtil.LoadGateWebService();
            }
            catch (Exception ex)
            {
                if (AppType == AppType.WinForm)
                    MessageBox.Show(ex.Message, Config.Get("lb.system.name"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
