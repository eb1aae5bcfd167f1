/*
 * Drives the kiosk's maintenance page, with buttons for withdrawing and depositing cash, make-up
 * orders, opening the note acceptor, restarting Windows and exiting. The cash and make-up buttons
 * first query the printer through CeShiCommControl. If the printer is not Normal, they ask the
 * operator through an OpinionText dialog before opening the matching modal window, which is owned
 * by this page's HWND. A one-second DispatcherTimer started in Page_Loaded decrements ActiveCount,
 * and every action stops it, resets the count to 90 and restarts it afterwards. The note-acceptor
 * action runs KaB on a thread-pool thread via delegate BeginInvoke, guarded by an Interlocked
 * flag, and sends its dialogs back through the Dispatcher.
 */
using TordeNia.Touch.Models;
using TordeNia.Touch.Serial;
using TordeNia.Touch.UI.UserControls;
using CCNET;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Threading;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UI.Maintain
{
    /// <summary>
    /// MainTain.xaml 的交互逻辑
    /// </summary>
    public partial class MainTain : Page
    {
        /// <summary>
        /// Countdown in seconds: TimerOnTick subtracts 1 each second and every action resets it to
        /// ActiveTime, so a value of 90 means about 90 seconds since the last reset.
        /// </summary>
        public int ActiveCount = 90;
        private const int ActiveTime = 90;
        /// <summary>
        /// Step counter for KaB's polling loop; each step sleeps 200 ms, so the limit of 25 steps
        /// is about five seconds.
        /// </summary>
        private int degree;
        private DispatcherTimer _timer = new DispatcherTimer();
        /// <summary>
        /// Result of the latest printer check, true only when CheckPrinterState returned Normal.
        /// </summary>
        private bool _isZhi;
        private AsyncEnrolldelegate _aed;
        /// <summary>
        /// 0 while idle and 1 while KaB runs; it is changed only through Interlocked so two clicks
        /// cannot start two runs at once.
        /// </summary>
        private int _kaBRunning;
        public MainTain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 取款操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Navigator_Click(object sender, RoutedEventArgs e)
        {
            // The countdown is paused for the whole modal flow and restarted on every way out,
            // including when the operator declines.
            _timer.Stop();
            ActiveCount = ActiveTime;
            CeShiCommControl.StateCode state = CeShiCommControl.CheckPrinterState();
            _isZhi = state == CeShiCommControl.StateCode.Normal;
            string description = CeShiCommControl.GetStateDescription(state, false);
            if (!_isZhi)
            {
                OpinionText text = new OpinionText(string.Format("打印机{0}，是否进行取钱操作！", description));
                HwndSource _hwndSource1;
                // Owning the dialog by this page's window keeps it above the kiosk screen; if the
                // page is not hosted in an HwndSource, the dialog opens without an owner.
                _hwndSource1 = PresentationSource.FromDependencyObject(this) as HwndSource;
                if (_hwndSource1 != null)
                {
                    System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(text);
                    helper.Owner = _hwndSource1.Handle;
                }
                bool? s = text.ShowDialog();
                // True only when ShowDialog returned false, meaning the operator declined; a null
                // or true result falls through to the withdraw window.
                if (!s.GetValueOrDefault() && s.HasValue)
                {
                    _timer.Start();
                    return;
                }

            }
            //取款设置页
            GetMoney model = new GetMoney();
            HwndSource _hwndSource;
            _hwndSource = PresentationSource.FromDependencyObject(this) as HwndSource;
            if (_hwndSource != null)
            {
                System.Windows.Interop.WindowInteropHelper helper =
                    new System.Windows.Interop.WindowInteropHelper(model);
                helper.Owner = _hwndSource.Handle;
            }

            // ShowDialog blocks until GetMoney closes, so the timer restarts only after the
            // withdrawal window is gone.
            model.ShowDialog();
            _timer.Start();
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExt_Click(object sender, RoutedEventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                Environment.Exit(0);
            }));
        }

        /// <summary>
        /// 开闭钞口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KaB_Click(object sender, RoutedEventArgs e)
        {
            // CompareExchange stores 1 only if the flag was 0 and returns the old value, so a
            // click while KaB is still running returns here; the flag is cleared in
            // AsyncCallbackImpl's finally block.
            if (Interlocked.CompareExchange(ref _kaBRunning, 1, 0) != 0)
            {
                return;
            }
            _aed = KaB;
            AsyncCallback asyncCallback = new AsyncCallback(AsyncCallbackImpl);
            // BeginInvoke runs KaB on a thread-pool thread, keeping its five-second polling loop
            // off the UI thread; AsyncCallbackImpl is called when KaB ends.
            _aed.BeginInvoke(asyncCallback, null);
        }
        private void AsyncCallbackImpl(IAsyncResult iar)
        {
            try
            {
                // The IAsyncResult from a delegate's BeginInvoke is an AsyncResult whose
                // AsyncDelegate is that delegate, which is needed to call EndInvoke.
                AsyncResult ar = (AsyncResult)iar;
                AsyncEnrolldelegate fnEnrolldelegate =
                    (AsyncEnrolldelegate)ar.AsyncDelegate;
                // EndInvoke finishes the BeginInvoke call. Any exception thrown inside KaB is
                // rethrown here, shown to the operator, and the countdown is restarted.
                int result = fnEnrolldelegate.EndInvoke(iar);
            }
            catch (Exception ex)
            {
                // This runs on the callback's worker thread; ShowMessageBox switches to the UI
                // thread itself.
                ShowMessageBox(string.Format("开闭钞口失败：{0}", ex.Message));
                Dispatcher.Invoke(new Action(() =>
                {
                    _timer.Start();
                }));
            }
            finally
            {
                // The flag is cleared whether KaB returned or threw, so the button can start a new
                // run.
                Interlocked.Exchange(ref _kaBRunning, 0);
            }
        }
        /// <summary>
        /// 委托定义
        /// </summary>
        /// <returns></returns>
        private delegate int AsyncEnrolldelegate();
        /// <summary>
        /// 异步开闭钞口与开闭卷票器同时操作
        /// </summary>
        /// <returns></returns>
        private int KaB()
        {
            // KaB runs on a worker thread; it resets the countdown before the polling window so
            // the operator gets the full time back.
            _timer.Stop();
            ActiveCount = ActiveTime;
            // degree restarts at 0 so every call gets a complete polling window.
            degree = 0;
            int in5 = 0;
            int in10 = 0;
            int in20 = 0;
            if (PaperSerial.PaperBol)
            {
                //卷票器同时操作
                Answer ans = PaperSerial.Icnet.RunCommand(CCNETCommand.SETCONFIGURATION, new byte[] { 0xff, 0xff, 156, 0, 0, 0 });
                // Each pass increments degree, sleeps 200 ms, then polls; the break comes when
                // degree reaches 25, after 24 polls and 25 sleeps, about five seconds.
                while (true)
                {
                    degree++;
                    Thread.Sleep(200);
                    if (degree >= 25)//轮下时间 超过 5秒
                    {
                        // Before leaving the loop, SETCONFIGURATION is sent again with a six-byte
                        // zeroed payload.
                        Answer ans1 = PaperSerial.Icnet.RunCommand(CCNETCommand.SETCONFIGURATION, new byte[6]);
                        break;
                    }
                    Answer result = PaperSerial.Icnet.RunCommand(CCNETCommand.POLL, CCNET_Sub_Command.NONE);
                    // A poll reply counts a note only when its first byte is 0x81; the second byte
                    // picks the counter (2, 3 or 4) and any other value is ignored. For example,
                    // replies 81 02, 81 02, 81 04 leave in5 = 2 and in20 = 1.
                    if (result.Data[0] == 0x81)
                    {
                        if (result.Data[1] == 2)
                        {
                            in5++;
                        }
                        else if (result.Data[1] == 3)
                        {
                            in10++;
                        }
                        else if (result.Data[1] == 4)
                        {
                            in20++;
                        }
                    }
                }
                //维护状态中在开钞口与关钞口之间放入的钞票算作收入
                if (in5 > 0 || in10 > 0 || in20 > 0)
                {
                    // The device record is looked up by the wsNo app setting; when it is missing,
                    // an error is shown and the method returns 1 without restarting the timer.
                    string wsNo = ConfigurationManager.AppSettings["wsNo"];
                    Model_SelfServiceDevice model = new ServiceFactory().CreateDataService().FindSelfDevice(wsNo);
                    if (model == null)
                    {
                        ShowMessageBox("自助机编号配置错误");
                        return 1;
                    }
                    // A null counter is replaced by the new count, otherwise the count is added
                    // and the sum is narrowed to short: Cash_In_5 = 3 with in5 = 2 gives 5, and
                    // null with in5 = 0 gives 0.
                    model.Cash_In_5 = (short?)(model.Cash_In_5 != null ? model.Cash_In_5 + in5 : in5);
                    model.Cash_In_10 = (short?)(model.Cash_In_10 != null ? model.Cash_In_10 + in10 : in10);
                    model.Cash_In_20 = (short?)(model.Cash_In_20 != null ? model.Cash_In_20 + in20 : in20);
                    // All three counters are written back in one UpdateDevice call.
                    bool isSava = new ServiceFactory().CreateDataService().UpdateDevice(model);
                }
            }
            else
            {
                // Dispatcher.Invoke blocks this worker until the message dialog closes;
                // ShowMessageBox's own Invoke then runs directly because it is already on the UI
                // thread.
                Dispatcher.Invoke(new Action(() =>
                {
                    ShowMessageBox("纸币器未启动！");
                }));
            }
            // Both branches reach here, so the countdown resumes after polling or after the
            // acceptor warning; 1 is returned on every path and only surfaces through EndInvoke.
            _timer.Start();
            return 1;
        }
        /// <summary>
        /// 锁定CALL提示框
        /// </summary>
        /// <param name="ShTxt"></param>
        public void ShowMessageBox(string ShTxt)
        {
            // Dispatcher.Invoke lets worker threads such as KaB's call this method; the caller
            // waits until the ShowText dialog is closed.
            Dispatcher.Invoke(new Action(() =>
            {
                ShowText _defeat = new ShowText(ShTxt);
                System.Windows.Interop.HwndSource _hwndSource;
                _hwndSource = PresentationSource.FromDependencyObject(this) as System.Windows.Interop.HwndSource;
                if (_hwndSource != null)
                {
                    System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(_defeat);
                    helper.Owner = _hwndSource.Handle;
                }

                _defeat.ShowDialog();
            }));
        }
        /// <summary>
        /// 重启系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void againStart_Click(object sender, RoutedEventArgs e)
        {
            // The timer is stopped and unhooked before the restart so no ticks fire while Windows
            // shuts down.
            _timer.Stop();
            _timer.Tick -= new EventHandler(TimerOnTick);

            // shutdown.exe -r restarts the machine after a one-second delay (-t 1); the
            // application itself is not exited here.
            Process.Start(new ProcessStartInfo { FileName = "shutdown.exe", Arguments = "-r -t 1" });
        }
        //存钱
        private void Sava_Click(object sender, RoutedEventArgs e)
        {
            // This is the same printer gate as Navigator_Click, but it opens SaveMoney; declining
            // restarts the timer and returns.
            _timer.Stop();
            ActiveCount = ActiveTime;
            CeShiCommControl.StateCode state = CeShiCommControl.CheckPrinterState();
            _isZhi = state == CeShiCommControl.StateCode.Normal;
            string description = CeShiCommControl.GetStateDescription(state, false);
            if (!_isZhi)
            {
                OpinionText text = new OpinionText(string.Format("打印机{0}，是否进行存钱操作！", description));
                HwndSource _hwndSource1;
                _hwndSource1 = PresentationSource.FromDependencyObject(this) as HwndSource;
                if (_hwndSource1 != null)
                {
                    System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(text);
                    helper.Owner = _hwndSource1.Handle;
                }
                bool? s = text.ShowDialog();
                if (!s.GetValueOrDefault() && s.HasValue)
                {
                    _timer.Start();
                    return;
                }
            }

            //存款设置页
            SaveMoney model = new SaveMoney();
            HwndSource _hwndSource;
            _hwndSource = PresentationSource.FromDependencyObject(this) as HwndSource;
            if (_hwndSource != null)
            {
                System.Windows.Interop.WindowInteropHelper helper =
                    new System.Windows.Interop.WindowInteropHelper(model);
                helper.Owner = _hwndSource.Handle;
            }
            model.ShowDialog();
            _timer.Start();
        }

        private void Dayin_Click(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 锁定CALL提示框
        /// </summary>
        /// <param name="ShTxt"></param>
        public void FuncOpinion(string ShTxt)
        {
            // Shows an OpinionText modally from any thread but discards the dialog result, so
            // callers cannot see what the operator chose.
            Dispatcher.Invoke(new Action(() =>
            {
                OpinionText _defeat = new OpinionText(ShTxt);
                System.Windows.Interop.HwndSource _hwndSource;
                _hwndSource = PresentationSource.FromDependencyObject(this) as System.Windows.Interop.HwndSource;
                if (_hwndSource != null)
                {
                    System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(_defeat);
                    helper.Owner = _hwndSource.Handle;
                }

                _defeat.ShowDialog();
            }));
        }
        /// <summary>
        /// 维护页面加载时判断打印机是否可用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The printer is checked once on load to set _isZhi; each action button checks it
            // again before use.
            _isZhi = false;
            CeShiCommControl.StateCode state = CeShiCommControl.CheckPrinterState();
            _isZhi = state == CeShiCommControl.StateCode.Normal;
            // Records this station's entry into maintenance as a park event stamped with the
            // current time.
            Model_Park_SelfServiceEvent model = new Model_Park_SelfServiceEvent();
            model.Source = "操作员";
            model.WorkStationNo = ConfigurationManager.AppSettings["wsNo"];
            model.Type1 = 1;
            model.Type2 = 11;
            model.Description = "自助机进入维护状态";
            model.CDateTime = DateTime.Now;
            bool isEvent = new ServiceFactory().CreateDataService().insertPark_Event(model);

            _timer.Interval = new TimeSpan(0, 0, 0, 1);
            // Tick is subscribed here and removed in MainTain_OnUnloaded and againStart_Click, so
            // each load followed by an unload leaves no extra handler.
            _timer.Tick += new EventHandler(TimerOnTick);
            _timer.Start();
        }

        private void TimerOnTick(object sender, EventArgs eventArgs)
        {
            // Only decrements; nothing in this class acts when the count reaches zero.
            ActiveCount--;
        }

        /// <summary>
        /// 补单
        /// 把选定闸机的入场数据插入闸机出场数据中，费用记为0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MakeUp_Click(object sender, RoutedEventArgs e)
        {
            // This is the same printer gate as the other cash buttons, with a prompt that asks
            // whether to go on to the next step.
            _timer.Stop();
            ActiveCount = ActiveTime;
            CeShiCommControl.StateCode state = CeShiCommControl.CheckPrinterState();
            _isZhi = state == CeShiCommControl.StateCode.Normal;
            string description = CeShiCommControl.GetStateDescription(state, false);
            if (!_isZhi)
            {
                OpinionText text = new OpinionText(string.Format("打印机{0}，是否进行下一步！", description));
                HwndSource _hwndSource1;
                _hwndSource1 = PresentationSource.FromDependencyObject(this) as HwndSource;
                if (_hwndSource1 != null)
                {
                    System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(text);
                    helper.Owner = _hwndSource1.Handle;
                }
                bool? s = text.ShowDialog();
                if (!s.GetValueOrDefault() && s.HasValue)
                {
                    _timer.Start();
                    return;
                }
            }
            string wsNo = ConfigurationManager.AppSettings["wsNo"];
            // Park log entries for this station are loaded before the window opens and passed to
            // MakeUp as they are.
            IEnumerable<Model_Park_SelfServiceLog> listSer = new ServiceFactory().CreateDataService().FindParkLog(wsNo);
            //补单页
            MakeUp model = new MakeUp(listSer);
            HwndSource _hwndSource;
            _hwndSource = PresentationSource.FromDependencyObject(this) as HwndSource;
            if (_hwndSource != null)
            {
                System.Windows.Interop.WindowInteropHelper helper =
                    new System.Windows.Interop.WindowInteropHelper(model);
                helper.Owner = _hwndSource.Handle;
            }
            model.ShowDialog();
            // Restarts the countdown only after the make-up window has closed.
            _timer.Start();
        }
        private void MainTain_OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Stop and unsubscribe mirror Page_Loaded, so loading the page again attaches exactly
            // one Tick handler.
            if (_timer != null)
            {
                _timer.Stop();
            _timer.Tick -= new EventHandler(TimerOnTick);
            }
        }
    }
}
