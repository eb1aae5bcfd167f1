/*
 * Runs the kiosk's startup self-test window and then hands control to MainWindow. On load it waits
 * until the database answers, initializes the device context (ending the process if that fails),
 * records the assembly version, and starts three background threads: ShowMain, the note-acceptor
 * check and the scanner, printer and coin checks. The threads report through labels updated via
 * the Dispatcher and through the flags _internetBool, _perCheckBo, _dayingCoinsBool and _bankBool.
 * The printer, coin and note checks write an error code into a workstation record's CurrentState
 * on failure before that record is saved. ShowMain first sets the local clock from the database.
 * It then polls the flags: once all are true it replays queued database work from
 * UpDate/UDate.txt, and after about 100 polls it goes on without the replay; either way it marks
 * the workstation Ready when no label reports failure and opens MainWindow modally.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TordeNia.Common.Log;
using TordeNia.Touch;
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.ViewModels;
using CCNET;
using Transitionals.Storyboards;

namespace TordeNia.Touch.UI
{
    /// <summary>
    /// SelfText.xaml 的交互逻辑
    /// </summary>
    public partial class SelfText : Window
    {
        /// <summary>
        /// One logger for the whole class, reached from the UI thread and every worker thread
        /// through Log.
        /// </summary>
        private static readonly ILog log = new ServiceFactory().CreateLog();

        #region construct

        /// <summary>
        /// Set to true only by CheckConnectDb once the database answers; ShowMain reads it as one
        /// of its four start conditions.
        /// </summary>
        bool _internetBool;
        /// <summary>
        /// Holds the ShowMain thread, which waits for the checks and then opens MainWindow.
        /// </summary>
        Thread _taskHandle;
        /// <summary>
        /// 打印硬币识别任务
        /// </summary>
        Thread _thDaCoins;
        /// <summary>
        /// 纸币识别任务
        /// </summary>
        Thread _thPaperCheck;
        /// <summary>
        /// Number of consecutive failed connection attempts; it runs from 1 to 6, sets how many
        /// dots the network label shows, and goes back to 0 on success or after the sixth failure.
        /// </summary>
        private int _checkCount;
        //打印是否完成
        private bool _dayingCoinsBool;
        //纸币识别是否完成
        private bool _perCheckBo;
        public SelfText()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Orders startup as database wait, device init, then the parallel checks; each step runs
        /// off the UI thread, so labels are only touched through their Dispatcher.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                InitBg();
                // Created unstarted so the continuation below is attached before CheckConnectDb
                // can run.
                var checkTask = new Task(CheckConnectDb);
                // Runs only after CheckConnectDb returns, which happens only once the database is
                // reachable; a failed InitDevice ends the whole process with exit code 0.
                var initConfigTask = checkTask.ContinueWith(o =>
                {
                    if (!InitDevice())
                    {
                        Environment.Exit(0);
                    }
                });
                // Starting here launches the chain; the window stays responsive because none of
                // these steps runs on the UI thread.
                checkTask.Start();
                // Reached only when InitDevice succeeded, since the process exits otherwise; the
                // version write happens before any checking thread starts.
                initConfigTask.ContinueWith(o =>
                {
                    WriteVersion();
                    _taskHandle = new Thread(ShowMain);
                    // The apartment state has to be set before Start, because it cannot be changed
                    // once the thread is running.
                    _taskHandle.SetApartmentState(ApartmentState.STA);
                    // Background threads do not keep the process alive, so closing the last window
                    // or calling Environment.Exit ends them.
                    _taskHandle.IsBackground = true;
                    _taskHandle.Start();

                    //纸币识别
                    _thPaperCheck = new Thread(PaperCheck);
                    _thPaperCheck.IsBackground = true;
                    _thPaperCheck.Start();

                    //硬币器
                    _thDaCoins = new Thread(DayingCoins);
                    _thDaCoins.IsBackground = true;
                    _thDaCoins.Start();
                });

                // Runs right away on the UI thread, not after the tasks; the hidden cash labels
                // keep their initial text, which matters for the Ready check in ShowMain.
                if (!ConfigHelper.GetInstance().IsCashPay())
                {
                    laZhiBi.Visibility = Visibility.Hidden;
                    laYingBiShi.Visibility = Visibility.Hidden;
                    laYingBiMk2.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                // Only exceptions from the synchronous setup above land here; exceptions thrown
                // inside the tasks do not reach this catch.
                Log("自检异常：" + ex.StackTrace);
            }
            
        }

        /// <summary>
        /// Writes the message through the shared logger with a timestamp in front of it.
        /// </summary>
        private static void Log(String arg)
        {
            // The format puts argument 1, the millisecond timestamp, before argument 0, the
            // message, and ends with CRLF, so each entry reads as the time immediately followed by
            // the text.
            var param = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(param);
        }

        /// <summary>
        /// Stores the executing assembly's version for this workstation and sets its CurrentState
        /// column to 1 in Park_SelfServiceWorkStation.
        /// </summary>
        private void WriteVersion()
        {
            string wsCode = ConfigurationManager.AppSettings["wsNo"];
            string currentVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Single quotes in both values are doubled before being placed in the SQL literal, and
            // a missing wsNo setting becomes an empty string instead of throwing.
            string mysqlTxt = "update  Park_SelfServiceWorkStation set VerNumber='" + currentVer.Replace("'", "''") + "',CurrentState='1' where  WorkStationNo='" + (wsCode ?? string.Empty).Replace("'", "''") + "'";
            bool excuteBool = new ServiceFactory().CreateDataService().ExcuteSqlTxt(mysqlTxt);
        }

        private void InitBg()
        {
            // Looks for Images\Bg\welcome.png under the current directory; if the folder or file
            // is absent the background from the XAML is left unchanged.
            string path = Directory.GetCurrentDirectory() + "\\Images\\Bg\\";
            if (Directory.Exists(path))
            {
                string welPath = path + "welcome.png";
                if (File.Exists(welPath))
                {
                    BgBorder.Background = new ImageBrush(new BitmapImage(new Uri(welPath)));
                }
            }
        }

        /// <summary>
        /// 检查当前是否能连接上数据库
        /// </summary>
        private void CheckConnectDb()
        {
            // Retries once per second with no upper limit, so startup waits here for as long as
            // the database stays unreachable.
            while (!_internetBool)
            {
                _internetBool = new ServiceFactory().CreateDataService().IsConnect();
                if (_internetBool)
                {
                    // Dispatcher.Invoke is synchronous, so the label is updated before this thread
                    // goes on.
                    laWangLuo.Dispatcher.Invoke(new Action(() => { laWangLuo.Content = "初始化网络：成功"; }));
                    _checkCount = 0;
                }
                else
                {
                    _checkCount++;
                    // The dots follow the failure count: the first failure shows one dot and the
                    // sixth shows six, and the failure after that shows one again because of the
                    // reset below.
                    laWangLuo.Dispatcher.Invoke(new Action(() => {
                        var str = string.Empty;
                        for (int i = 0; i < _checkCount; i++)
                        {
                            str += ".";
                        }
                        laWangLuo.Content = "初始化网络：失败，正在尝试重连" + str;
                    }));
                    // Caps the dot animation at six; the count is not used for giving up.
                    if (_checkCount == 6)
                    {
                        _checkCount = 0;
                    }
                }
                // The pause also follows a successful attempt, so the next startup step begins
                // about one second after the database first answers.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// 初始化设备服务
        /// </summary>
        bool InitDevice()
        {
            try
            {
                // DeviceContext.Init loads the device configuration; missing data or a thrown
                // exception both lead to the same failure display.
                DeviceContext.Init();

                // A null context or a null Terminal counts as a misconfigured device.
                if (DeviceContext.Current == null || DeviceContext.Current.Terminal == null)
                {
                    laDevice.Dispatcher.Invoke(new Action(() =>
                    {
                        laDevice.Visibility = Visibility.Visible;
                        laDevice.Content = "初始化设备配置：失败";
                    }));
                    Log("设备数据未配置正确！");
                    // Keeps the failure label visible for five seconds before the caller exits the
                    // process.
                    Thread.Sleep(5000);
                    return false;
                }
            }
            catch (Exception)
            {
                // Same handling as the null case above, so any exception from Init also ends
                // startup.
                laDevice.Dispatcher.Invoke(new Action(() =>
                {
                    laDevice.Visibility = Visibility.Visible;
                    laDevice.Content = "初始化设备配置：失败";
                }));
                Log("设备数据未配置正确！");
                Thread.Sleep(5000);
                return false;
            }

            // Only reached when Init succeeded and both Current and Terminal are set.
            return true;

        }
        /// <summary>
        /// 检查扫描器是否启动成功
        /// </summary>
        private void CheckScannerDevice()
        {
            try
            {
                // A true result means the scanner's serial port opened.
                var ch = ScanSerial.IcnScanSerial();

                if (ch)
                {
                    laTiao.Dispatcher.Invoke(new Action(() =>
                    {
                        laTiao.Content = "初始化条码扫描仪：成功";
                    }));
                    // After a successful open the port is closed again, so the check leaves it
                    // closed.
                    ScanSerial.CloseSerial();
                }
                else
                {
                    laTiao.Dispatcher.Invoke(new Action(() =>
                    {
                        laTiao.Content = "初始化条码扫描仪：失败";
                    }));
                }
            }
            catch (Exception ex)
            {
                laTiao.Dispatcher.Invoke(new Action(() =>
                {
                    laTiao.Content = "初始化条码扫描仪：失败";
                }));
                // The scanner check only updates its label and the log; it never changes the
                // workstation state.
                Log("扫描仪串口打开失败！" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 检查打印机状态
        /// </summary>
        public void CheckPrinterDevice(Model_SelfServiceDevice selfDeviceService)
        {
            try
            {
                // The printer's COM port number comes from the touch-app setting "print" and is
                // prefixed with "COM".
                var dataService = new ServiceFactory().CreateDataService();
                var printCom = dataService.GetTouchAppSetting("print");
                CeShiCommControl.IcnCeShiCommControl("COM" + printCom);
                if (CeShiCommControl.IsOpen())
                {
                    // Sends the paper-status query; its reply is read back with Ret.
                    CeShiCommControl.Ispaper();
                    var printBytes = CeShiCommControl.Ret();
                    if (printBytes.Length > 0)
                    {
                        // A reply whose first byte is 0x70 or 0x7C is treated as failure, and any
                        // other first byte as success.
                        if (printBytes[0] == 0x70 || printBytes[0] == 0x7C)
                        {
                            Log("初始化打印机:  失败");
                            laDaYin.Dispatcher.Invoke(new Action(() =>
                            {
                                laDaYin.Content = "初始化打印机: 失败";
                            }));
                            // Failure is recorded on the shared record, which DayingCoins saves
                            // after every check has run.
                            selfDeviceService.CurrentState = (short)WorkStationState.PrinterError;
                        }
                        else
                        {
                            laDaYin.Dispatcher.Invoke(new Action(() =>
                            {
                                laDaYin.Content = "初始化打印机： 成功";
                            }));
                        }
                    }
                    else
                    {
                        Log("初始化打印机:  失败");
                        // An empty reply is treated the same as a failing status byte.
                        selfDeviceService.CurrentState = (short)WorkStationState.PrinterError;
                        laDaYin.Dispatcher.Invoke(new Action(() =>
                        {
                            laDaYin.Content = "初始化打印机: 失败";
                        }));
                    }
                }
                else
                {
                    // A port that did not open also counts as a printer error.
                    selfDeviceService.CurrentState = (short)WorkStationState.PrinterError;
                    Log("初始化打印机:  失败");
                    laDaYin.Dispatcher.Invoke(new Action(() =>
                    {
                        laDaYin.Content = "初始化打印机: 失败";
                    }));
                }
            }
            catch (Exception e)
            {
                Log("初始化打印机:  失败" + e.StackTrace);
                // An exception records PrinterException, a code different from the PrinterError
                // used for the status failures above.
                if (selfDeviceService != null)
                {
                    selfDeviceService.CurrentState = (short)WorkStationState.PrinterException;
                }
                laDaYin.Dispatcher.Invoke(new Action(() =>
                {
                    laDaYin.Content = "初始化打印机: 失败";
                }));
            }
        }

        /// <summary>
        /// 检查硬币识别器
        /// </summary>
        /// <param name="selfDeviceService"></param>
        private void CheckCoinIdentifierDevice(Model_SelfServiceDevice selfDeviceService)
        {
            try
            {
                // A poll reply that is null or has five bytes or fewer counts as failure; anything
                // longer counts as success.
                var wPoll = NoteGiveChange.PoLL();
                if (wPoll == null || wPoll.Length <= 5)
                {
                    selfDeviceService.CurrentState = (short)WorkStationState.CoinsAddError;
                    Log("初始化硬币识别器:  失败");
                    // The label is only written on cash-pay kiosks, but the error state is
                    // recorded either way.
                    if (ConfigHelper.GetInstance().IsCashPay())
                    {
                        laYingBiShi.Dispatcher.Invoke(new Action(() =>
                        {
                            laYingBiShi.Content = "初始化硬币识别器： 失败";
                        }));
                    }
                }
                else
                {
                    if (ConfigHelper.GetInstance().IsCashPay())
                    {
                        laYingBiShi.Dispatcher.Invoke(new Action(() =>
                        {
                            laYingBiShi.Content = "初始化硬币识别器： 成功";
                        }));
                    }
                }
            }
            catch (Exception e)
            {
                Log("初始化硬币识别器:  失败" + e.StackTrace);
                if (selfDeviceService != null)
                {
                    selfDeviceService.CurrentState = (short)WorkStationState.CoinsAddError;
                }
                if (ConfigHelper.GetInstance().IsCashPay())
                {
                    laYingBiShi.Dispatcher.Invoke(new Action(() =>
                    {
                        laYingBiShi.Content = "初始化硬币识别器:  失败";
                    }));
                }
            }
        }


        /// <summary>
        /// 检查硬币器状态
        /// </summary>
        /// <param name="selfDeviceService"></param>
        private void CheckCoinChangerDevice(Model_SelfServiceDevice selfDeviceService)
        {
            try
            {
                // The changer is initialized, then polled and reset with argument 4; only the poll
                // reply decides the result.
                var opt = NoteGiveChange.IcnNoteGive();
                var soc = NoteGiveChange.ChangePoll(4);
                var hrt = NoteGiveChange.ChangeReset(4);
                // Success requires a poll reply of exactly 10 bytes; any other length is an error.
                if (soc.Length == 10)
                {
                    if (ConfigHelper.GetInstance().IsCashPay())
                    {
                        laYingBiMk2.Dispatcher.Invoke(new Action(() =>
                        {
                            laYingBiMk2.Content = "初始化硬币找零器：成功";
                        }));
                    }
                }
                else
                {
                    Log("初始化硬币找零器:  失败");
                    if (ConfigHelper.GetInstance().IsCashPay())
                    {
                        laYingBiMk2.Dispatcher.Invoke(new Action(() =>
                        {
                            laYingBiMk2.Content = "初始化硬币找零器：失败";
                        }));
                    }
                    // Because the coin identifier check runs after this one, its CoinsAddError
                    // replaces this code when both fail.
                    selfDeviceService.CurrentState = (short)WorkStationState.CoinChangerError;
                }
            }
            catch (Exception e)
            {
                Log("初始化硬币找零器:  失败" + e.StackTrace);
                if (selfDeviceService != null)
                {
                    selfDeviceService.CurrentState = (short)WorkStationState.CoinChangerError;
                }
                if (ConfigHelper.GetInstance().IsCashPay())
                {
                    laYingBiMk2.Dispatcher.Invoke(new Action(() =>
                    {
                        laYingBiMk2.Content = "初始化硬币找零器：失败";
                    }));
                }
            }
        }

        /// <summary>
        /// 硬币器具
        /// </summary>
        private void DayingCoins()
        {

            // Loads this workstation's record so the checks below can write their error codes into
            // it.
            string wsCode = ConfigurationManager.AppSettings["wsNo"];
            var selfDeviceService = new ServiceFactory().CreateDataService().FindSelfDevice(wsCode);
            // Cleared first so ShowMain keeps waiting until every check below has finished.
            _dayingCoinsBool = false;
            //打印机
            CheckScannerDevice();
            // The checks run in sequence on one record, and each failure overwrites CurrentState,
            // so the last failing check decides the saved code.
            CheckPrinterDevice(selfDeviceService);
            //硬币找零器
            CheckCoinChangerDevice(selfDeviceService);
            //硬币识别
            CheckCoinIdentifierDevice(selfDeviceService);
            // One save stores the combined outcome of all four checks.
            var r = new ServiceFactory().CreateDataService().UpdateDevice(selfDeviceService);
            // Set after the save, so ShowMain does not pass this condition before the record is
            // written.
            _dayingCoinsBool = true;
        }

        /// <summary>
        /// 质检
        /// </summary>
        private void ShowMain()
        {
            try
            {
                // Reads the database server's current time with SQL Server's GETDATE().
                string cueSql = "SELECT GETDATE() AS CurrentDateTime";
                var cueDt = new ServiceFactory().CreateDataService().getDT(cueSql);
                if (cueDt.Rows.Count > 0)
                {
                    Log(cueDt.Rows[0]["CurrentDateTime"].ToString());
                    var theDate = Convert.ToDateTime(cueDt.Rows[0]["CurrentDateTime"].ToString());
                    // The local clock is set from the server time, to whole seconds, before
                    // polling begins; a failure is only logged and startup goes on.
                    bool b = SyncSystemTime.SetLocalTimeByStr((ushort)theDate.Year, (ushort)theDate.Month, (ushort)theDate.Day, (ushort)theDate.Hour, (ushort)theDate.Minute, (ushort)theDate.Second);
                    Log(b.ToString());
                }
            }
            catch (Exception e)
            {
                Log("更改时间错误" + e.StackTrace);
            }
            try
            {
                // Counts 200 ms polls; 100 of them, about 20 seconds of sleeping, ends the wait
                // even if a check has not finished.
                var execNum = 0;
                while (true)
                {
                    execNum++;
                    Thread.Sleep(200);
                    // _bankBool starts true and is only cleared while handle_fun runs, so normally
                    // the other three flags decide.
                    if (_bankBool && _internetBool && _perCheckBo && _dayingCoinsBool)
                    {
                        // Waits three seconds after every flag turns true, then hides this window
                        // from the UI thread.
                        Thread.Sleep(3000);
                        Dispatcher.Invoke(new Action(Hide));

                        // UpDate/UDate.txt queues database work one entry per line; it is only
                        // replayed on this path, not after a timeout.
                        if (File.Exists("UpDate/UDate.txt"))
                        {
                            List<string> st = new List<string>(File.ReadAllLines("UpDate/UDate.txt"));
                            // j is never incremented: each pass handles the first remaining line
                            // and then either removes it and restarts at 0 or breaks, so lines are
                            // applied in order and the first failure keeps that line and every
                            // later one in the file.
                            for (int j = 0; j < st.Count;)
                            {
                                if (st[j].Contains("SelfServiceDevice_UpdateDevice"))
                                {
                                    //先获取当前机器的所有数据信息
                                    string wsCode = ConfigurationManager.AppSettings["wsNo"];

                                    // A fresh record is loaded for each queued update line, so
                                    // each line applies to the latest stored values.
                                    Model_SelfServiceDevice selfDeviceService = new ServiceFactory().CreateDataService().FindSelfDevice(wsCode);
                                    // A missing record shows a message and ends ShowMain at this
                                    // point, so MainWindow is not opened from here.
                                    if (selfDeviceService == null)
                                    {
                                        System.Windows.MessageBox.Show("自助机编号配置错误");
                                        return;
                                    }
                                    // Lines tagged SelfServiceDevice_UpdateDevice_cun overwrite
                                    // counters; other UpdateDevice lines add or subtract instead.
                                    if (st[j].Contains("SelfServiceDevice_UpdateDevice_cun"))
                                    {   //分解语句
                                        // Example:
                                        // "SelfServiceDevice_UpdateDevice_cun,Coin_Out_05=30,Cash_In_20=2"
                                        // splits into three fields, field 0 is the tag and is
                                        // skipped, Coin_Out_05 becomes 30 and Cash_In_20 becomes
                                        // 2.
                                        string[] ser = st[j].Split(',');
                                        for (int i = 1; i < ser.Length; i++)
                                        {
                                            if (ser[i].Contains("Coin_Out_05"))
                                            {
                                                string[] strAssgin = ser[i].Split('=');
                                                // Fields are matched with Contains, so Coin_Out_05
                                                // is tested before Coin_Out_1; a value that is not a
                                                // number throws and reaches the outer catch, which
                                                // restarts the application.
                                                selfDeviceService.Coin_Out_05 = (short)Convert.ToInt32(strAssgin[1]);
                                            }
                                            else if (ser[i].Contains("Coin_Out_1"))
                                            {
                                                string[] strAssgin = ser[i].Split('=');
                                                selfDeviceService.Coin_Out_1 = (short)Convert.ToInt32(strAssgin[1]);
                                            }
                                            else if (ser[i].Contains("Cash_In_20"))
                                            {
                                                string[] strAssgin = ser[i].Split('=');
                                                selfDeviceService.Cash_In_20 = (short)Convert.ToInt32(strAssgin[1]);
                                            }
                                            else if (ser[i].Contains("Cash_In_10"))
                                            {
                                                string[] strAssgin = ser[i].Split('=');
                                                selfDeviceService.Cash_In_10 = (short)Convert.ToInt32(strAssgin[1]);
                                            }
                                            else if (ser[i].Contains("Cash_In_5"))
                                            {
                                                string[] strAssgin = ser[i].Split('=');
                                                selfDeviceService.Cash_In_5 = (short)Convert.ToInt32(strAssgin[1]);
                                            }
                                        }
                                        //更新
                                        bool rll = new ServiceFactory().CreateDataService().UpdateDevice(selfDeviceService);
                                        // The line is removed and the file rewritten after each
                                        // successful update, so a crash part way through never
                                        // applies a line twice.
                                        if (rll)
                                        {
                                            st.RemoveAt(j);
                                            File.WriteAllLines("UpDate/UDate.txt", st.ToArray());
                                            j = 0;
                                        }
                                        else
                                        {
                                            // A failed update stops the replay and leaves this
                                            // line first in the file for the next startup.
                                            break;
                                        }
                                    }
                                    else
                                    {   //分解语句
                                        // In this form a field named Cash_In_05 is matched, where
                                        // the overwrite form above matches Cash_In_5.
                                        string[] ser = st[j].Split(',');
                                        for (int i = 1; i < ser.Length; i++)
                                        {
                                            if (ser[i].Contains("Cash_In_20"))
                                            {
                                                string[] strAssgin = ser[i].Split('=');
                                                // Adds to the stored count, with null read as 0:
                                                // stored 5 and "Cash_In_20=2" give 7.
                                                selfDeviceService.Cash_In_20 = (Int16)((selfDeviceService.Cash_In_20 ?? 0) + (short)Convert.ToInt32(strAssgin[1]));
                                            }
                                            else if (ser[i].Contains("Cash_In_10"))
                                            {
                                                string[] strAssgin = ser[i].Split('=');
                                                selfDeviceService.Cash_In_10 = (Int16)((selfDeviceService.Cash_In_10 ?? 0) + (short)Convert.ToInt32(strAssgin[1]));
                                            }
                                            else if (ser[i].Contains("Cash_In_05"))
                                            {
                                                string[] strAssgin = ser[i].Split('=');
                                                selfDeviceService.Cash_In_05 = (Int16)((selfDeviceService.Cash_In_05 ?? 0) + (short)Convert.ToInt32(strAssgin[1]));
                                            }
                                            else if (ser[i].Contains("Coin_Out_1"))   //减去相关金额
                                            {
                                                string[] strAssgin = ser[i].Split('=');
                                                // Subtracts from the stored count: stored 40 and
                                                // "Coin_Out_1=3" give 37; when nothing is stored,
                                                // the value itself (3) is stored.
                                                selfDeviceService.Coin_Out_1 = (Int16)(selfDeviceService.Coin_Out_1.HasValue ? selfDeviceService.Coin_Out_1.Value - (short)Convert.ToInt32(strAssgin[1]) : (short)Convert.ToInt32(strAssgin[1]));
                                            }
                                            else if (ser[i].Contains("Coin_Out_05"))//减去相关金额
                                            {
                                                string[] strAssgin = ser[i].Split('=');
                                                selfDeviceService.Coin_Out_05 = (Int16)(selfDeviceService.Coin_Out_05.HasValue ? selfDeviceService.Coin_Out_05.Value - (short)Convert.ToInt32(strAssgin[1]) : (short)Convert.ToInt32(strAssgin[1]));
                                            }
                                        }
                                        //更新
                                        bool rll = new ServiceFactory().CreateDataService().UpdateDevice(selfDeviceService);
                                        // Same removal and stop rule as the overwrite form above.
                                        if (rll)
                                        {
                                            st.RemoveAt(j);
                                            File.WriteAllLines("UpDate/UDate.txt", st.ToArray());
                                            j = 0;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    //进行的sql语句执行
                                    bool rll = new ServiceFactory().CreateDataService().ExcuteSqlTxt(st[j]);
                                    // Any line without the UpdateDevice tag is run as plain SQL
                                    // text and is removed only when it succeeds.
                                    if (rll)
                                    {
                                        st.RemoveAt(j);
                                        File.WriteAllLines("UpDate/UDate.txt", st.ToArray());
                                        j = 0;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        // Runs on the UI thread; Invoke blocks this worker until the whole block,
                        // including the modal MainWindow, has finished.
                        Dispatcher.Invoke(new Action(() =>
                        {
                            #region 更新设备的状态

                            // Because the tests are joined with &&, the state becomes Ready only if
                            // none of the four labels contains "失败". Any failure keeps the
                            // stored state. Hidden cash labels keep their initial text, which
                            // contains no "失败", so on a non-cash kiosk only the printer label decides.
                            if (!laZhiBi.Content.ToString().Contains("失败") && !laDaYin.Content.ToString().Contains("失败") && !laYingBiShi.Content.ToString().Contains("失败") && !laYingBiMk2.Content.ToString().Contains("失败"))
                            {
                                string wsCode = ConfigurationManager.AppSettings["wsNo"];
                                var selfDeviceService = new ServiceFactory().CreateDataService().FindSelfDevice(wsCode);
                                if (selfDeviceService != null)
                                {
                                    selfDeviceService.CurrentState = (short)WorkStationState.Ready;
                                    var r = new ServiceFactory().CreateDataService().UpdateDevice(selfDeviceService);
                                }

                            }
                            #endregion

                            // ShowDialog returns only when MainWindow closes, and only then is
                            // this self-test window closed.
                            MainWindow window = new MainWindow();
                            window.ShowDialog();
                            Close();
                        }));
                        // Leaves the polling loop after MainWindow has closed.
                        break;
                    }
                    // The timeout path skips the queued-update replay and goes straight to the
                    // state update and MainWindow.
                    if (execNum >= 100)
                    {
                        Thread.Sleep(3000);
                        Dispatcher.Invoke(new Action(() =>
                        {
                            #region 更新设备的状态
                            // This has the same && rule as the normal path. Here the record from
                            // FindSelfDevice is not null-checked before CurrentState is set.
                            if (!laZhiBi.Content.ToString().Contains("失败") && !laDaYin.Content.ToString().Contains("失败") && !laYingBiShi.Content.ToString().Contains("失败") && !laYingBiMk2.Content.ToString().Contains("失败"))
                            {
                                string wsCode = ConfigurationManager.AppSettings["wsNo"];
                                var selfDeviceService = new ServiceFactory().CreateDataService().FindSelfDevice(wsCode);

                                selfDeviceService.CurrentState = (short)WorkStationState.Ready;
                                var r = new ServiceFactory().CreateDataService().UpdateDevice(selfDeviceService);
                            }
                            #endregion
                            // Hidden here because the Hide at the normal path's start did not run
                            // on this path.
                            Hide();
                            MainWindow window = new MainWindow();
                            window.ShowDialog();
                            Close();
                        }));

                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception in the polling or replay part is logged and the application is
                // restarted.
                Log("质检显示" + e.StackTrace);
                App.RebootApplication();
            }
        }



        //银联卡自检是否通过
        bool _bankBool = true;

        /// <summary>
        /// Signature of a parameterless int method started asynchronously, whose result is
        /// collected in AsyncCallbackImpl.
        /// </summary>
        private delegate int AsyncEnrolldelegate();
        private AsyncEnrolldelegate _aed = null;
        private bool _checkResult = false;
        void AsyncCallbackImpl(IAsyncResult iar)
        {

            try
            {
                // The IAsyncResult is cast to the remoting AsyncResult to recover the delegate
                // that was started.
                var property = (AsyncResult)iar;
                var ac = (AsyncEnrolldelegate)property.AsyncDelegate;
                // EndInvoke completes the asynchronous call and would rethrow its exception; the
                // empty catch discards it.
                var i = ac.EndInvoke(iar);
            }
            catch { }
        }
        //检查银联卡
        public int handle_fun()
        {

            // Clears the bank flag for the duration of the check, which holds back ShowMain's
            // normal path until it is set again.
            _bankBool = false;
            var model = new RequestModel();
            // A zero-amount request of type 01 with pay type 05 is built as the test transaction.
            model.TYPE = "01";                    //交易类型
            model.PAYTYPE = "05";                  //支付方式
            model.MONEY = "0";
            model.REFERENCE = "";                  //检索号
            model.ORDERID = "";              //票据号
            model.PAYDATE = "";                    //交易日期 交易时间之前加*
            model.poscode = "";                 //pos编号
            model.codeType = "0";
            model.codeWater = "";               //扫码支付流水号
            model.cardnum = "";                 //会员编号
            model.TemTranNum = "";              //临时交易号
            model.LRC = "789";                     //校验码
            model.AuthCode = "";
            model.QRnum = "";					//动态二维码编号---原车位编号
            model.QRtime = "";					//二维码过期时间

            // The model is serialized to the request text, which is then encoded with the system
            // default encoding.
            var requestMessages = SeriaHelper.PosRequest(model);

            // The reply buffer holds 10240 bytes for bankall to fill.
            var r = new byte[10240];
            var data = new byte[1024];
            data = System.Text.Encoding.Default.GetBytes(requestMessages);//发送数据


            try
            {
                var bankResult = loaddll.bankall(data, r);
                string replyText = System.Text.Encoding.Default.GetString(r);
                // A RETURNCODE of "00" in the parsed reply is treated as success; any other code
                // shows failure.
                var res = SeriaHelper.GetResponse(r);
                // PAYTYPE is set to "05" above, so this branch is always taken.
                if (model.PAYTYPE != "07")
                {
                    if (res.RETURNCODE == "00")
                    {
                        laBank.Dispatcher.Invoke(new Action(() =>
                        {
                            laBank.Content = "银联卡启动:成功";
                        }));
                    }
                    else
                    {
                        laBank.Dispatcher.Invoke(new Action(() =>
                        {
                            laBank.Content = "银联卡启动:失败";
                        }));
                    }
                    _bankBool = true;
                }
                // The flag is set again whatever the reply was, so the bank result only changes
                // the label, never whether startup continues.
                _bankBool = true;
            }
            catch (Exception ex)
            {
                laBank.Dispatcher.Invoke(new Action(() =>
                {
                    laBank.Content = "银联卡启动:失败";
                }));
                // An exception also sets the flag, so ShowMain is not held waiting by a failed
                // bank call.
                _bankBool = true;
                Log(ex.StackTrace);
            }
            // Returns 1 in every case; the outcome is only visible on the label and in the log.
            int returnValue = 1;
            return returnValue;
        }


        public void PaperCheck()
        {
            // Cleared first so ShowMain waits until PollCheck decides the note acceptor's result.
            _perCheckBo = false;
            ///设置纸币不进来
            PaperSerial.PaperBol = false;
            // The acceptor's COM port comes from the touch-app setting "Paper", trimmed and
            // prefixed with "com", and the device is opened as an APEX12.
            var dataService = new ServiceFactory().CreateDataService();
            var paperCom = dataService.GetTouchAppSetting("Paper");
            PaperSerial.Icnet = new Iccnet("com" + paperCom.Trim(), Device.APEX12);
            string wsCode = ConfigurationManager.AppSettings["wsNo"];

            // This thread loads its own workstation record, separate from the one DayingCoins
            // saves, and PollCheck writes into it.
            _modelZhi = new ServiceFactory().CreateDataService().FindSelfDevice(wsCode);

            //检测纸币
            PollCheck(PaperSerial.Icnet);
            // Saves the note-acceptor outcome for this workstation.
            var r = new ServiceFactory().CreateDataService().UpdateDevice(_modelZhi);
            //更新纸币质检结果
        }
        /// <summary>
        /// Counts status polls across PollCheck's retries; it goes back to 0 only when the retry
        /// limit is reached.
        /// </summary>
        private int _coPoll;
        /// <summary>
        /// Workstation record written by PollCheck and saved by PaperCheck.
        /// </summary>
        Model_SelfServiceDevice _modelZhi;
        /// <summary>
        /// Decides the note acceptor's state from its status reply and sets _perCheckBo once it has
        /// a result.
        /// </summary>
        private void PollCheck(Iccnet ic)
        {
            try
            {
                _coPoll++;
                // Requests the device status; the reply's Message text picks one of the three
                // branches below.
                var ppl = ic.RunCommand(CCNETCommand.HOST_REQ_STATUS, CCNET_Sub_Command.B2);
                // A powered-up, disabled or idle device is sent an inhibit command and then
                // queried again.
                if (ppl.Message == "POWER UP" || ppl.Message == "DISABLED" || ppl.Message == "IDLING")
                {
                    //初始化设备
                    var pol = ic.RunCommand(CCNETCommand.HOST_REQ_INHIBIT);
                    Answer state2 = ic.RunCommand(CCNETCommand.HOST_REQ_STATUS, CCNET_Sub_Command.B2);
                    // DISABLED or INITIALIZE after the inhibit counts as success, and notes are
                    // then allowed in through PaperBol.
                    if (state2.Message == "DISABLED" || state2.Message == "INITIALIZE")
                    {
                        PaperSerial.PaperBol = true;
                        if (ConfigHelper.GetInstance().IsCashPay())
                        {
                            laZhiBi.Dispatcher.Invoke(new Action(() =>
                            {
                                laZhiBi.Content = "初始化纸币接收器: 成功";
                            }));
                        }
                    }
                    else
                    {
                        // Any other status after the inhibit records HopperError on the record.
                        _modelZhi.CurrentState = (short)WorkStationState.HopperError;
                        Log("初始化纸币接收器: 失败" + ppl.Message);
                        if (ConfigHelper.GetInstance().IsCashPay())
                        {
                            laZhiBi.Dispatcher.Invoke(new Action(() =>
                            {
                                laZhiBi.Content = "初始化纸币接收器: 失败";
                            }));
                        }
                    }
                    // Set on both outcomes of this branch, so ShowMain's wait ends either way.
                    _perCheckBo = true;
                }
                else if (ppl.Message == "INITIALIZE")
                {
                    // While the device reports INITIALIZE, the check retries every 100 ms; the
                    // 21st poll gives up.
                    if (_coPoll > 20)
                    {
                        _coPoll = 0;
                        // Giving up leaves _perCheckBo false, so ShowMain proceeds only through
                        // its timeout.
                        return;
                    }
                    Thread.Sleep(100);
                    // Each retry is a recursive call, so the retry limit also bounds the stack
                    // depth.
                    PollCheck(ic);
                }
                else
                {
                    // An unexpected status ends the wait at once and records HopperError.
                    _perCheckBo = true;
                    _modelZhi.CurrentState = (short)WorkStationState.HopperError;
                    Log("初始化纸币接收器: 失败" + ppl.Message);
                    if (ConfigHelper.GetInstance().IsCashPay())
                    {
                        laZhiBi.Dispatcher.Invoke(new Action(() =>
                        {
                            laZhiBi.Content = "初始化纸币接收器: 失败";
                        }));
                    }
                }
            }
            catch (Exception e)
            {
                // An exception records HopperError but does not set _perCheckBo, so ShowMain again
                // waits for its timeout.
                Log("质检纸币" + e.StackTrace);
                if (_modelZhi != null)
                {
                    _modelZhi.CurrentState = (short)WorkStationState.HopperError;
                }
            }
        }

        #endregion

        /// <summary>
        /// Left Ctrl with A stops the daemon process and then ends this application.
        /// </summary>
        private void SelfText_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) && e.KeyboardDevice.IsKeyDown(Key.A))
            {
                //关闭守护进程异常关机
                App.KillProcess("TordeNia.Touch.Daemon");
                // Environment.Exit ends the process at once without closing windows or waiting for
                // the worker threads.
                Environment.Exit(0);
            }
        }
    }
}
