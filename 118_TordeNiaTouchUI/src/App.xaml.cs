/*
 * Runs the touch client's startup and shutdown: a named mutex limits it to one instance, the
 * assembly version is logged and sent to the data service, and a dispatcher handler logs unhandled
 * exceptions and restarts through a batch script. Startup also opens a named-pipe liveness
 * endpoint and launches a daemon executable, and exit closes that endpoint. Static helpers restart
 * the app or machine, kill processes by name and write timestamped lines through one shared
 * logger.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Reflection;
using System.Threading;

using TordeNia.Touch.Services;
using TordeNia.Common;
using TordeNia.Common.Log;

namespace TordeNia.Touch.UI
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        private ServiceHost _aliveServiceHost = null;
        /// <summary>
        /// Held for the life of the process, so a second launch that finds the named mutex already
        /// exists sees createdNew false.
        /// </summary>
        private Mutex _mutex;
        /// <summary>
        /// Shared by every static helper, so logging works from RebootApplication and the other
        /// static members without an instance.
        /// </summary>
        private static readonly ILog log = new ServiceFactory().CreateLog();
        private string _version = null;

        protected override void OnStartup(StartupEventArgs e)
        {
            {
                bool createdNew;
                try
                {
                    //确保只有一个客户端程序实例在运行 
                    _mutex = new Mutex(true, "TordeNia.Touch.UI", out createdNew);
                    // A second instance shows a message and ends the process at once, before any
                    // service or daemon is started.
                    if (!createdNew)
                    {
                        //如果已经有一个实例在运行的话，则显示一个Message然后退出 
                        MessageBox.Show("已有一个程序实例运行");
                        Environment.Exit(0);
                    }
                }
                catch (Exception ex)
                {
                    // A failure while creating the mutex is only logged, and startup goes on
                    // without the single-instance check.
                    Log(ex.StackTrace);
                }
            }

            // Runs only after the instance check, so a duplicate process never reaches the base
            // startup.
            base.OnStartup(e);

            //获取当前版本
            _version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            //记录版本信息
            Log(String.Format("===================={0}===================", _version));
            //更新版本信息
            var dataService = new ServiceFactory().CreateDataService();
            // The same version string that was just logged is passed to the data service.
            dataService.UpdateTouchVersion(_version);

            //捕获异常
            this.HandleException();

            //存活探测服务
            this.StartAliveService();

            //启动监控守护进程
            this.StartUpDaemon();

            //捕获异常
            this.HandleException();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            //关闭存活服务
            this.StopAliveService();
            // The liveness host is closed before base exit handling runs.
            base.OnExit(e);
        }


        /// <summary>
        /// 启动本地存活服务
        /// </summary>
        private void StartAliveService()
        {
            try
            {
                // Clients reach the liveness service at this fixed pipe address, with binding
                // security off.
                var uri = "net.pipe://localhost/tordenia-38E090FB-4415-4F4F-839D-C8D55A13A321";
                var netNamedBind = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
                _aliveServiceHost = new ServiceHost(typeof(IsAliveService));
                _aliveServiceHost.AddServiceEndpoint(typeof(IIsAliveService), netNamedBind, uri);
                // If opening fails, the stack trace is logged and the app keeps running without
                // the endpoint.
                _aliveServiceHost.Open();

                Log("启动程序存活探测服务。");
            }
            catch (Exception ex)
            {
                Log(ex.StackTrace);
            }
        }

        /// <summary>
        /// 关闭存活探测服务
        /// </summary>
        private void StopAliveService()
        {
            try
            {
                // Skips a host that never got created or is already closed.
                if (_aliveServiceHost != null && _aliveServiceHost.State != CommunicationState.Closed) _aliveServiceHost.Close();
            }
            catch (Exception ex)
            {
                Log(ex.StackTrace);
            }
        }

        /// <summary>
        /// 记录异常信息，若线程异常则重启
        /// </summary>
        private void HandleException()
        {
            // The handler logs only the message chain, warns the user, then restarts, and the
            // restart exits the process.
            DispatcherUnhandledException += (sender1, e1) => //窗体程序全局未处理异常处理方法
            {
                Log(FormatException(e1.Exception));
                System.Windows.MessageBox.Show("系统发生未知错误，为保证正常缴费，需要重启！");
                RebootApplication();
            };
        }

        /// <summary>
        /// 启动守护进程
        /// </summary>
        private void StartUpDaemon()
        {
            Process.Start("TordeNia.Touch.Daemon.exe");
            // Any process with this name passes the check, including one that was already running.
            var processes = Process.GetProcessesByName("TordeNia.Touch.Daemon");
            if (!processes.Any()) Log("启动监控进程失败。");
        }

        /// <summary>
        /// 简化异常处理信息，去除堆栈部分，保留消息部分
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private string FormatException(Exception e)
        {
            // Joins the messages of the whole inner-exception chain, one per line; outer "A" with
            // inner "B" gives "A\nB".
            var str = e.Message;
            var inner = e.InnerException;
            while (inner != null)
            {
                str += "\n" + inner.Message;
                inner = inner.InnerException;
            }
            return str;
        }

        /// <summary>
        /// 重新启动应用程序
        /// </summary>
        public static void RebootApplication()
        {
            try
            {
                Log("重新启动...");
                var path = System.Windows.Forms.Application.StartupPath;
                // Starts Reboot.bat hidden from the startup folder with argument "10".
                new Process { StartInfo = { WorkingDirectory = path, FileName = "Reboot.bat", WindowStyle = ProcessWindowStyle.Hidden, Arguments = "10", CreateNoWindow = false } }.Start();
            }
            catch (Exception ex)
            {
                Log(ex.StackTrace);
            }
            // Exits whether or not the script started.
            Environment.Exit(0);
        }
        public static void RebootSys()
        {
            // Asks Windows to restart immediately, then ends this process.
            Process.Start("shutdown", "/r /t 0");
            Environment.Exit(0);
        }

        /// <summary>
        /// 杀死
        /// </summary>
        /// <param name="processName"></param>
        public static void KillProcess(string processName)
        {

            var processes = Process.GetProcesses();
            foreach (var process in processes)
            {
                // Compares the bare process name, without ".exe", using case-sensitive string
                // equality.
                if (process.ProcessName == processName)
                {
                    process.Kill();
                    // Waits until each matching process has ended before checking the next one.
                    process.WaitForExit();
                }
            }
        }

        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="arg"></param>
        private static void Log(string arg)
        {
            // The timestamp comes first, followed directly by the message with no separator, and
            // the line ends with CRLF.
            var data = String.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(data);
        }
    }
}
