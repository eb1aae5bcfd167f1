/*
 * Handles the application lifecycle. On start it reads configuration, loads cached system data and
 * prepares working folders, and when the "cat.webservice.type" setting is "2" it registers a TCP
 * proxy for outgoing park requests and starts a set of background managers. The proxy sends each
 * request synchronously over the shared ServerCommunicator.Instance, falls back to backup areas
 * when the main client is offline, and turns the reply into a JObject. StartTcpService opens that
 * communicator, logs the outcome and reports it upstream on a separate thread. Application_End
 * sets the _existing flag that ends any pending upload retry, stops managers and closes the TCP
 * service, recording a stopped state.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.os.CATone.Area;
using tordenia.os.CATone.Invoice;
using tordenia.os.CATone.IntercomRecord;
using tordenia.os.CATone.Log;
using tordenia.os.CATone.Order;
using tordenia.os.CATone.Server;
using tordenia.os.CATone.SubSystemInfo;
using tordenia.os.CATone.SubSystemState;
using tordenia.os.CATone.SysInfoSet;
using tordenia.os.CATone.Third.Privoro;
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using tordenia.os.Communicator;
using System.Collections.Generic;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.CATone.Push;
using Newtonsoft.Json.Linq;
using tordenia.os.CATone;
using tordenia.os.Util;
using tordenia.WXServices;
using tordenia.WXServices.JSApi;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using tordenia.os.Util.CaCenter;
using Logger = tordenia.os.Util.Logger;
using ObjectFactory = tordenia.os.Util.ObjectFactory;
using ResResult = tordenia.os.Util.ResResult;
using DateUtil = tordenia.os.Util.DateUtil;
using Config = tordenia.Util.Config;
using FileUtil = tordenia.Util.FileUtil;
using HttpHelper = tordenia.Util.HttpHelper;

namespace tordenia.CATone.Web
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // Configuration is read first because later steps, StartTcpService included, take the
            // port, upload limit and package timeout from ServerConfig.
            ServerConfig.Read();
            Logger.GetRoot().Info("读取了系统配置。");

            AppUtil.RegisterCacheProxy();
            AppUtil.GetSysInfoSetFromDB();
            AppUtil.GetSysMonInfoFromDB();
            QRCodeUtil.InitQRCodeDir();
            FileUtil.CreatePath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WxCerts"));
            FileUtil.CreatePath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports"));

            if ("2".Equals(Config.Get("cat.webservice.type")))
            {
                // Registering only attaches a handler, and the handler checks
                // ServerCommunicator.Instance on every call, so it can be attached before the TCP
                // service opens further down.
                RegisterServerCommunicatorProxy();
                ApnsNotificationManager.GetManager().Start();
                SmsManager.GetSmsManager().Start();
                if (string.Equals("1", Config.Get("report.push.isopen")))
                {
                    ReportHost.Create().Run();
                }
                SysInfoSetService sysInfoSetService = ObjectFactory.GetService<SysInfoSetService>();
                if ("1".Equals(sysInfoSetService.GetMonSystemType().ErrMsg))
                {
                    AutoRestartSubSystemManager.GetManager().Start();
                }
                ParkPayNoticeManager.GetManager().Start();

                AutoRefundManager.GetManager().Start();

                AutoOpenInvoiceManager.GetManager().Start();

                AbnomalEInvoiceManager.GetManage().Start();
                IntercomRequestValidator.GetManager().Start();
            }


            // The app-user table is built only when authentication is enforced and the service
            // mode is Single; otherwise ServerAppUser keeps whatever it held.
            if (!ServiceUtil.IgnoreAuthentication && ServiceUtil.GetServiceMode() == ServiceMode.Single)
            {
                //读取客户端应用列表
                AreaService areaService = ObjectFactory.GetService<AreaService>();
                List<AppUserInfo> appUsers = areaService.GetAppUserList();
                // A null list leaves ServerAppUser untouched; a non-null list replaces it with a
                // new dictionary keyed by AppKey.
                if (appUsers != null)
                {
                    AppUserUtil.ServerAppUser = new Dictionary<string, AppUserInfo>();
                    foreach (AppUserInfo info in appUsers)
                    {
                        // Dictionary.Add throws on a repeated AppKey, and that exception would end
                        // Application_Start before the cleanup tasks, TCP service and token
                        // manager below are started.
                        AppUserUtil.ServerAppUser.Add(info.AppKey, info);
                    }
                }
            }

            //启动删除过期二维码的任务控制器
            QRCodeUtil.StartDeleteExpiryQrcode();
            //开始清除人脸图片临时目录
            PicUtils.StartClearFaceImageTempPath();
            //随系统运行启动清理验证码图片的多线程
            VerificationCodeManager.GetManager().StartClearVerificationCodeImagePath();
            //启动tcp服务
            if ("true".Equals(Config.Get("server.tcp.enabled")))
            {
                // The check above is an exact string match, so "True" or "1" leaves the TCP
                // service off and ServerCommunicator.Instance null.
                StartTcpService();
            }
            if (Config.EnableToken)
            {
                TokenManager.Start();
            }
            LogUtil.StartClearLog();
        }

        private static void RegisterServerCommunicatorProxy()
        {
            // The handler takes a park id, the target URL, the request data and a timeout, and
            // returns the reply as a JObject; the not-started and no-reply cases come back as
            // error packets, not exceptions.
            CaCenterUtil.ServerCommunicatorReqeust += (parkId, requestUrl, reqData, timeout) =>
            {
                // Without an open TCP service the caller gets a 500 error packet instead of an
                // exception.
                if (ServerCommunicator.Instance == null)
                {
                    ResJsonPacket errorPacket = new ResJsonPacket(false, 500, "TCP服务未启动，请联系管理员。");
                    return errorPacket.ToJObject();
                }

                Package package = CatServerProxyReqPackage.Create(requestUrl, reqData);
                Package resPackage = null;
                try
                {
                    resPackage = ServerCommunicator.Instance.SendSync(parkId.ToString(), package, timeout);
                }
                catch (ClientOfflineException e)//如果主区无应答，需切换到备份去请求。
                {
                    AreaParamsModel[] backAreas = AppUtil.GetBackAreasFromCache(parkId);//获取备份分区
                    if (backAreas == null || backAreas.Length == 0)
                    {
                        Logger.GetRoot().Error(e.Message);
                    }
                    else
                    {
                        //截取出主区链接前缀
                        AreaParamsModel mainArea = AppUtil.GetAreaFromCache(parkId);
                        // The main area's "ServiceUrl:ServicePort" text is what gets swapped in
                        // requestUrl: with ServiceUrl "A" and port 81, the part "A:81" becomes the
                        // backup's "B:82". A URL without that prefix is sent unchanged.
                        string mainAreaUrl = string.Format("{0}:{1}", mainArea.ServiceUrl, mainArea.ServicePort);
                        // Backups are tried in order, and the loop stops at the first non-null
                        // reply; an offline backup moves on to the next one.
                        for (int i = 0; i < backAreas.Length; i++)
                        {
                            try
                            {
                                //生成备份分区主机地址
                                string backAreaUrl = string.Format("{0}:{1}", backAreas[i].ServiceUrl, backAreas[i].ServicePort);
                                string newRequestUrl = requestUrl.Replace(mainAreaUrl, backAreaUrl);
                                package = CatServerProxyReqPackage.Create(newRequestUrl, reqData);
                                Logger.GetRoot().Error(string.Format("客户端[{0}]应答超时，正在切换到备份分区[{1},{2}]发送请求...", parkId, backAreas[i].AreaID, backAreas[i].AreaNo));
                                resPackage = ServerCommunicator.Instance.SendSync(backAreas[i].AreaID.ToString(), package, timeout);
                                if (resPackage != null)
                                {
                                    break;
                                }
                            }
                            catch (ClientOfflineException ex)
                            {
                                // Only the last backup's failure is logged, so earlier offline
                                // backups pass without a log entry.
                                if (i == backAreas.Length - 1)
                                {
                                    Logger.GetRoot().Error(string.Format("备份分区[{0},{1}]请求失败：{2}", backAreas[i].AreaID, backAreas[i].AreaNo, ex.Message));
                                }
                            }
                        }
                    }
                }
                // Null here covers three cases: the main client gave no reply, no backups are
                // configured, or every backup failed.
                if (resPackage == null)
                {
                    ResJsonPacket errorPacket = new ResJsonPacket(false, 500, "客户端应答超时，请重试。");
                    return errorPacket.ToJObject();
                }
                else
                {
                    // The reply is cast to CatServerProxyResPackage, and its ProxyData text is
                    // parsed as JSON into the returned object.
                    CatServerProxyResPackage proxyResPackage = resPackage as CatServerProxyResPackage;

                    Logger.GetRoot().Info(string.Format("接收到服务器代理应答：{0},{1}", proxyResPackage.PackageKeyValue, proxyResPackage.ProxyData.Length));
                    return JObject.Parse(proxyResPackage.ProxyData);
                }
            };
        }

        private void StartTcpService()
        {
            Logger.GetRoot().Info(string.Format("正在启动车安通TCP服务[端口＝{0}]......", ServerConfig.ServerPort));
            // The new communicator is stored in the shared Instance even when Open fails, so the
            // proxy handler and Application_End still see a non-null instance.
            ServerCommunicator.Instance = new CatServerCommunicator(ServerConfig.ServerPort);
            ServerCommunicator.Instance.MaxUpload = ServerConfig.MaxUpload;
            // The package timeout is multiplied by 1000, so 30 becomes 30000.
            ServerCommunicator.Instance.Timeout = ServerConfig.PackageConfig.PackageTimeout * 1000;
            bool result = ServerCommunicator.Instance.Open();
            if (!result)
            {
                Logger.GetRoot().Error(string.Format("车安通TCP服务无法启动，请及早处理。[端口＝{0}]", ServerConfig.ServerPort));
            }

            // Saving runs on its own thread because it may send an SMS, and
            // UploadSubSystemTcpState can retry once a minute until it succeeds or the application
            // ends, which would otherwise hold up Application_Start.
            System.Threading.Thread thread = new System.Threading.Thread(() => SaveTcpRunResult(result ? 1 : 0));
            thread.Start();
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            object userCount = Application["userCount"];
            // A missing value counts as 0, so the first session stores 1.
            Application["userCount"] = (userCount == null ? 0 : int.Parse(userCount.ToString())) + 1;
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // Domain is filled once, from the first request that arrives; later requests keep that
            // value.
            if (Config.Domain == null)
            {
                Config.Domain = HttpHelper.GetDomain(this.Request);
                Logger.GetRoot().Info(string.Format("获取当前网站域名: {0}, 来自请求：{1}", Config.Domain, HttpContext.Current == null ? "" : HttpContext.Current.Request.RawUrl));
            }
        }


        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {
            Exception error = Server.GetLastError();
            Logger.GetRoot().Error(string.Format("系统错误，请联系管理员。来自{0}的请求：{1}", Request.UserHostAddress, HttpContext.Current == null ? "" : HttpContext.Current.Request.RawUrl), error);
        }

        protected void Session_End(object sender, EventArgs e)
        {
            object userCount = Application["userCount"];
            // This mirrors Session_Start: a missing value counts as 0, so an end with no recorded
            // start stores -1.
            Application["userCount"] = (userCount == null ? 0 : int.Parse(userCount.ToString())) - 1;
        }

        protected void Application_End(object sender, EventArgs e)
        {
            // Setting the flag first lets a retry loop in UploadSubSystemTcpState leave within
            // about 200 ms instead of sleeping out its minute.
            _existing = true;
            //system stop
            if (WXPayUtil.IsThirdParty)
            {
                tordenia.WXServices.ThirdParty.WXAuthorizationManager.Instance.Stop();
                tordenia.WXServices.ThirdParty.WXPreAuthCodeManager.Intance.Stop();
                tordenia.WXServices.ThirdParty.WXComponentAccessTokenManager.Instance().Stop();
            }

            tordenia.WXServices.AccessToken.WXMiniAccessTokenManager.Stop();
            tordenia.WXServices.AccessToken.WXAccessTokenManager.Stop();
            WXJSApiTicketManager.Stop();

            //停止删除过期二维码的任务
            QRCodeUtil.StopDeleteExpiryQrcode();
            TokenManager.Close();
            // This uses the same setting check as Application_Start.
            if ("2".Equals(Config.Get("cat.webservice.type")))
            {
                ApnsNotificationManager.GetManager().Stop();
                SmsManager.GetSmsManager().Close();
                ReportHost.Create().Stop();
                ParkPayNoticeManager.GetManager().Stop();
                AutoRefundManager.GetManager().Stop();
                AbnomalEInvoiceManager.GetManage().Stop();
                IntercomRequestValidator.GetManager().Stop();
                AutoRestartSubSystemManager.Stop();
                PrivoroSessionManager.Stop();
            }
            // Instance is non-null only if StartTcpService ran, so a disabled TCP service skips
            // both the close and the stop record.
            if (ServerCommunicator.Instance != null)
            {
                ServerCommunicator.Instance.Close();
                Logger.GetRoot().Info("车安通TCP服务停止了。");
                // Result 2 maps to run state 3, which UploadSubSystemTcpState does not retry, so
                // shutdown makes a single upload attempt here.
                SaveTcpRunResult(2);
            }
            LogUtil.StopClearLog();
        }

        /// <summary>
        /// Application_End sets this and the upload retry loop reads it; nothing here resets it.
        /// </summary>
        private bool _existing = false;

        /// <summary>
        /// Writes a TCP-service operation-log entry whose result is 0 when Open returned false, 1
        /// when it returned true, or 2 after Close, then maps that result to a run state and
        /// reports it upstream.
        /// </summary>
        private void SaveTcpRunResult(int result)
        {
            OperLogModel operLog = new OperLogModel();
            operLog.LogID1 = "10000000";
            operLog.LogID2 = 1;
            operLog.OperID = 10000;
            operLog.Description = "TCP服务";
            operLog.OperResult = result;

            // An SMS alert goes out only for a failed start, and only when "system.mobile" is
            // configured.
            if (result == 0 && !string.IsNullOrEmpty(tordenia.os.Util.Config.Get("system.mobile")))
            {
                SmsManager.GetSmsManager().SendSms(tordenia.os.Util.Config.Get("system.mobile"), string.Format("车安通TCP服务无法启动，请及早处理。[{0}]", DateUtil.Format(DateTime.Now)));
            }

            // Log-saving errors are caught and logged so the state report below still runs.
            try
            {
                LogService service = ObjectFactory.GetService<LogService>();
                service.AddOperLog(operLog);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("保存车安通TCP服务的系统操作日志时出现错误。", e);
            }
            int runState;
            // Log results map to run states this way: 0 becomes 2, 1 becomes 1, and anything else,
            // such as the 2 written at shutdown, becomes 3.
            switch (result)
            {
                case 0:
                    runState = 2;
                    break;
                case 1:
                    runState = 1;
                    break;
                default:
                    runState = 3;
                    break;
            }
            UploadSubSystemTcpState(runState);
        }

        private void UploadSubSystemTcpState(int result)
        {
        // Jumping back to the label restarts from the top, so each pass re-reads the monitor
        // settings and starts with success set to true.
        retry:
            bool success = true;
            try
            {
                // The report is sent only when both monitor items match; otherwise success stays
                // true and nothing is retried.
                if ("2".Equals(AppUtil.GetSysMonItemValue("MonSystemType")) && "1".Equals(AppUtil.GetSysMonItemValue("MonTcpService")))
                {
                    //上报子系统的服务状态
                    SubSystemStateService subSystemStateService = ObjectFactory.GetService<SubSystemStateService>();
                    ResResult resResult = subSystemStateService.UploadSubSystemState("10000000", result);
                    // A non-zero ErrCode counts as a failed upload, the same as an exception.
                    if (resResult.ErrCode != 0)
                    {
                        success = false;
                    }
                }
            }
            catch (Exception err)
            {
                success = false;
                Logger.GetRoot().Error("向主系统上报子系统TCP服务的运行状态时出现错误。", err);
            }

            //上报失败进行重新上报
            if ((result == 1 || result == 2) && !success)
            {
                Logger.GetRoot().Warn(string.Format("1分钟后将再次向主系统上报子系统TCP服务的运行状态：{0}", result == 1 ? "启动成功" : "启动失败"));
                // The one-minute wait is split into 300 sleeps of 200 ms, so _existing is checked
                // between them.
                int remainingMs = 60000;
                while (remainingMs > 0 && !_existing)
                {
                    System.Threading.Thread.Sleep(200);
                    remainingMs -= 200;
                }
                // When the application is ending, the retry is dropped without another upload.
                if (_existing)
                {
                    return;
                }
                goto retry;
            }
        }
    }
}
