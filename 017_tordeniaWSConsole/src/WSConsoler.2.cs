using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Packages;
using tordenia.WSConsole;
using System.IO;
using System.Windows.Forms;
using tordenia.os.Util;
using Apache.NMS;
using Apache.NMS.ActiveMQ;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util.CaCenter;
using tordenia.os.CATone;
using tordenia.os.CATone.Area;
using tordenia.os.CATone.Server;
using tordenia.os.CATone.Order;
using tordenia.os.CATone.Invoice;
using tordenia.os.CATone.Log;
using tordenia.os.Custom;
using tordenia.os.CATone.IntercomRecord;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Console-side host that loads the web-service libraries, fills the service list and starts or
    /// stops every background job together. Start and stop are guarded by IsSarted so repeated
    /// calls do nothing.
    /// </summary>
    public class WSConsoler
    {
        public AppType AppType { get; private set; }
        public bool IsSarted { get; private set; }

        private tordenia.os.Util.ServiceListView _serviceListView = null;

        /// <summary>
        /// The constructor only prepares things and starts nothing. The libraries are loaded before
        /// the service list is initialised, and the TCP request handler is registered here rather
        /// than in StartService, so it is hooked up only once per instance.
        /// </summary>
        public WSConsoler(AppType appType, tordenia.os.Util.ServiceListView serviceListView)
        {
            this.AppType = appType;
            _serviceListView = serviceListView;

            //检查数据访问动态库
            this.CheckAssembly();
            Logger.GetRoot().Info("检查了系统动态库。");

            //初始化服务列表
            _serviceListView.Init();
            Logger.GetRoot().Info("初始化了服务表格。");

            //注册Server通讯代理事件
            RegisterServerCommunicatorProxy();
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        public void StartService()
        {
            // A second start would open the TCP port again and add the same app keys twice, so it
            // returns early.
            if (this.IsSarted) return;

            SmsManager.GetSmsManager().Start();

            if (string.Equals(Config.Get("report.push.isopen"), "1"))
                tordenia.os.CATone.Push.ReportHost.Create().Run();

            if(Config.Get("yunzong.month.combine")=="1")
            {
                tordenia.os.CATone.YunZong.MonthCombine.Create().Run();
            }

            //从服务端更新本地参数
            if (!ServiceUtil.IgnoreAuthentication && ServiceUtil.GetServiceMode() == ServiceMode.Single)
            {
                WSProxyFactory.GetAllAreaParams();
                //更新AppKey和AppSecret缓存
                AreaService areaService = ObjectFactory.GetService<AreaService>();
                List<AppUserInfo> apps = areaService.GetAppUserList();
                // A null list leaves the old cache in place. A non-null list replaces it
                // completely, even when it is empty.
                if (apps != null)
                {
                    AppUserUtil.ServerAppUser = new Dictionary<string, AppUserInfo>();
                    foreach (var item in apps)
                    {
                        // Add throws on a duplicate AppKey, which aborts StartService before
                        // IsSarted is set.
                        AppUserUtil.ServerAppUser.Add(item.AppKey, item);
                    }
                }
            }

            // On the first start the view is empty, so the services are read and added to it. On
            // later starts the rows already in the view are restarted instead.
            if (this._serviceListView.Items != null && this._serviceListView.Items.Count > 0)
            {
                this._serviceListView.StartServices();
            }
            else
            {
                //获取需启动的各服务
                var serviceItems = ServiceUtil.GetServiceItems();
                this._serviceListView.AddServices(serviceItems);
            }

            // The TCP server and every background job depend on this one switch. When it is off,
            // none of them are started.
            if ("true".Equals(Config.Get("server.tcp.enabled")))
            {
                StartTcpService();
                //微路通违章处理
                ParkPayNoticeManager.GetManager().Start();
                //自动退款
                AutoRefundManager.GetManager().Start();
                //异常发票计数器
                AbnomalEInvoiceManager.GetManage().Start();
                //对讲请求验证
                IntercomRequestValidator.GetManager().Start();
                //基于WebService的WebSocket服务端
                CatWebSocketUtil.StartService();
                // The third-party token job is started only when enabled. StopService checks the
                // same flag, so the two stay matched.
                if (ThirdAppUtil.ThirdTokenEnabled)
                {
                    //WebPos前处理
                    ThirdTokenManager.Start();
                }
                // 清理操作、错误日志
                LogUtil.StartClearLog();
            }
          
            // The flag is set only after every step has succeeded. An exception in any earlier
            // step leaves it false, so a retry runs all the steps again.
            this.IsSarted = true;
        }


        /// <summary>
        /// 启动TCP服务
        /// </summary>
        private void StartTcpService()
        {
            // Startup writes an operation-log entry whether the port opens or not. OperResult is 1
            // when it opens and 0 when it fails.
            var operLogModel = new OperLogModel();
            operLogModel.LogID1 = "10000000";
            operLogModel.LogID2 = 1;
            operLogModel.OperID = 10000;
            operLogModel.Description = "启动TCP服务";
            Logger.GetRoot().Info(string.Format("正在启动车安通TCP服务[端口＝{0}]......", ServerConfig.ServerPort));
            //创建并设置通讯服务端

            tordenia.os.Communicator.Communicate.ServerCommunicator.Instance = new CatServerCommunicator(ServerConfig.ServerPort);
            tordenia.os.Communicator.Communicate.ServerCommunicator.Instance.MaxUpload = ServerConfig.MaxUpload;
            // PackageTimeout is configured in seconds and multiplied into milliseconds, so 30
            // becomes 30000.
            tordenia.os.Communicator.Communicate.ServerCommunicator.Instance.Timeout = ServerConfig.PackageConfig.PackageTimeout * 1000;
            bool isOpen = tordenia.os.Communicator.Communicate.ServerCommunicator.Instance.Open();
            if (!isOpen)
            {
                // A failed open does not throw. It is logged and reported by SMS when
                // system.mobile is set, and startup carries on.
                Logger.GetRoot().Error(string.Format("车安通TCP服务无法启动，请及早处理。[端口＝{0}]", ServerConfig.ServerPort));
                operLogModel.OperResult = 0;
                if (!string.IsNullOrEmpty(Config.Get("system.mobile")))
                {
                    SmsManager.GetSmsManager().SendSms(Config.Get("system.mobile"), string.Format("车安通TCP服务无法启动，请及早处理。[{0}]", DateUtil.Format(DateTime.Now)));
                }
            }
            else
            {
                operLogModel.OperResult = 1;
            }

            //保存日志
            try
            {
                // A failure while saving the log is swallowed so that it cannot stop startup.
                LogService logSer = ObjectFactory.GetService<LogService>();
                logSer.AddOperLog(operLogModel);
            }
            catch (Exception ex)
            {
            }

        }


        /// <summary>
        /// //注册Server通讯代理事件
        /// </summary>
        private static void RegisterServerCommunicatorProxy()
        {
            var serverService = ObjectFactory.GetService<ServerService>();

            // Every CA-center request is forwarded as a TCP request to the park. If the reply is
            // not valid JSON, JObject.Parse throws to the caller.
            CaCenterUtil.ServerCommunicatorReqeust += (parkId, requestUrl, reqData, timeout) =>
            {
                return JObject.Parse(serverService.SendTcpRequest(parkId, requestUrl, reqData, timeout));
            };
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public void StopService()
        {
            // The flag is cleared first, so a repeated call returns at once even if a later stop
            // step throws.
            if (!this.IsSarted) return;
            this.IsSarted = false;

            SmsManager.GetSmsManager().Close();

            //关闭预约缴费推送报文定时器
            tordenia.os.CATone.Push.ReportHost.Create().Stop();

            //关闭各服务
            this._serviceListView.StopServices();

            //关闭TCP服务
            if (tordenia.os.Communicator.Communicate.ServerCommunicator.Instance != null)
            {
                // The communicator instance is closed but kept, so the next StartService creates a
                // new one.
                tordenia.os.Communicator.Communicate.ServerCommunicator.Instance.Close();
                Logger.GetRoot().Info("车安通TCP服务停止了。");
            }

            //微路通违章处理
            ParkPayNoticeManager.GetManager().Stop();
            //自动退款
            AutoRefundManager.GetManager().Stop();
            //异常发票计数器
            AbnomalEInvoiceManager.GetManage().Stop();
            //基于WebService的WebSocket服务端
            CatWebSocketUtil.CloseService();
            //对讲请求验证
            IntercomRequestValidator.GetManager().Stop();
            if (ThirdAppUtil.ThirdTokenEnabled)
            {
                //WebPos前处理
                ThirdTokenManager.Stop();
            }
            // 清理操作、错误日志
            LogUtil.StopClearLog();

            //停掉特来电AccessToken管理器
            tordenia.os.CATone.Charging.Telaidian.TelaidianAccessTokenManager.Stop();
        }


        /// <summary>
        /// 检查数据访问动态库
        /// </summary>
        private void CheckAssembly()
        {
            //加载Wsproxy动态库
            try
            {
                // Each library is loaded separately so that one failure does not stop the others
                // from loading. The error is shown only in the WinForm app type, and in the
                // console it is ignored.
                AssemblyUtil.LoadPubWebService();
            }
            catch (Exception ex)
            {
                if (this.AppType == AppType.WinForm)
                    MessageBox.Show(ex.Message, Config.Get("lb.system.name"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //加载parkAccess动态库
            try
            {
                AssemblyUtil.LoadParkWebService();
            }
            catch (Exception ex)
            {
                if (this.AppType == AppType.WinForm)
                    MessageBox.Show(ex.Message, Config.Get("lb.system.name"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //加载acssWebService动态库
            try
            {
                AssemblyUtil.LoadAcssWebService();
            }
            catch (Exception ex)
            {
                if (this.AppType == AppType.WinForm)
                    MessageBox.Show(ex.Message, Config.Get("lb.system.name"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //加载gateWebService动态库
            try
            {
                AssemblyUtil.LoadGateWebService();
            }
            catch (Exception ex)
            {
                if (this.AppType == AppType.WinForm)
                    MessageBox.Show(ex.Message, Config.Get("lb.system.name"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }






    }
}
