/*
 * Hosts the FileServices WCF endpoint and drives its background jobs from a WPF view model.
 * Starting opens a ServiceHost at the ServicesURL setting, retrying while the address is in use,
 * and only then starts the timers and threads that poll FileServices work methods. Each poller
 * calls its method only when the matching FileServices IsFinished flag is true, and on an
 * exception sets that flag back to true. The shared _IsStopped flag ends the loop threads, and
 * StopWork closes the host, halts every job and then calls FileServices.DisposeResource. Start,
 * stop and exit commands flip the ButtonStart/ButtonEnd pair, and two observable lists collect
 * normal and error messages for display.
 */
using TordeNia.ParkLotSystem.BLL;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.FileServer.REST.Service;
using TordeNia.ParkLotSystem.Server;
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.ServiceModel;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace TordeNia.ParkLotSystem.FileServer.ViewModels
{
    public class MainWindow : ViewModelBase, IChange
    {
        /// <summary>
        /// -1 means the setting has not been read yet; the getter fills it on first access.
        /// </summary>
        private static int _RelayWriteFix = -1;
        /// <summary>
        /// A missing key makes AppSettings return null, so ToString throws and the catch swallows
        /// it. In that case, or when the value is below 1 (for example 0), the setting falls back
        /// to 10. The result is cached because it is then at least 1.
        /// </summary>
        public static int RelayWriteFix
        {
            get
            {
                if (_RelayWriteFix < 0)
                {
                    try
                    {
                        _RelayWriteFix = Convert.ToInt32(ConfigurationManager.AppSettings["RelayWriteFix"].ToString());
                    }
                    catch { }
                    if (_RelayWriteFix < 1)
                    {
                        _RelayWriteFix = 10;
                    }
                } return _RelayWriteFix;
            }
        }
        private static int _BackupRecorndDay = -1;
        /// <summary>
        /// Read lazily like RelayWriteFix but with no default. If the key is missing or unparsable
        /// the field stays -1, so the config is read again on every access. The constructor only
        /// sets up automatic backup when this value is above 0.
        /// </summary>
        public static int BackupRecorndDay
        {
            get
            {
                if (_BackupRecorndDay < 0)
                {
                    try
                    {
                        _BackupRecorndDay = Convert.ToInt32(ConfigurationManager.AppSettings["BackupRecorndDay"].ToString());
                    }
                    catch { }
                } return _BackupRecorndDay;
            }
        }
        private static int _LedColor = -1;
        /// <summary>
        /// Same lazy read as BackupRecorndDay. A missing or unparsable value leaves -1, so each
        /// access re-reads the config.
        /// </summary>
        public static int LedColor
        {
            get
            {
                if (_LedColor < 0)
                {
                    try
                    {
                        _LedColor = Convert.ToInt32(ConfigurationManager.AppSettings["LedColor"].ToString());
                    }
                    catch { }
                }
                return _LedColor;
            }
        }
        private static int _IsLog = -1;
        /// <summary>
        /// Same lazy read. It stays -1 and is re-read while the setting is missing or invalid.
        /// </summary>
        public static int IsLog
        {
            get
            {
                if (_IsLog < 0)
                {
                    try
                    {
                        _IsLog = Convert.ToInt32(ConfigurationManager.AppSettings["IsLog"].ToString());
                    }
                    catch { }
                } return _IsLog;
            }
        }
        private static MainWindow _MainWindow = null;
        /// <summary>
        /// Creates the instance on first call. The constructor starts the service, so that first
        /// call blocks for as long as StartWebService keeps retrying.
        /// </summary>
        public static MainWindow Instance()
        {
            if (_MainWindow == null)
            {
                _MainWindow = new MainWindow();
            }
            return _MainWindow;
        }

        private ServiceHost _host = null;
        /// <summary>
        /// The whole start sequence runs inside the constructor, so a new instance is already
        /// serving or has given up by the time it returns.
        /// </summary>
        public MainWindow()
        {
            // 30 + 5 gives 35 attempts in total. The first 30 share the short interval, and the
            // last 5 back off (see StartWebService).
            StartWebServiceTryNum = StartWebServiceTryNum1 + StartWebServiceTryNum2;
            StartWebServiceTryInterval = 2000;
            // Passing null is fine because ButtonStartProess ignores its argument.
            this.ButtonStartProess(null);
            if (BackupRecorndDay > 0)
            {
                try
                {
                    // "000000" is the sentinel that AutoBackupRecorndDay returns for a missing or
                    // malformed setting, and it turns the backup timer off.
                    if (this.AutoBackupRecorndDay != "000000")
                    {
                        // The timer ticks every second, and AutoBackupRecornd decides on each tick
                        // whether the configured minute has come.
                        System.Timers.Timer t = new System.Timers.Timer();
                        t.Interval = 1000;
                        t.Enabled = true;
                        t.Elapsed += new System.Timers.ElapsedEventHandler(AutoBackupRecornd);
                        t.AutoReset = true;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Holds the last yyyyMMdd value passed to PicClearProcess.Exec, so the job runs once per
        /// day even though the one-second timer fires about 60 times inside the matching minute.
        /// </summary>
        public int day = 0;
        /// <summary>
        /// Chooses the day to clear and, if the time matches, runs PicClearProcess for it.
        /// </summary>
        private void AutoBackupRecornd(object sender, System.Timers.ElapsedEventArgs e)
        {
            DateTime t = DateTime.Now;
            // The cutoff is BackupRecorndDay + 1 days back. With BackupRecorndDay = 7, day2 is the
            // yyyyMMdd integer of the date eight days before today.
            t = t.AddDays(-BackupRecorndDay - 1);
            string s = t.ToString("yyyyMMdd");
            int day2 = System.Convert.ToInt32(s);
            t = DateTime.Now;
            // Seconds are always written as "00", so the setting HHmmss can only match when its
            // last two digits are 00. For example "023000" matches every tick from 02:30:00 to
            // 02:30:59.
            string now = t.ToString("HHmm") + "00";
            // The second test blocks repeats within the minute. day2 changes when the date
            // changes, so the job runs again the next day.
            if (now == AutoBackupRecorndDay && this.day != day2)
            {
                day = day2;                
                PicClearProcess p = new PicClearProcess();
                p.Exec(day);
            }
        }

        /// <summary>
        /// Set in the constructor to the total number of attempts. StartWebService uses it to turn
        /// the remaining count back into an attempt number.
        /// </summary>
        private int StartWebServiceTryNum = 0;
        /// <summary>
        /// Grows by 60 seconds per retry once backoff starts. DoWork resets it to 2000 so a restart
        /// does not inherit the longer wait.
        /// </summary>
        private int StartWebServiceTryInterval = 2000;
        private static int StartWebServiceTryNum1 = 30;
        private static int StartWebServiceTryNum2 = 5;

        private string _autoBackupRecorndDay = "";
        /// <summary>
        /// Time of day for the automatic backup as six characters. Any missing value or any length
        /// other than 6 becomes "000000", which disables the feature. Because "000000" is not
        /// empty, the config is not read again afterwards.
        /// </summary>
        public string AutoBackupRecorndDay
        {
            get
            {
                if (string.IsNullOrEmpty(_autoBackupRecorndDay))
                {
                    try
                    {
                        _autoBackupRecorndDay = ConfigurationManager.AppSettings["AutoBackupRecorndDay"].ToString();
                    }
                    catch { }
                    if (string.IsNullOrEmpty(_autoBackupRecorndDay) || _autoBackupRecorndDay.Length != 6)
                    {
                        _autoBackupRecorndDay = "000000";
                    }
                }
                return _autoBackupRecorndDay;
            }
        }

        /// <summary>
        /// Read by the two loop threads as their exit condition. It is also set when the service
        /// host fails to open, so the pollers never start in that case.
        /// </summary>
        private bool _IsStopped = false;

        private System.Timers.Timer ixvotroProcess = null;
        private System.Timers.Timer cyveriaProcess = null;

        private System.Timers.Timer parklotStatusProcess = null;
        private System.Timers.Timer parklotGroupStatusProcess = null;
        private System.Timers.Timer forSnapProcess = null;
        /// <summary>
        /// These two are threads rather than timers, so StopWork has to end them by Abort instead
        /// of Stop.
        /// </summary>
        private System.Threading.Thread forOutProcess = null;
        private System.Threading.Thread uploadThread = null;


        /// <summary>
        /// ButtonStart and ButtonEnd are always opposites through the ButtonStart setter.
        /// ButtonStart == false means the service is running.
        /// </summary>
        private bool m_ButtonStart;
        private bool m_ButtonEnd = true;
        private ObservableCollection<LogMsg> m_LogMsgForNormalLst = new ObservableCollection<LogMsg>();
        private ObservableCollection<LogMsg> m_LogMsgForErrorLst = new ObservableCollection<LogMsg>();


        private ICommand m_ButtonStartCommand { get; set; }

        public ICommand ButtonStartCommand
        {
            get
            {
                if (m_ButtonStartCommand == null)
                    m_ButtonStartCommand = new RelayCommand(ButtonStartProess);
                return m_ButtonStartCommand;
            }
        }

        /// <summary>
        /// The Start button is disabled before the work begins. DoWork turns it back on if the host
        /// cannot be opened.
        /// </summary>
        private void ButtonStartProess(object Obj)
        {
            ButtonStart = false;
            DoWork();
        }

        /// <summary>
        /// Opens the service first and starts the background jobs only after the host is open, so
        /// no poller runs against a service that failed to start.
        /// </summary>
        private void DoWork()
        {
            _IsStopped = false;
            StartWebServiceTryInterval = 2000;
            // New collections are assigned, not cleared, so each start shows only its own
            // messages. The setters raise PropertyChanged so the bound views switch to the new
            // lists.
            this.LogMsgForNormalLst = new ObservableCollection<LogMsg>();
            this.LogMsgForErrorLst = new ObservableCollection<LogMsg>();
            SystemUtil.InitData();
            try
            {
                // Blocks the calling thread through all of the retries and sleeps in
                // StartWebService.
                if (!StartWebService(StartWebServiceTryNum))
                {
                    this.ButtonStart = true; _IsStopped = true;
                }
            }
            catch (Exception)
            {
                this.ButtonStart = true;
                _IsStopped = true;
            }
            // When the host failed, nothing else is started and the user can press Start again.
            if (_IsStopped)
            {
            }
            else
            {
                try
                {

                    // Each of these two optional jobs is set up only when its own flag equals 1.
                    // Its interval is the configured value in seconds, multiplied by 1000 for
                    // milliseconds.
                    if (ixvotro.Ishrbwd.Equals(1))
                    {
                        ixvotro.Init();
                        ixvotroProcess = new System.Timers.Timer();
                        ixvotroProcess.Interval = ixvotro.bwdIntelval * 1000;
                        ixvotroProcess.Enabled = true;
                        ixvotroProcess.Elapsed += new System.Timers.ElapsedEventHandler(IxvotroProcess);
                        ixvotroProcess.AutoReset = true;
                        ixvotroProcess.Start();

                    }
                    if (cyveria.Iscyveria.Equals(1))
                    {
                        cyveria.Init();
                        cyveriaProcess = new System.Timers.Timer();
                        cyveriaProcess.Interval = cyveria.cyveriaIntelval * 1000;
                        cyveriaProcess.Enabled = true;
                        cyveriaProcess.Elapsed += new System.Timers.ElapsedEventHandler(CyveriaProcess);
                        cyveriaProcess.AutoReset = true;
                        cyveriaProcess.Start();
                    }
                    parklotStatusProcess = new System.Timers.Timer();
                    // A 10 ms interval with AutoReset means near-continuous polling. The
                    // IsFinished check in the handler keeps overlapping ticks from starting the
                    // work again while it is still in progress.
                    parklotStatusProcess.Interval = 10;
                    parklotStatusProcess.Enabled = true;
                    parklotStatusProcess.Elapsed += new System.Timers.ElapsedEventHandler(DoWorkForParklotStatusProcess);
                    parklotStatusProcess.AutoReset = true;
                    parklotStatusProcess.Start();
                    parklotGroupStatusProcess = new System.Timers.Timer();
                    parklotGroupStatusProcess.Interval = 10;
                    parklotGroupStatusProcess.Enabled = true;
                    parklotGroupStatusProcess.Elapsed += new System.Timers.ElapsedEventHandler(DoWorkForParkLotGroupStatusProcess);
                    parklotGroupStatusProcess.AutoReset = true;
                    parklotGroupStatusProcess.Start();
                    forSnapProcess = new System.Timers.Timer();
                    forSnapProcess.Interval = 10;
                    forSnapProcess.Enabled = true;
                    forSnapProcess.Elapsed += new System.Timers.ElapsedEventHandler(DoWorkForSnapProcess);
                    forSnapProcess.AutoReset = true;
                    forSnapProcess.Start();
                    // The delayed-out loop always starts. The upload loop starts only when the
                    // UploadParklotStatus setting is on, so uploadThread can stay null.
                    forOutProcess = new Thread(DoWorkForOutProcess);
                    forOutProcess.Start();
                    if (Server.Settings.UploadParklotStatus)
                    {
                        uploadThread = new Thread(DoWorkForUploadProcess);
                        uploadThread.Start();
                    }


                }
                catch (Exception ex)
                {
                    // A failure here leaves the host open and any pollers already started still
                    // running, while the rest stay unstarted.
                    LogMsgForErrorLst.Add(new LogMsg() { Msg = CommonFunction.GetTranslation("其它服务启动时出现错误:") + ex.Message, InDate = System.DateTime.Now });
                    Log.Error("其它服务启动时出现错误:", ex);
                }
            }
        }

        /// <summary>
        /// Returns true once the host is open. It retries by recursion only on
        /// AddressAlreadyInUseException, and any other exception logs once and returns false.
        /// </summary>
        private bool StartWebService(int tryNum)
        {
            string webUrl = ConfigurationManager.AppSettings["ServicesURL"].ToString();
            bool result = false;
            // Clears the FileServices closed flag before the host opens.
            FileServices.IsClosed = false;
            try
            {
                _host = new ServiceHost(typeof(FileServices), new Uri(webUrl));
                _host.Open();
                LogMsgForNormalLst.Add(new LogMsg() { Msg = webUrl + CommonFunction.GetTranslation("服务启动"), InDate = System.DateTime.Now });
                result = true;
            }
            catch (AddressAlreadyInUseException ex)
            {
                // tryNum counts the attempts left, including the one that just failed. With 1
                // left, that failure was the last one, and the else branch only logs it.
                if (tryNum > 1)
                {
                    // Turns the remaining count into the number of the attempt that failed. With
                    // 35 total, tryNum 35 gives attempt 1 and tryNum 2 gives attempt 34.
                    int t = StartWebServiceTryNum - tryNum + 1;
                    string msg = string.Format("[" + CommonFunction.GetTranslation("第") + "{1}" + CommonFunction.GetTranslation("次") + "]{0}" + CommonFunction.GetTranslation("服务启动时出现错误:") + "{2}", webUrl, t, ex.Message);
                    LogMsgForErrorLst.Add(new LogMsg() { Msg = msg, InDate = System.DateTime.Now });
                    Log.Error(msg);
                    // From attempt 30 on, each retry waits 60 seconds longer than the one before:
                    // 62 s after attempt 30, then 122, 182, 242 and 302 s after attempt 34.
                    // Earlier retries wait 2 s.
                    if (t >= StartWebServiceTryNum1)
                    {
                        StartWebServiceTryInterval = StartWebServiceTryInterval + 60000;
                    }
                    tryNum--;
                    Thread.Sleep(StartWebServiceTryInterval);
                    // The result of the recursive attempt becomes this call's result, so success
                    // at any depth returns true to DoWork.
                    result = StartWebService(tryNum);
                }
                else
                {
                    string msg = string.Format("[" + CommonFunction.GetTranslation("最后第") + "{1}" + CommonFunction.GetTranslation("次") + "]{0}" + CommonFunction.GetTranslation("服务启动时出现错误:") + "{2}", webUrl, StartWebServiceTryNum, ex.Message);
                    LogMsgForErrorLst.Add(new LogMsg() { Msg = msg, InDate = System.DateTime.Now });
                    Log.Error(msg);
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("{0}" + CommonFunction.GetTranslation("服务启动时出现错误:"), webUrl);
                LogMsgForErrorLst.Add(new LogMsg() { Msg = msg + ex.Message, InDate = System.DateTime.Now });
                Log.Error(msg, ex);
            }
            return result;
        }

        /// <summary>
        /// Called on each timer tick. It runs the display update only when IsFinally is true and
        /// silently ignores any exception, so the timer keeps ticking.
        /// </summary>
        private void IxvotroProcess(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (ixvotro.IsFinally)
                {
                    ixvotro.DriverTotalLedDisplay();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same pattern as IxvotroProcess: it runs the refresh only when IsFinally is true and
        /// swallows exceptions.
        /// </summary>
        private void CyveriaProcess(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (cyveria.IsFinally)
                {
                    cyveria.ParkLotResh();
                }
            }
            catch
            {

            }
        }

        private void DoWorkForParklotStatusProcess(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (FileServices.IsFinishedUpdateParkLotStatus)
                {
                    FileServices.DoWorkForUpdateParkLotStatus();
                }
            }
            catch (Exception ex)
            {
                // Resetting the flag after a failure lets the next tick try again. Without it, a
                // failure partway through could leave the flag false and stop this job for good.
                FileServices.IsFinishedUpdateParkLotStatus = true;
                Log.Error("车位状态处理时出现错误：", ex);
            }
        }

        private void DoWorkForParkLotGroupStatusProcess(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (FileServices.IsFinishedUpdateParkLotGroupStatus)
                {
                    FileServices.DoWorkForUpdateParkLotGroupStatus();
                }
            }
            catch (Exception ex)
            {
                FileServices.IsFinishedUpdateParkLotGroupStatus = true;
                Log.Error("车位分组状态处理时出现错误：", ex);
            }
        }

        /// <summary>
        /// Wakes every second until _IsStopped is set, and runs the delayed-out work only when the
        /// previous run has finished.
        /// </summary>
        private void DoWorkForOutProcess()
        {
            while (!_IsStopped)
            {
                try
                {
                    Thread.Sleep(1000);
                    if (FileServices.IsFinishedDelayOut)
                    {
                        FileServices.DoWorkForDelayOut();
                    }
                }
                catch
                {
                    // Sets the flag back to true after any exception, including the
                    // ThreadAbortException raised when StopWork aborts this thread.
                    FileServices.IsFinishedDelayOut = true;
                }
            }
        }

        /// <summary>
        /// Same loop shape as DoWorkForOutProcess, for the parking-status upload.
        /// </summary>
        private void DoWorkForUploadProcess()
        {
            while (!_IsStopped)
            {
                try
                {
                    Thread.Sleep(1000);
                    if (FileServices.IsFinishedUploadParkLotStatus)
                    {
                        FileServices.DoWorkForUploadParkLotStatus();
                    }
                }
                catch
                {
                    FileServices.IsFinishedUploadParkLotStatus = true;
                }
            }
        }

        /// <summary>
        /// Unlike the other status pollers, a failure here is not logged. It only clears the flag
        /// so the next tick can retry.
        /// </summary>
        private void DoWorkForSnapProcess(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (FileServices.IsFinishedUpdateSnap)
                {
                    FileServices.DoWorkForUpdateSnap();
                }
            }
            catch (Exception)
            {
                FileServices.IsFinishedUpdateSnap = true;
            }
        }

        /// <summary>
        /// Does nothing when the service is already stopped. Setting _IsStopped first lets the loop
        /// threads leave on their next check, even before they are aborted.
        /// </summary>
        public void StopWork()
        {
            if (_IsStopped)
            {

            }
            else
            {
                _IsStopped = true;
                try
                {
                    // _host can be null or already closed if no start succeeded, so the catch
                    // absorbs that.
                    _host.Close();
                }
                catch { }


                // Each timer is stopped and then nulled, so a later DoWork builds new ones and
                // StopWork can run again without touching old instances.
                if (ixvotroProcess != null)
                {
                    ixvotroProcess.Stop();
                    ixvotroProcess = null;
                }
                if (cyveriaProcess != null)
                {
                    cyveriaProcess.Stop();
                    cyveriaProcess = null;
                }
                if (parklotStatusProcess != null)
                {
                    parklotStatusProcess.Stop();
                    parklotStatusProcess = null;
                }
                if (parklotGroupStatusProcess != null)
                {
                    parklotGroupStatusProcess.Stop();
                    parklotGroupStatusProcess = null;
                }
                if (forSnapProcess != null)
                {
                    forSnapProcess.Stop();
                    forSnapProcess = null;
                }
                // Abort throws ThreadAbortException inside the thread. The loop's catch resets the
                // IsFinished flag before the thread ends.
                try
                {
                    if (forOutProcess != null)
                    {
                        forOutProcess.Abort();
                        forOutProcess = null;
                    }
                }
                catch { }
                try
                {
                    if (uploadThread != null)
                    {
                        uploadThread.Abort();
                        uploadThread = null;
                    }
                }
                catch { }
                // Runs after every poller and thread has been halted, so no timer tick calls into
                // FileServices after its resources are released.
                FileServices.DisposeResource();

                Log.Info("图片监控服务资源已释放。");
            }
        }

        private ICommand m_ButtonEndCommand { get; set; }

        public ICommand ButtonEndCommand
        {
            get
            {
                if (m_ButtonEndCommand == null)
                    m_ButtonEndCommand = new RelayCommand(ButtonEndProess);
                return m_ButtonEndCommand;
            }
        }

        /// <summary>
        /// Re-enables Start (and disables Stop through the ButtonStart setter) before stopping.
        /// </summary>
        private void ButtonEndProess(object Obj)
        {
            ButtonStart = true;
            StopWork();
        }

        private ICommand m_ButtonExitCommand { get; set; }

        public ICommand ButtonExitCommand
        {
            get
            {
                if (m_ButtonExitCommand == null)
                    m_ButtonExitCommand = new RelayCommand(ButtonExitProess);
                return m_ButtonExitCommand;
            }
        }

        /// <summary>
        /// Ends the process at once without calling StopWork, so the host and threads are not shut
        /// down first.
        /// </summary>
        private void ButtonExitProess(object Obj)
        {
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Setting this also sets ButtonEnd to the opposite value, which keeps the pair exclusive.
        /// ButtonEnd raises its own change notification before this one does.
        /// </summary>
        public bool ButtonStart
        {
            get
            {
                return m_ButtonStart;
            }
            set
            {
                m_ButtonStart = value;
                ButtonEnd = value ? false : true;
                OnPropertyChanged("ButtonStart");
            }
        }

        public bool ButtonEnd
        {
            get
            {
                return m_ButtonEnd;
            }
            set
            {
                m_ButtonEnd = value;
                OnPropertyChanged("ButtonEnd");
            }
        }

        #region 界面自动刷新

        /// <summary>
        /// Queues a pool work item that installs a dispatcher synchronization context for the
        /// current Application and sends a delegate to it synchronously. The delegate is empty, so
        /// the call only waits for the UI dispatcher to process it.
        /// </summary>
        public void AcceptChanges(object obj)   //处理变化的函数
        {
            try
            {
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Application.Current.Dispatcher));
                    SynchronizationContext.Current.Send(p => {
                    }, null);
                });
            }
            catch (Exception ex)
            {
                Log.Error("处理变化时出现错误。", ex);
            }
        }
        #endregion 

        /// <summary>
        /// DoWork replaces this whole collection on each start. Holding a reference to the old list
        /// means missing later messages.
        /// </summary>
        public ObservableCollection<LogMsg> LogMsgForNormalLst
        {
            get { return m_LogMsgForNormalLst; }
            set
            {
                m_LogMsgForNormalLst = value;
                OnPropertyChanged("LogMsgForNormalLst");
            }
        }

        public ObservableCollection<LogMsg> LogMsgForErrorLst
        {
            get { return m_LogMsgForErrorLst; }
            set
            {
                m_LogMsgForErrorLst = value;
                OnPropertyChanged("LogMsgForErrorLst");
            }
        }
    }

    /// <summary>
    /// One row in the message lists. Every property raises PropertyChanged, so edits show up in
    /// bound views.
    /// </summary>
    public class LogMsg : ViewModelBase
    {
        private string _msg; 
        private string _ip;
        /// <summary>
        /// Defaults to the creation time, so rows built without InDate still get a timestamp.
        /// </summary>
        private DateTime _inDate = DateTime.Now;
        public LogMsg() { }
        public string Msg
        {
            get { return _msg; }
            set
            {
                _msg = value;
                OnPropertyChanged("Msg");
            }
        }
        public DateTime InDate
        {
            get { return _inDate; }
            set
            {
                _inDate = value;
                OnPropertyChanged("InDate");
            }
        }
        public string IP
        {
            get { return _ip; }
            set
            {
                _ip = value;
                OnPropertyChanged("IP");
            }
        }
    }
}
