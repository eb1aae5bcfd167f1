/*
 * Runs the main window of a self-service machine. The window holds a navigation frame with Home
 * and Back buttons, and a set of background threads. Those threads watch the database, the charge
 * server, a door sensor, memory use and a daily restart time, and a UDP listener can trigger an
 * upgrade. MainWindow_Loaded reads configuration, records a startup event and then starts the
 * threads. The threads report to the user through ShowMessageBox, which hands the dialog to the
 * dispatcher. Automatic restarts and upgrades wait for the idle home screen
 * (DeviceContext.Current.IsDefaultView, or the Default page). Keyboard shortcuts and
 * Window_Closing release the serial devices before the process ends.
 */
namespace TordeNia.Touch.UI
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Navigation;
    using TordeNia.Common.Log;
    using Serial;
    using System.Data;
    using Services;
    using System.Threading;
    using TordeNia.Touch.UI.ViewModels;
    using TordeNia.Touch.UI.UserControls;
    using System.Windows.Forms;
    using TordeNia.Touch.Serial;
    using TordeNia.Touch.Models;
    using System.Configuration;
    using System.Reflection;
    using System.Windows.Input;

    public partial class MainWindow
    {
        private AsyncEnrolldelegate _aed = null;
        private AsyncEnrolldelegate2 _aed2 = null;
        /// <summary>
        /// Counts failed database checks in a row made while the default view is showing.
        /// IsConnectDb resets it on any successful check and tries a restart once it reaches 5.
        /// </summary>
        private int _connectCount;
        private Thread _dbConnectThread;
        private Thread _isChargeThread;
        /// <summary>
        /// When set, showTip drops new tips. The stTip storyboard's Completed handler clears it.
        /// </summary>
        private bool _isPlaying;
        /// <summary>
        /// Read once at load. When false, TimeRestart skips the daily restart-time check but still
        /// runs the memory check.
        /// </summary>
        private bool _isReboot;
        private readonly static ILog log = new ServiceFactory().CreateLog();
        private System.Windows.Media.Animation.Storyboard _st;
        private Thread _timeRestartThread;
        /// <summary>
        /// Workstation number read from configuration at load. It is stamped on the startup event
        /// and passed to SetInvoiceType.
        /// </summary>
        private string _wsNo;
        /// <summary>
        /// Display time passed to ShowMessageBox for the database-failure warnings.
        /// </summary>
        private int _showMsgSec;
        /// <summary>
        /// Seconds between database checks in IsConnectDb. The same value is the pause before an
        /// automatic restart.
        /// </summary>
        private int _selectDbSec;
        /// <summary>
        /// UdpClient.Receive fills this with the sender of the latest datagram. Nothing else here
        /// reads it.
        /// </summary>
        IPEndPoint remoteIpAndPort;
        Thread udpListenThread;
        /// <summary>
        /// udpListen binds this to the first IPv4 address of the host on port 18800.
        /// </summary>
        UdpClient udpserver;



        /// <summary>
        /// Init runs inside the constructor, so DataContext is already a CardReaderViewModel when
        /// MainWindow_Loaded casts it.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            Loaded += MainWindow_Loaded;
            Init();
        }

        private void Init()
        {
            // Tip callback given to InteractionService. It may be called from any thread, so the
            // text change and the animation are posted to the dispatcher. A tip that arrives while
            // _isPlaying is set is dropped, not queued.
            Action<string> showTip = (m) =>
            {
                if (_isPlaying) { return; }
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    txtTip.Text = m;
                    _st.Begin();
                }));
            };
            var popupService = new ViewModels.InteractionService(showTip);
            // The view model receives the frame, so it can drive page navigation itself.
            DataContext = new ViewModels.CardReaderViewModel(frame, popupService);
        }

        /// <summary>
        /// Startup order matters. Log pruning comes first, then configuration, then the startup
        /// event and the invoice flag, which both need _wsNo. The storyboard is fetched next, and
        /// the worker threads start last, so every value they read is already set.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ((ViewModels.CardReaderViewModel)DataContext).LoadedCommand.Execute(null);
            string sPath = AppDomain.CurrentDomain.BaseDirectory;
            // Removes month-old log files before the startup line is written.
            DeleteLog(sPath + @"Log\");
            Log("自助机启动成功");
            // These values must be set before the threads below start. If _selectDbSec were still
            // 0, IsConnectDb would query the database with no pause between checks.
            this._wsNo = ConfigHelper.GetInstance().GetWsNo();
            _isReboot = ConfigHelper.GetInstance().GetIsReboot();
            _showMsgSec = ConfigHelper.GetInstance().GetShowMsgSec();
            _selectDbSec = ConfigHelper.GetInstance().GetSelectDbSec();
            // Records the startup as an event row with category codes 1 and 14. The result r is
            // never checked, so a failed insert does not stop startup.
            Model_Park_SelfServiceEvent modelI = new Model_Park_SelfServiceEvent();
            modelI.Source = "操作员";
            modelI.WorkStationNo = _wsNo;
            modelI.Type1 = 1;
            modelI.Type2 = 14;
            modelI.Description = "自助机启动";
            modelI.CDateTime = DateTime.Now;
            bool r = new ServiceFactory().CreateDataService().insertPark_Event(modelI);
            SetConfigToDb();

            // showTip's dispatched action uses _st, which is only assigned here.
            this._st = (System.Windows.Media.Animation.Storyboard)this.FindResource("stTip");
            // Clearing _isPlaying when the animation ends lets the next tip show.
            _st.Completed += (object sender1, EventArgs e1) =>
            {
                _isPlaying = false;
            };
            // All four threads are background threads, so they do not keep the process alive once
            // the foreground threads end.
            _timeRestartThread = new Thread(TimeRestart);
            _timeRestartThread.IsBackground = true;
            _timeRestartThread.Start();

            udpListenThread = new Thread(udpListen);
            udpListenThread.IsBackground = true;
            udpListenThread.Start();

            _isChargeThread = new Thread(IsChargeServiceConnect);
            _isChargeThread.IsBackground = true;
            _isChargeThread.Start();

            _dbConnectThread = new Thread(IsConnectDb);
            _dbConnectThread.IsBackground = true;
            _dbConnectThread.Start();


            // Every navigation recomputes the Home and Back buttons from the new page. Some pages
            // are matched by their Title, others by the end of their pack URI. For example,
            // arriving at a page titled NavigatorPayment hides Home and shows Back. The
            // SeparateCashPayment, Default and VXPayment pages hide both buttons.
            frame.Navigated += (s1, e1) =>
            {
                try
                {
                    // The cast throws when the content is not a Page, and the later
                    // Source.ToString calls throw when Source is null. Either way the catch below
                    // handles it.
                    if (((System.Windows.Controls.Page)frame.NavigationService.Content).Title == "NavigatorCarSearch" || ((System.Windows.Controls.Page)frame.NavigationService.Content).Title == "NavigatorPayment")
                    {
                        Home.Visibility = Visibility.Hidden;
                        btnBack.Visibility = Visibility.Visible;
                    }
                    else if (((System.Windows.Controls.Page)frame.NavigationService.Content).Title == "SeparateCashPayment")
                    {
                        Home.Visibility = Visibility.Hidden;
                        btnBack.Visibility = Visibility.Hidden;
                    }
                    else if (((System.Windows.Controls.Page)frame.NavigationService.Content).Title == "ParkLotList")
                    {
                        Home.Visibility = Visibility.Visible;
                        btnBack.Visibility = Visibility.Visible;
                    }
                    else if ((frame.NavigationService.Source != null && frame.NavigationService.Source.ToString().EndsWith(";component/Maintain/MainTain.xaml")) || (frame.NavigationService.Source != null && frame.NavigationService.Source.ToString().EndsWith(";component/Maintain/LoginPage.xaml")))
                    {
                        Home.Visibility = Visibility.Visible;
                        btnBack.Visibility = Visibility.Hidden;
                    }
                    else if (frame.NavigationService.Source != null && frame.NavigationService.Source.ToString().EndsWith(";component/Default.xaml") || frame.NavigationService.Source.ToString().EndsWith("Default.xaml"))
                    {
                        Home.Visibility = Visibility.Hidden;
                        btnBack.Visibility = Visibility.Hidden;
                    }
                    else if (frame.NavigationService.Source.ToString().EndsWith(";component/VXPayment.xaml"))
                    {
                        Home.Visibility = Visibility.Hidden;
                        btnBack.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        Home.Visibility = Visibility.Visible;
                        btnBack.Visibility = Visibility.Visible;
                    }
                }
                catch
                {
                    // If the page cannot be identified, Back is made visible so the user is not
                    // stranded. Home keeps whatever state it had.
                    btnBack.Visibility = Visibility.Visible;
                }
            };
        }

        /// <summary>
        /// Tells the database whether this workstation issues invoices. ChechInvoice and Invoice
        /// both map to true, and every other type maps to false.
        /// </summary>
        private void SetConfigToDb()
        {
            IDataService dbService = new ServiceFactory().CreateDataService();
            EnumInvoiceType type = ConfigHelper.GetInstance().GetInvoiceType();
            if (type == EnumInvoiceType.ChechInvoice || type == EnumInvoiceType.Invoice)
            {
                dbService.SetInvoiceType(_wsNo, true);
            }
            else
            {
                dbService.SetInvoiceType(_wsNo, false);
            }
        }

        /// <summary>
        /// Checks the database every _selectDbSec seconds, forever. For example, with a value of 10
        /// on an idle default view, five failed checks in a row (about 50 seconds) lead to a
        /// restart attempt.
        /// </summary>
        private void IsConnectDb()
        {
            while (true)
            {
                Thread.Sleep(_selectDbSec * 1000);
                bool connectState = new ServiceFactory().CreateDataService().IsConnect();
                if (!connectState)
                {
                    Log("连接数据库失败...");

                    try
                    {
                        //目前是允许正常放行情况下服务器故障
                        if (DeviceContext.Current.IsDefaultView)
                        {
                            // Failures only count while the default view is showing, so a customer
                            // in the middle of a payment is never cut off by a restart. In that
                            // case only the warning below is shown.
                            _connectCount++;
                            if (_connectCount >= 5)
                            {
                                ShowMessageBox("连接服务器失败，系统将重启！", _showMsgSec, true);
                                Log("无法连接服务器，重启系统...");
                                Thread.Sleep(_selectDbSec * 1000);

                                // Reboot type 0 calls App.RebootSys and type 1 calls
                                // App.RebootApplication. Any other type restarts nothing. Because
                                // the counter is not reset, each further failure on the default
                                // view comes back to this branch.
                                if (ConfigHelper.GetInstance().GetRebootType() == 0)
                                {
                                    App.RebootSys();
                                }
                                else if (ConfigHelper.GetInstance().GetRebootType() == 1)
                                {
                                    App.RebootApplication();
                                }
                            }
                        }
                        // This warning appears on every failed check, including right after the
                        // restart branch above.
                        ShowMessageBox("连接服务器失败，请勿继续缴费，换台自助机或者联系客服！", _showMsgSec, true);
                    }
                    catch (Exception)
                    {
                        ShowMessageBox("连接服务器失败，请勿继续缴费，请换台自助机或者联系客服！", _showMsgSec, true);
                    }
                }
                else
                {
                    // One successful check clears the streak, so only five failures in a row
                    // trigger a restart.
                    _connectCount = 0;
                }
            }
        }

        /// <summary>
        /// Reads the charge URL and the ping flag once. If there is no URL or pinging is off, it
        /// returns at once. Otherwise neither value changes afterwards, so the loop pings the
        /// server every 30 seconds for the life of the process.
        /// </summary>
        private void IsChargeServiceConnect()
        {
            string chargeUrl = ConfigHelper.GetInstance().GetChargeUrl();
            bool pingCharge = ConfigHelper.GetInstance().GetIsPinging();
            if (string.IsNullOrEmpty(chargeUrl) || !pingCharge)
            {
                return;
            }
            // Only the URL's host is pinged, so the port and path play no part.
            Uri uri = new Uri(chargeUrl);
            while (!string.IsNullOrEmpty(chargeUrl) && pingCharge)
            {
                // Each failed ping opens a new warning dialog. With the 30000 ms sleep, that is at
                // most one dialog per cycle.
                if (!ConnectHelper.IsCanPing(uri.Host, 3000))
                {
                    // 异常提示
                    ShowMessageBox("连接缴费服务器异常！请联系客服！", 30, true);
                }
                Thread.Sleep(30000);
            }
        }


        /// <summary>
        /// Wakes once a minute and runs two checks: the configured daily restart time and the
        /// process memory use. Both restart only while the default view is showing. If the machine
        /// is busy, the check repeats on the next pass.
        /// </summary>
        private void TimeRestart()
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(1000 * 60);
                    if (_isReboot)
                    {
                        DateTime reboot = Convert.ToDateTime(ConfigHelper.GetInstance().GetRebootTime());
                        // The restart window is one minute wide. For a configured time of 03:00, a
                        // check made between 03:00:00 and 03:01:00 inclusive triggers the restart.
                        DateTime reboot1 = reboot.Add(new TimeSpan(0, 0, 1, 0));
                        if (DateTime.Now >= reboot && DateTime.Now <= reboot1)
                        {
                            if (DeviceContext.Current.IsDefaultView)
                            {
                                Log("定时重启...");
                                App.RebootApplication();
                            }
                        }
                    }
                    // WorkingSet64 / 1024 gives kilobytes, so the limit of 400 * 1000 is 400,000
                    // KB. For example, a working set of 450,000,000 bytes becomes 439,453 KB and
                    // triggers a restart.
                    long curMemory = Process.GetCurrentProcess().WorkingSet64 / 1024;
                    if (curMemory > 400 * 1000)
                    {
                        if (DeviceContext.Current.IsDefaultView)
                        {
                            Log("重新启动：" + curMemory);
                            App.RebootApplication();
                        }
                    }
                }
                catch (Exception error)
                {
                    // An exception in one pass, such as a restart time that cannot be parsed, is
                    // logged, and the loop carries on.
                    Log("定时器错误：" + error.StackTrace);
                }
            }
        }



        /// <summary>
        /// Back first tries ordinary history navigation. The special cases below run only when
        /// there is no history or GoBack threw. Those cases send the user to Default and clear
        /// journal entries, so the pages just left cannot be reached again with Back.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The common case: go back one page and stop.
                if (frame.NavigationService.CanGoBack)
                {
                    frame.NavigationService.GoBack();
                    return;
                }
            }
            catch (Exception ex)
            {
                Log("返回" + ex.StackTrace);
            }
            try
            {
                String path;
                // Source is null when content was set directly rather than through a URI, as
                // Home_Click does. Back then resets to Default.
                if (frame.NavigationService.Source == null)
                {
                    // Up to two journal entries are removed before navigating. RemoveBackEntry
                    // returns null rather than throwing when the journal is empty.
                    frame.NavigationService.RemoveBackEntry();
                    path = String.Format("\\Default.xaml");
                    frame.NavigationService.RemoveBackEntry();
                    frame.NavigationService.Navigate(new Uri(path, UriKind.Relative));
                    return;
                }
                // Steps back through the history one page at a time. Landing on Default stops the
                // walk. Landing on any other page, or one without a URI, jumps straight to Default
                // with its entries removed.
                if (DeviceContext.Current.SearchSource == 1)  //车辆进来就找到车
                {
                    //跳入主界面之前的页面。

                    while (frame.NavigationService.CanGoBack)
                    {
                        frame.NavigationService.GoBack();
                        if (frame.NavigationService.Source == null)
                        {
                            frame.NavigationService.RemoveBackEntry();
                            path = String.Format("\\Default.xaml");
                            frame.NavigationService.RemoveBackEntry();
                            frame.NavigationService.Navigate(new Uri(path, UriKind.Relative));
                        }
                        else
                        {
                            if (frame.NavigationService.Source.ToString().EndsWith(";component/Default.xaml"))
                            {
                                break;
                            }
                            else
                            {
                                frame.NavigationService.RemoveBackEntry();
                                path = String.Format("\\Default.xaml");
                                frame.NavigationService.RemoveBackEntry();
                                frame.NavigationService.Navigate(new Uri(path, UriKind.Relative));
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // The first block has already returned whenever CanGoBack was true, so this
                    // branch is reached only after that GoBack threw.
                    if (frame.NavigationService.CanGoBack)
                    {
                        // Leaving the maintenance page with Back records event code 11 before
                        // going back.
                        if (frame.NavigationService.Source.ToString().EndsWith("Maintain/MainTain.xaml"))
                        {
                            Model_Park_SelfServiceEvent modelI = new Model_Park_SelfServiceEvent();
                            modelI.Source = "操作员";
                            modelI.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                            modelI.Type1 = 1;
                            modelI.Type2 = 11;
                            modelI.Description = "自助机退出维护";
                            modelI.CDateTime = DateTime.Now;
                            bool r = new ServiceFactory().CreateDataService().insertPark_Event(modelI);

                            frame.NavigationService.GoBack();
                            return;
                        }
                        if (frame.NavigationService.Source == null)
                        {
                            frame.NavigationService.RemoveBackEntry();
                            path = String.Format("\\Default.xaml");
                            frame.NavigationService.RemoveBackEntry();
                            frame.NavigationService.Navigate(new Uri(path, UriKind.Relative));
                            return;
                        }
                        // Casts the frame content to NavigatorBig to read its inner frame. If the
                        // content is any other type, the cast throws, and the catch below returns
                        // to Default.
                        if (((CarFinding.NavigatorBig)frame.Content).frame.Source != null)
                        {
                            // From the plate search page inside NavigatorBig, Back goes to Default
                            // instead of walking the history.
                            if (((CarFinding.NavigatorBig)frame.Content).frame.Source.ToString().EndsWith(";component/carfinding/FindPlatePag.xaml"))
                            {
                                frame.NavigationService.RemoveBackEntry();
                                path = String.Format("\\Default.xaml");
                                frame.NavigationService.RemoveBackEntry();
                                frame.NavigationService.Navigate(new Uri(path, UriKind.Relative));
                                return;
                            }
                        }
                        frame.NavigationService.GoBack();
                        return;
                    }
                    else
                    {
                        // With no history, only the NavigatorBig page returns to Default. On any
                        // other page Back does nothing.
                        if (frame.NavigationService.Source.ToString().EndsWith("carfinding/NavigatorBig.xaml"))
                        {
                            frame.NavigationService.RemoveBackEntry();
                            path = String.Format("\\Default.xaml");
                            frame.NavigationService.Navigate(new Uri(path, UriKind.Relative));
                            return;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure falls back to Default, hides Back and logs the stack trace.
                frame.NavigationService.RemoveBackEntry();
                string path = String.Format("\\Default.xaml");
                frame.NavigationService.Navigate(new Uri(path, UriKind.Relative));
                btnBack.Visibility = Visibility.Hidden;
                Log("返回主页面错误" + ex.StackTrace);
            }
        }

        private static void Log(string arg)
        {
            // Argument {1} (the millisecond timestamp) comes first, followed directly by the
            // message with no separator, then CRLF.
            var m = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(m);
        }

        /// <summary>
        /// Keyboard shortcuts for operators, handled in two independent blocks. Each block swallows
        /// its own exceptions, so a null frame Source simply disables the first block and leaves
        /// the second one working.
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            try
            {
                // The first block applies only on the maintenance page while Home is hidden.
                if (frame.NavigationService.Source.ToString().EndsWith("Maintain/MainTain.xaml"))
                {
                    if (Home.Visibility == System.Windows.Visibility.Hidden)
                    {
                        // Ctrl+W records event code 13, shows both buttons and loads Default.
                        // Because Back is now visible, the second block below, which needs Back
                        // hidden, ignores this same key press.
                        if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) && e.KeyboardDevice.IsKeyDown(Key.W))
                        {
                            Home.Visibility = Visibility.Hidden;

                            Model_Park_SelfServiceEvent modelI = new Model_Park_SelfServiceEvent();
                            modelI.Source = "操作员";
                            modelI.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                            modelI.Type1 = 1;
                            modelI.Type2 = 13;
                            modelI.Description = "自助机退出维护";
                            modelI.CDateTime = DateTime.Now;
                            bool r = new ServiceFactory().CreateDataService().insertPark_Event(modelI);
                            Home.Visibility = Visibility.Visible;
                            btnBack.Visibility = Visibility.Visible;
                            frame.Source = new Uri("Default.xaml", UriKind.Relative);
                        }
                        // Ctrl+A shuts everything down in a fixed order. It records event code 12,
                        // sends a final command to the note device, and releases the serial
                        // devices. It then closes the window, kills the process named
                        // TordeNia.Touch.Daemon and finally ends this process.
                        if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) && e.KeyboardDevice.IsKeyDown(Key.A))
                        {
                            Model_Park_SelfServiceEvent modelI = new Model_Park_SelfServiceEvent();
                            modelI.Source = "操作员";
                            modelI.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                            modelI.Type1 = 1;
                            modelI.Type2 = 12;
                            modelI.Description = "自助机关闭";
                            modelI.CDateTime = DateTime.Now;
                            bool r = new ServiceFactory().CreateDataService().insertPark_Event(modelI);

                            // Sends ENABLE_BILL_TYPES with a fresh six-byte buffer while the port
                            // is still open. The answer is not inspected.
                            CCNET.CCNETCommand command = CCNET.CCNETCommand.ENABLE_BILL_TYPES;
                            byte[] get_data = new byte[6];
                            CCNET.Answer anss = PaperSerial.Icnet.RunCommand(command, get_data);
                            PaperSerial.Icnet.Dispose();
                            PaperSerial.Icnet.Dispose();
                            NoteGiveChange.CloseSerial();
                            CeShiCommControl.Dispose();
                            ScanSerial.CloseSerial();
                            Close();
                            App.KillProcess("TordeNia.Touch.Daemon");
                            Process.GetCurrentProcess().Kill();
                            Environment.Exit(0);
                        }
                    }
                }
            }
            catch { }
            try
            {
                // The second block applies whenever Back is hidden, for example on Default. Ctrl+Q
                // opens the maintenance login, Ctrl+W loads Default, Ctrl+A shuts down, and Ctrl+P
                // restarts the application.
                if (btnBack.Visibility == System.Windows.Visibility.Hidden)
                {
                    if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) && e.KeyboardDevice.IsKeyDown(Key.Q))
                    {
                        btnBack.Visibility = Visibility.Hidden;
                        frame.Source = new Uri("Maintain/LoginPage.xaml", UriKind.Relative);
                        btnBack.Visibility = Visibility.Hidden;
                        Home.Visibility = Visibility.Visible;
                    }
                    if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) && e.KeyboardDevice.IsKeyDown(Key.W))
                    {
                        btnBack.Visibility = Visibility.Hidden;
                        Home.Visibility = Visibility.Hidden;
                        frame.Source = new Uri("Default.xaml", UriKind.Relative);
                    }
                    // Same shutdown sequence as the maintenance-page Ctrl+A, except the window is
                    // not closed first and the process ends through Environment.Exit alone.
                    if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) && e.KeyboardDevice.IsKeyDown(Key.A))
                    {
                        Model_Park_SelfServiceEvent modelI = new Model_Park_SelfServiceEvent();
                        modelI.Source = "操作员";
                        modelI.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                        modelI.Type1 = 1;
                        modelI.Type2 = 12;
                        modelI.Description = "自助机关闭";
                        modelI.CDateTime = DateTime.Now;
                        bool r = new ServiceFactory().CreateDataService().insertPark_Event(modelI);

                        CCNET.CCNETCommand command = CCNET.CCNETCommand.ENABLE_BILL_TYPES;
                        byte[] get_data = new byte[6];
                        CCNET.Answer anss = PaperSerial.Icnet.RunCommand(command, get_data);
                        PaperSerial.Icnet.Dispose();
                        PaperSerial.Icnet.Dispose();
                        NoteGiveChange.CloseSerial();
                        CeShiCommControl.Dispose();
                        ScanSerial.CloseSerial();
                        App.KillProcess("TordeNia.Touch.Daemon");
                        Environment.Exit(0);
                    }
                    else if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) && e.KeyboardDevice.IsKeyDown(Key.P))
                    {
                        App.RebootApplication();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs DoorOpenState on a thread-pool thread through the delegate's BeginInvoke, so door
        /// polling never blocks the UI. AsyncCallbackImpl completes the call.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _aed = new AsyncEnrolldelegate(DoorOpenState);
                AsyncCallback ar = new AsyncCallback(AsyncCallbackImpl);
                _aed.BeginInvoke(ar, null);
            }
            catch { }
        }


        /// <summary>
        /// Gets the delegate back from the remoting AsyncResult and calls EndInvoke, which pairs
        /// with the BeginInvoke above. Any exception thrown inside DoorOpenState surfaces here and
        /// is swallowed. The returned value is discarded.
        /// </summary>
        private void AsyncCallbackImpl(IAsyncResult iar)
        {
            try
            {

                System.Runtime.Remoting.Messaging.AsyncResult ar = (System.Runtime.Remoting.Messaging.AsyncResult)iar;
                AsyncEnrolldelegate ad = (AsyncEnrolldelegate)ar.AsyncDelegate;
                int adr = ad.EndInvoke(iar);
            }
            catch { }
        }

        private delegate int AsyncEnrolldelegate();

        private delegate int AsyncEnrolldelegate2();

        /// <summary>
        /// Polls the door sensor every 2 seconds once IcnAccessPrint reports success. Each reading
        /// maps its first byte to a door state: 0x00 becomes "1", and any other value becomes "0".
        /// A new row is written only when that differs from the stored DoorState. A null reading
        /// ends the loop, and the method returns 1.
        /// </summary>
        int DoorOpenState()
        {
            bool istrue = AccessPrint.IcnAccessPrint();
            while (istrue)
            {
                AccessPrint accessPrint = new AccessPrint();
                Byte[] access = AccessPrint.FindAccessOpen();
                if (access != null)
                {
                    bool re;
                    // An empty array writes nothing and keeps polling. Only null stops the loop.
                    if (access.Length > 0)
                    {
                        DataTable dataTable = new ServiceFactory().CreateDataService().findDoorCount();
                        if (dataTable.Rows.Count > 0)
                        {
                            // Example: the stored state is "0" and the reading starts with 0x00,
                            // so "1" is inserted. If the stored state is "1" and the reading
                            // starts with 0x05, "0" is inserted. A reading that matches the stored
                            // state writes nothing.
                            if (dataTable.Rows[0]["DoorState"].ToString() != "1")
                            {
                                if (access[0] == 0x00)
                                {
                                    re = new ServiceFactory().CreateDataService().insertDoor("1");

                                }

                            }
                            else
                            {
                                if (dataTable.Rows[0]["DoorState"].ToString() != "0")
                                {
                                    if (access[0] != 0x00)
                                    {
                                        re = new ServiceFactory().CreateDataService().insertDoor("0");
                                    }
                                }
                            }
                        }
                        else
                        {

                            // With no stored row, the first reading is always written.
                            if (access[0] == 0x00)
                            {
                                re = new ServiceFactory().CreateDataService().insertDoor("1");

                            }
                            else
                            {
                                re = new ServiceFactory().CreateDataService().insertDoor("0");

                            }

                        }
                    }
                }
                else
                {

                    istrue = false;
                }
                Thread.Sleep(2000);
            }
            return 1;
        }


        /// <summary>
        /// Dispatcher.Invoke combined with a modal ShowDialog blocks the caller until the dialog
        /// closes. The dialog's owner is set to this window, so it stays tied to the main window.
        /// </summary>
        public void ShowMessageBox(string shTxt)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                TordeNia.Touch.UI.UserControls.ShowText st = new TordeNia.Touch.UI.UserControls.ShowText(shTxt);  //调用 提示框类
                // This is null when the window has no HWND yet. The dialog is then shown without
                // an owner.
                var interopHelper = PresentationSource.FromDependencyObject(this) as HwndSource;
                if (interopHelper != null)
                {
                    var windowInteropHelper = new System.Windows.Interop.WindowInteropHelper(st);
                    windowInteropHelper.Owner = interopHelper.Handle;
                }
                st.ShowDialog();
            }));
        }

        /// <summary>
        /// Same as the one-argument overload, but also passes sec to ShowText. The calling thread
        /// still blocks until the dialog is closed.
        /// </summary>
        public void ShowMessageBox(string shTxt, int sec)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                TordeNia.Touch.UI.UserControls.ShowText st = new TordeNia.Touch.UI.UserControls.ShowText(shTxt, sec);  //调用 提示框类
                var interopHelper = PresentationSource.FromDependencyObject(this) as HwndSource;
                if (interopHelper != null)
                {
                    var windowInteropHelper = new System.Windows.Interop.WindowInteropHelper(st)
                    {
                        Owner = interopHelper.Handle,
                    };

                }
                st.ShowDialog();
            }));
        }

        /// <summary>
        /// BeginInvoke returns immediately, so the background loops (IsConnectDb,
        /// IsChargeServiceConnect) keep running while the dialog is open. Each call queues its own
        /// dialog at Render priority.
        /// </summary>
        public void ShowMessageBox(string shTxt, int sec, bool nonStyle)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                ShowText st = new ShowText(shTxt, sec, nonStyle);  //调用 提示框类
                var interopHelper = PresentationSource.FromDependencyObject(this) as HwndSource;
                if (interopHelper != null)
                {
                    var windowInteropHelper = new System.Windows.Interop.WindowInteropHelper(st)
                    {
                        Owner = interopHelper.Handle,
                    };
                }
                st.ShowDialog();
            }), System.Windows.Threading.DispatcherPriority.Render);
        }

        /// <summary>
        /// Releases the note, change, communication and scanner devices whenever the window closes.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PaperSerial.Icnet.Dispose();
            TordeNia.Touch.Serial.NoteGiveChange.CloseSerial();
            TordeNia.Touch.Serial.CeShiCommControl.Dispose();
            TordeNia.Touch.Serial.ScanSerial.CloseSerial();
        }

        /// <summary>
        /// Clears both Content and Source first, so no page state survives. It resets the
        /// DeviceContext search fields (SearchSource 0, ScanMapId empty, ShowSuId "0") so the next
        /// customer starts fresh, drops the latest journal entry and loads Default.
        /// </summary>
        private void Home_Click(object sender, RoutedEventArgs e)//主页面
        {
            Home.Visibility = Visibility.Hidden;
            frame.NavigationService.Content = null;
            frame.NavigationService.Source = null;
            DeviceContext.Current.SearchSource = 0;
            DeviceContext.Current.ScanMapId = "";
            DeviceContext.Current.ShowSuId = "0";
            frame.NavigationService.RemoveBackEntry();
            string path = String.Format("\\Default.xaml");
            frame.NavigationService.Navigate(new Uri(path, UriKind.Relative));
            btnBack.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Applies three age rules to each file in the log folder, and any one of them deletes it:
        /// created more than a month ago, last written more than a month ago, or a file name whose
        /// first ten characters parse as a date older than a month. Each file has its own try, so
        /// one bad file does not stop the rest.
        /// </summary>
        private void DeleteLog(string strPath)
        {
            if (Directory.Exists(strPath))
            {
                DirectoryInfo d = new DirectoryInfo(strPath);
                FileInfo[] fileinfo = d.GetFiles();
                foreach (FileInfo file in fileinfo)
                {
                    try
                    {
                        if (DateTime.Compare(file.CreationTime.AddMonths(1), DateTime.Now) < 0)
                        {
                            file.Delete();
                        }
                        // A file already deleted by the first rule is not an error here, because
                        // FileInfo.Delete does nothing for a missing file.
                        if (DateTime.Compare(file.LastWriteTime.AddMonths(1), DateTime.Now) < 0)
                        {
                            file.Delete();
                        }
                        // A name shorter than ten characters, or one that does not start with a
                        // date, throws. That exception is logged, after the first two rules have
                        // already run.
                        if (DateTime.Compare(Convert.ToDateTime(file.Name.Substring(0, 10)), DateTime.Now.AddMonths(-1)) < 0)
                        {
                            file.Delete();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log("清除日志异常" + ex.StackTrace);
                    }

                }
            }
        }

        /// <summary>
        /// Touch entry to maintenance: opens the login page with Back hidden.
        /// </summary>
        private void btnMaintain_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            btnBack.Visibility = Visibility.Hidden;
            frame.Source = new Uri("Maintain/LoginPage.xaml", UriKind.Relative);
            btnBack.Visibility = Visibility.Hidden;
        }


        /// <summary>
        /// Listens for UDP datagrams for the life of the process. Each datagram is fed into one
        /// long-lived PackData, and every complete command is handed to OnGetData on this thread.
        /// </summary>
        private void udpListen()
        {
            System.Net.IPAddress localIp = null;
            try
            {
                IPAddress[] addressList = Dns.GetHostAddresses(Dns.GetHostName());
                foreach (IPAddress current in addressList)
                {
                    // The first IPv4 (InterNetwork) address wins, in the order DNS returns them.
                    if (current.AddressFamily.ToString().Equals("InterNetwork"))
                    {
                        localIp = current;
                        break;
                    }
                }

            }
            catch (Exception em)
            {
                Log("升级，获取本机IP异常" + em.Message);
            }

            try
            {
                string endpoint = localIp.ToString();
                IPAddress ip = IPAddress.Parse(endpoint);
                IPEndPoint ipp = new IPEndPoint(ip, 18800);
                udpserver = new UdpClient(ipp);


            }
            catch { }
            ViewModels.PackData pd = new ViewModels.PackData();
            while (true)
            {
                try
                {
                    // The 300 ms pause before each blocking Receive limits how fast datagrams are
                    // processed.
                    Thread.Sleep(300);
                    Byte[] getbyte = udpserver.Receive(ref remoteIpAndPort);

                    // bCmd is cleared before each feed, so only a command completed by this
                    // datagram is acted on. pd persists across iterations, so any state it keeps
                    // carries over from one datagram to the next.
                    displayMessageDelegate D = () =>
                    {
                        pd.bCmd = false;
                        pd.ReceiveSpecifySize(getbyte, getbyte.Length);
                        if (pd.bCmd)
                        {
                            this.OnGetData(pd.cmd, pd.buf, pd.dataLen);
                        }
                    };
                    D();
                }
                catch { } //避免调用端口 收到数据时无法关闭系统

            }

        }
        private delegate void displayMessageDelegate();


        /// <summary>
        /// Acts on UDP commands only on the Default page when PaperSerial.IsPayPage is false. Every
        /// other command, and any command arriving off the home page, is ignored.
        /// </summary>
        public void OnGetData(int cmd, Byte[] data, int datalen)
        {
            bool IsHome = false;

            // The frame belongs to the UI thread, so the page check runs there. Invoke is
            // synchronous, so IsHome is set before it is tested below.
            this.Dispatcher.Invoke(new Action(() =>
            {
                if ((frame.NavigationService.Source.ToString().EndsWith(";component/Default.xaml") || frame.NavigationService.Source.ToString().EndsWith("Default.xaml")) && !PaperSerial.IsPayPage)
                {
                    IsHome = true;
                }
            }));
            if (IsHome)
            {
                if (cmd == ViewModels.PackData.UpgradeCmd)
                {

                    Process p = null;
                    try
                    {
                        // Saves the running assembly version as the previous version before the
                        // upgrade starts.
                        string part = Assembly.GetExecutingAssembly().GetName().Version.ToString();  //系统升级前
                        var dbService = new ServiceFactory().CreateDataService();
                        dbService.UpdateTouchPreviousVersion(part);
                        string runPath = string.Format(System.Windows.Forms.Application.StartupPath);
                        p = new Process();
                        p.StartInfo.WorkingDirectory = runPath;
                        // Starts CmdShell.bat from the application's startup folder with the
                        // argument "10", with its window shown.
                        p.StartInfo.FileName = "CmdShell.bat";
                        p.StartInfo.Arguments = string.Format("10");

                        p.StartInfo.CreateNoWindow = false;
                        p.Start();
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine("Exception Occurred :{0},{1}", ex.Message, ex.StackTrace);
                    }
                    // The process exits whether or not the batch file started.
                    Environment.Exit(0);
                }
            }
        }

    }
}
