/*
 * Starts the console application: it sets the park and merchant IDs, looking them up in the
 * database first under one server flag and falling back to configuration values, then shows the
 * main form. When another process runs the same executable and Config.SingleApp is true, that
 * window is brought forward instead of a new one being opened.
 */
using System;
using System.Windows.Forms;
using tordenia.os.Util;
using System.Runtime.InteropServices;
using tordenia.os.Pub.SysInfoSet;

namespace tordenia.WSConsole {
    static class Program {
        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Passed to ShowWindowAsync as the show command for the normal window state.
        /// </summary>
        private const int WS_SHOWNORMAL = 1;
        [STAThread]
        static void Main() {
            Logger.GetRoot().Info("系统启动中......");

            // Only the "CyveLia" server flag reads the park and merchant numbers from the database;
            // otherwise the configuration values are used.
            string server_flag = Config.Get("config.server.flag");
            //查询数据库把停车场编号
            try {
                // A lookup failure is logged and swallowed, so the fallback below still runs.
                if ("CyveLia".Equals(server_flag)) {
                    SysInfoSetService service = ObjectFactory.GetService<SysInfoSetService>();
                    Config.ParkID = service.GetItemValue("Parking", "PlazaId");
                }
               
            } catch (Exception ex) {
                Logger.GetRoot().Error("获取停车场编号失败", ex);
            }
            // The configuration value applies when the flag differs, the lookup threw, or it
            // returned null or empty.
            if (string.IsNullOrEmpty(Config.ParkID)) {
                Config.ParkID = Config.Get("system.parkID");
            }
            //查询数据库把商户ID
            try {
                if ("CyveLia".Equals(server_flag)) {
                    SysInfoSetService service = ObjectFactory.GetService<SysInfoSetService>();
                    Config.MerchantID = service.GetItemValue("Parking", "MerchantId");
                }
            } catch (Exception ex) {
                Logger.GetRoot().Error("获取商户ID失败", ex);
            }
            // Only this block rethrows after logging, so a failure while starting the form ends
            // Main with the exception.
            try {
                if (string.IsNullOrEmpty(Config.MerchantID)) {
                    Config.MerchantID = Config.Get("system.merchantID");
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Looked up even when SingleApp is false; the result then has no effect.
                System.Diagnostics.Process instance = RunningInstance();
                bool singleApp = Config.SingleApp;
                //单窗体
                if ((instance == null) || (singleApp == false))      //如果是第一次开启 或多窗体
                {
                    Application.Run(new Main());  //开启主窗体
                } else {
                    HandleRunningInstance(instance);        //否则调用另一已经打开的窗体
                }
            } catch (Exception ex) {
                Logger.GetRoot().Error("程序发生了异常(main ):", ex);        //记录异常
                throw;
            }
        }

        /// <summary>
        /// 判断一个应用程序是否已经启动
        /// </summary>
        /// <returns></returns>
        public static  System.Diagnostics.Process RunningInstance() {
            // A match needs another process with the same process name whose main module path
            // equals this assembly's location with forward slashes turned into backslashes; the
            // first match is returned, and null means none.
            System.Diagnostics.Process current = System.Diagnostics.Process.GetCurrentProcess();           //返回与进程关联的当前进程
                                                                         //返回关联的进程信息
            System.Diagnostics.Process[] Processes = System.Diagnostics.Process.GetProcessesByName(current.ProcessName);       //通过进程名字 来获得 属于这个进程的资源
            foreach (System.Diagnostics.Process process in Processes) {           //通过资源
                if (process.Id != current.Id)                          //获得该资源的Id 并且它不是当前的进程
                {
                    //设置文件或文件夹完整路径的“/” 转换成  设置文件或文件夹完整路径的“//”  +  这两个路径完整性在Main FileName中可以获得
                    if (System.Reflection.Assembly.GetExecutingAssembly().Location.Replace("/", "\\") == process.MainModule.FileName) {
                        //如果(正在执行的程序集-执行当前代码的程序集->程序集的位置) == process.MainModuleFileName 说明该路径下的可执行文件在执行
                        return process;  //返回 运行实例 对应的进程
                    }
                }
            }
            return null;                //这里说明这是第一次Debug程序所以并没有开启实体
        }
        /// <summary>
        /// 我们不开启另一个单独的窗体 而是调用已经开启的窗体
        /// </summary>
        /// <param name="instance"></param>
        public static void HandleRunningInstance(System.Diagnostics.Process instance) {
            // Both calls use the found process's main window handle: the window is shown in its
            // normal state, then moved to the foreground.
            ShowWindowAsync(instance.MainWindowHandle, WS_SHOWNORMAL);            //显示窗体
            SetForegroundWindow(instance.MainWindowHandle);              //设置当前窗体
        }
    }
}
