/*
 * Logs a banner containing the executing assembly's version to the root logger when the WPF
 * application starts, and a plain rule line when it exits, so each run is bracketed in the log.
 */
using System;
using System.Reflection;
using System.Windows;
using tordenia.Util;

namespace tordenia.EllaZa.UpGrade
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        public static String Version;
        protected override void OnStartup(StartupEventArgs e)
        {
            // Set before base.OnStartup, which raises the Startup event, so Version is already
            // filled for any Startup handlers.
            Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            tordenia.Util.Logger.GetRoot().Info(string.Format("===================={0}===================", Version));
            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            tordenia.Util.Logger.GetRoot().Info("==============================================");
            base.OnExit(e);
        }
    }
}
