/*
 * Runs the footer clock and a periodic workstation heartbeat. The constructor starts a background
 * thread that every ten seconds queues UpdateUI onto the control's dispatcher. UpdateUI refreshes
 * the weekday, date, AM/PM and time text. Once its tick counter passes twelve, it also reads this
 * workstation's row from Park_SelfServiceWorkStation, stamps a check time (setting currentState to
 * 1 when it was 0), then forces a garbage collection and trims the working set. The version text
 * is the executing assembly's version appended to ShowText.
 */
namespace TordeNia.Touch.UI.UserControls
{

    using System;
    using System.Configuration;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Controls;
    using TordeNia.Common.Log;
    using TordeNia.Touch.Services;
    using System.Runtime.InteropServices;
    using System.Data;
    using System.Diagnostics;

    /// <summary>
    /// Interaction logic for Footer.xaml
    /// </summary>
    public partial class Footer : UserControl
    {
        /// <summary>
        /// Counts UpdateUI calls between workstation status writes.
        /// </summary>
        private int k = 0;
        /// <summary>
        /// Indexed by (int)DayOfWeek, which runs from 0 for Sunday to 6 for Saturday, so the seven
        /// characters must stay in that order.
        /// </summary>
        private const string _DAYS = "天一二三四五六";
        private static readonly ILog log = new ServiceFactory().CreateLog();

        /// <summary>
        /// The _thread.
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// The SetProcessWorkingSetSize;
        /// </summary>
        /// <param name="proc"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        public static extern bool SetProcessWorkingSetSize(IntPtr proc, int min, int max);

        [DllImport("psapi.dll")]
        private static extern int EmptyWorkingSet(IntPtr hwProc);

        /// <summary>
        /// Initializes a new instance of the <see cref="Footer"/> class.
        /// </summary>
        public Footer()
        {
            this.InitializeComponent();
            // The timer thread starts as soon as the control is constructed.
            this.Init();
            this.SText();
        }

        private void SText()
        {
            string appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.ShowText.Text += appVersion;
        }

        /// <summary>
        /// The init.
        /// </summary>
        private void Init()
        {
            this._thread = new Thread(() =>
            {
                while (true)
                {
                    // BeginInvoke moves UpdateUI onto the UI thread, which owns the TextBlocks;
                    // the loop does not wait for it to finish.
                    this.Dispatcher.BeginInvoke(
                        new Action(
                            () =>
                            {
                                this.UpdateUI();
                            }));

                    Thread.Sleep(10000);
                }
            });

            // As a background thread, the endless loop does not keep the process alive at exit.
            this._thread.IsBackground = true;
            this._thread.Start();
        }

        /// <summary>
        /// The update ui.
        /// </summary>
        private void UpdateUI()
        {
            try
            {
                k++;
                // The first status write comes on the thirteenth tick, about 130 seconds in. k
                // resets only when the row exists, so without it the query repeats on every later
                // tick.
                if (k > 12)
                {
                    // A missing wsNo setting becomes an empty string, and each single quote is
                    // doubled so the value stays inside the quoted SQL literal.
                    string wsNo = (System.Configuration.ConfigurationManager.AppSettings["wsNo"] ?? "").Replace("'", "''");
                    string excSql = "";
                    string getSql = "  select currentState from Park_SelfServiceWorkStation  where   WorkStationNo='" + wsNo + "'";
                    DataTable DT = new ServiceFactory().CreateDataService().getDT(getSql);
                    if (DT.Rows.Count > 0)
                    {
                        if (DT.Rows[0]["currentState"].ToString() == "0")
                        {
                            excSql = (@"update Park_SelfServiceWorkStation set LMCheckStatusDateTime='" + DateTime.Now.ToString() + "',currentState='1'  where WorkStationNo='" + wsNo + "'");
                        }
                        else
                        {
                            excSql = (@"update Park_SelfServiceWorkStation set LMCheckStatusDateTime='" + DateTime.Now.ToString() + "' where WorkStationNo='" + wsNo + "'");
                        }

                        bool b = new ServiceFactory().CreateDataService().ExcuteSqlTxt(excSql);
                        k = 0;
                        OnGarbageCollection();
                    }

                }



                DateTime now = DateTime.Now;

                this.txtDay.Text = "星期" + _DAYS[(int)now.DayOfWeek];
                this.txtDate.Text = now.ToString("yyyy-MM-dd");
                // The test is strictly greater, so exactly 12:00:00.000 still shows AM.
                this.txtSuffix.Text = now.TimeOfDay > TimeSpan.FromHours(12) ? "PM" : "AM";
                this.txtTime.Text = now.ToString("HH:mm");
            }
            catch (Exception ex)
            {
                // Errors are only logged; the thread queues the next update ten seconds later.
                Log("定时器错误：" + ex.StackTrace);
            }

        }

        /// <summary>
        /// 缓存日志
        /// </summary>
        /// <param name="arg">The arg.</param>
        private static void Log(string arg)
        {
            var msg = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(msg);
        }

        /// <summary>
        /// 系统垃圾资源回收
        /// </summary>
        private void OnGarbageCollection()
        {
            ClearMemory();
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        public void FlushMemory()
        {
            // Waiting for finalizers after the collection lets objects freed by finalizers be
            // reclaimed before the working set is trimmed.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        public static void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try
            {
                // Called from UpdateUI on the UI thread, so this trim and the 50 ms sleep in
                // finally briefly block the interface; failures are logged rather than thrown.
                EmptyWorkingSet(Process.GetCurrentProcess().Handle);
            }
            catch (Exception ex)
            {
                Log("清除缓存异常" + ex.StackTrace);
            }
            finally
            {
                Thread.Sleep(50);
            }

        }
    }
}
