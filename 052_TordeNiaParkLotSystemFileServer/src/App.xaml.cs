/*
 * Starts the WPF program and hooks unhandled-exception handlers that restart it. Unless
 * AutoRebootTime is "000000", it also runs a one-second timer that restarts the program when the
 * clock's HHmmss equals that time. Crash restarts are tracked in rebootnum.txt, which holds
 * "count,time": a crash within 10 minutes of the last recorded restart, or after 10 restarts, does
 * not restart. The scheduled restart deletes that file first, so crash counting begins again at
 * zero. Both paths end in RebootProcess, which runs on the UI dispatcher because the timer and the
 * AppDomain handler can fire on other threads.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using TordeNia.ParkLotSystem.FileServer.ViewModels;
using TordeNia.ParkLotSystem.Common;
using System.Configuration;
using System.Timers;
using System.Diagnostics;

namespace TordeNia.ParkLotSystem.FileServer
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Read from app settings on every access with no caching; a missing key gives null.
        /// </summary>
        public static string ParkLotSystemLanguage
        {
            get
            {
                return ConfigurationManager.AppSettings["ParkLotSystemLanguage"];
            }
        }

        /// <summary>
        /// Empty means not yet read; the getter fills it once and keeps it.
        /// </summary>
        private string _autoRebootTime = "";
        public virtual string AutoRebootTime
        {
            get
            {
                if (string.IsNullOrEmpty(_autoRebootTime))
                {
                    try
                    {
                        // A missing key makes ToString throw on null; the catch leaves the field
                        // empty so the default below applies.
                        _autoRebootTime = ConfigurationManager.AppSettings["AutoRebootTime"].ToString();
                    }
                    catch
                    { }

                    // Only the length is checked: "2:00" becomes "020000", while any six
                    // characters are kept as given. "000000" turns the timed restart off in
                    // OnStartup.
                    if (string.IsNullOrEmpty(_autoRebootTime)
                        || _autoRebootTime.Length != 6)
                    {
                        _autoRebootTime = "020000";
                    }
                }
                return _autoRebootTime;
            }
        }

        /// <summary>
        /// Removing the counter file makes the next RebootOnAbnormal start from a count of 0;
        /// errors are ignored.
        /// </summary>
        public static void DeleteRebootFileOnAbnormal()
        {
            try
            {
                string rebootFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rebootnum.txt");
                if (File.Exists(rebootFile))
                {
                    File.Delete(rebootFile);
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            Log.Info("图片监控服务启动中...");
            this.RegisterEvents();

            try //自动重启动
            {
                if (this.AutoRebootTime != "000000")
                {
                    // Elapsed runs on a thread-pool thread every second because AutoReset is true.
                    System.Timers.Timer timer = new System.Timers.Timer();
                    timer.Interval = 1000;
                    timer.Enabled = true;
                    timer.Elapsed += new ElapsedEventHandler(AutoReboot);
                    timer.AutoReset = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error("启动定时自动重启程序的线程时出现错误", ex);
            }
            this.ShutdownMode = System.Windows.ShutdownMode.OnMainWindowClose;
            Log.Info("图片监控服务已启动。");
        }

        private void AutoReboot(object sender, ElapsedEventArgs e)
        {
            // Exact string match to the second, e.g. 02:00:00 gives "020000".
            string time = DateTime.Now.ToString("HHmmss");
            if (time == this.AutoRebootTime)
            {
                // Deleting the counter first keeps the scheduled restart from counting as an
                // abnormal one.
                DeleteRebootFileOnAbnormal();
                try
                {
                    Log.Info("定时自动重启程序中...");
                    this.RebootProcess(true);
                }
                catch (Exception ex)
                {
                    Log.Error("123 定时自动重启程序时出现错误:", ex);
                }
            }
        }

        private void RebootProcess(bool reboot)
        {
            // Invoke blocks the calling thread until the UI thread has stopped work, requested
            // shutdown and started the new process.
            this.Dispatcher.Invoke(new Action(() =>
            {
                ViewModels.MainWindow.Instance().StopWork();
                Application.Current.Shutdown();
                if (reboot)
                {
                    // The new instance is started from the entry assembly path; if more than one
                    // process with this name is then found, Shutdown is requested again.
                    Process.Start(Application.ResourceAssembly.Location);
                    string module = Process.GetCurrentProcess().ProcessName;
                    Process[] ps = Process.GetProcessesByName(module);
                    if (ps.Count() > 1)
                    {
                        Application.Current.Shutdown();
                    }
                }
            }));
        }

        private void RebootOnAbnormal()
        {
            // Example: the file holds "3,<time>". If that time is 5 minutes old the method returns
            // with no restart; if it is 15 minutes old, "4,<now>" is written and the program
            // restarts. A malformed file is skipped, and the count stays at whatever was parsed
            // before the failure.
            int rebootCount = 0;
            string rebootFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rebootnum.txt");
            try
            {
                if (File.Exists(rebootFile))
                {
                    string btime = File.ReadAllText(rebootFile);
                    string[] barr = btime.Split(new char[] { ',' });
                    if (barr.Length == 2)
                    {
                        rebootCount = int.Parse(barr[0]);
                        DateTime dt = DateUtil.FromLongText(barr[1]);
                        if ((DateTime.Now - dt).TotalMinutes < 10)//10分钟以内？
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            try
            {
                // At 10 recorded restarts nothing more happens until the file is deleted, which
                // the scheduled restart does.
                if (rebootCount < 10)
                {
                    File.WriteAllText(rebootFile, string.Format("{0},{1}", rebootCount + 1, DateUtil.ToLongText(DateTime.Now)));
                    Log.Info("准备重新启动......");
                    this.RebootProcess(true);
                }
            }
            catch (Exception)
            {
            }
        }

        private void RegisterEvents()
        {
            Current.DispatcherUnhandledException += (sender, e) =>
            {
                // Marking it handled keeps the WPF dispatcher from ending the program on this
                // exception.
                e.Handled = true;
                Log.Error("146 程序发生未进行处理的异常:", e.Exception);
                RebootOnAbnormal();
            };
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                Exception exp = e.ExceptionObject as Exception;
                // Thrown objects that are not Exception are ignored.
                if (exp == null) return;
                Log.Error("155 程序发生未被捕获的异常:", exp);
                RebootOnAbnormal();
            };
        }
    }
}
