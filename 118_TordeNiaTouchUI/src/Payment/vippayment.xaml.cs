/*
 * Runs a kiosk page that reads a plate number and a calculation end time from its own navigation
 * URI, queries a remote charge service for the parking fee on a thread-pool thread, and shows the
 * result in labels. When a fee is due, it starts a background loop that polls a serial scanner.
 * Each scanned code, or a code typed into tbMultiLine and confirmed with Return, is sent to the
 * member lookup service. When the member deduction brings the amount to zero, the charge is
 * committed, a local record is inserted, and the page returns to Default.xaml. A one-second
 * DispatcherTimer counts down and sends the kiosk home at zero; the UI thread, the async fee call
 * and the scanner thread share _payRocord, _mengetCon and _boErweima.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Media;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using TordeNia.Common.Log;
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.UserControls;
using TordeNia.Touch.UI.ViewModels;
using Newtonsoft.Json.Linq;

namespace TordeNia.Touch.UI.Payment
{
    /// <summary>
    /// VIPPayment.xaml 的交互逻辑
    /// </summary>
    public partial class VIPPayment : Page
    {
        #region
        /// <summary>
        /// Init is deferred to the Loaded event because it reads NavigationService and touches
        /// named controls, and both need the page to be hosted in a navigation container first.
        /// </summary>
        public VIPPayment()
        {
            this.InitializeComponent();
            this.Loaded += (sender, e) =>
            {
                Init();
            };
        }
        /// <summary>
        /// The plate pattern captures everything from "plateNo=" to the end of the URI, so plateNo
        /// must be the last query parameter. The time pattern stops before the next '&amp;'. For
        /// "...?strTime=X&amp;plateNo=Y", the plate text is Y and the time text is X, both still
        /// URL-encoded.
        /// </summary>
        void Init()
        {
            try
            {
                // Without a navigation host, the fields keep their previous values. On a first
                // load _plateNo is still empty, so the check below stops the flow.
                if (this.NavigationService != null)
                {
                    Uri myUri = this.NavigationService.CurrentSource;
                    _strUrl = HttpHelper.ZZhq(myUri.ToString(), "plateNo=(.*?$)");
                    string strTime = HttpHelper.ZZhq(myUri.ToString(), "strTime=(.*?[^&]+)");
                    // _strUrl keeps the encoded plate so BtnVX_Click and BtnXianjin_Click can
                    // forward it unchanged. Only the GB2312-decoded copies are displayed and sent
                    // to the charge service.
                    string plateNo = HttpHelper.UrlDecode(_strUrl, "GB2312"); //车牌号
                    string calcEndTime = HttpHelper.UrlDecode(strTime, "GB2312");
                    _plateNo = plateNo;
                    _calcendtime = calcEndTime;
                }
                // An empty decoded plate means the query string could not be read. The message is
                // shown and the page heads home before any fee request or countdown is started.
                if (string.IsNullOrEmpty(_plateNo))
                {
                    ShowMessageBox("获取缴费信息失败");
                    var homeUri = string.Format("\\Default.xaml");
                    if (this.NavigationService != null) this.NavigationService.Navigate(new Uri(homeUri, UriKind.Relative));
                    return;
                }
                // Reached only with a non-empty plate. It starts the asynchronous fee query and
                // the countdown timer.
                OneLoaded();
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged. If the failure happens before OneLoaded, no
                // timer is running and the page stays on screen as it is.
                Log(ex.StackTrace);
            }
        }
        /// <summary>
        /// Static, so every instance of the page writes through the same logger. Log adds the
        /// timestamp before writing.
        /// </summary>
        private static readonly ILog log = new ServiceFactory().CreateLog();
        /// <summary>
        /// Ticks on the dispatcher of the thread that built the page, once per second after
        /// OneLoaded starts it. It is stopped in Release, in SetVip, and when the countdown reaches
        /// zero.
        /// </summary>
        private readonly DispatcherTimer _disTimer = new DispatcherTimer();
        private readonly SoundPlayer _player = null;
        /// <summary>
        /// Matches RetCon's signature so RetCon can run through BeginInvoke. The arguments are the
        /// service URL, the sign value, the credential type, the credential (the plate), the
        /// workstation number and the calculation end time.
        /// </summary>
        private delegate int AsyncEnrolldelegate(string serverUrl, string pk, int credentialType, string credential
            , string wsNo, string JiaoFTime);
        /// <summary>
        /// Holds the delegate between BeginInvoke in OneLoaded and EndInvoke in AsyncCallbackImpl.
        /// </summary>
        private AsyncEnrolldelegate _aed;
        /// <summary>
        /// Loop condition for StrErweima. A full deduction and Release set it to false;
        /// ReloadPage_Click sets it back to true before calling Init again.
        /// </summary>
        private bool _boErweima = true;
        /// <summary>
        /// Decoded strTime value. It is sent with the fee query and copied into the query string of
        /// the next payment page.
        /// </summary>
        private string _calcendtime = "";
        /// <summary>
        /// Read from the touch settings in OneLoaded and reused by every member lookup and every
        /// commit. Both stay empty until OneLoaded has run.
        /// </summary>
        private string _chargeUrl = "";
        /// <summary>
        /// Seconds left before the page goes home on its own. Each tick shows the value and then
        /// decrements it, so starting at 150 the label counts 150 down to 1 and the 151st tick
        /// navigates.
        /// </summary>
        private int _countSecond = 150;
        /// <summary>
        /// Number of successful member lookups since the last OneLoaded. A value above zero tells
        /// SetVip and the countdown that a partial member deduction must be committed.
        /// </summary>
        private int _mengetCon = 0;
        /// <summary>
        /// Scanner polling thread started by RetCon. SetVip and ReloadPage_Click abort it.
        /// </summary>
        private Thread _paperShao;
        /// <summary>
        /// Created in RetCon on the worker thread and filled from the fee reply, then partly
        /// overwritten by each member lookup. The commit calls read it, so it is null until RetCon
        /// has started.
        /// </summary>
        private Model_PayCostRocord _payRocord;
        private string _plateNo = "";
        private string _sign = "";
        /// <summary>
        /// URL-encoded plate taken straight from the URI; see Init.
        /// </summary>
        private string _strUrl = "";
        /// <summary>
        /// 核对缴费会员信息
        /// </summary>
        private void OneLoaded()
        {
            // The focus puts typed or reader-entered characters into tbMultiLine, so Return
            // reaches Page_KeyUp with the code in the box.
            this.tbMultiLine.Focus();  //订单号获取设置焦点 每次进入页面都先删除订单号

            this.tbMultiLine.Text = "";
            // Resetting the count keeps a reload from committing deductions counted before it.
            _mengetCon = 0;
            int cardType = 0;
            String value = "";
            this.txtCarNum.Content = _plateNo;
            // The credential type is fixed at 1 and the credential is the plate, so the fee is
            // always looked up by plate number.
            cardType = 1;
            value = _plateNo;
            try
            {
                IDataService dataService = new ServiceFactory().CreateDataService();
                string isCarSharePay = dataService.GetTouchAppSetting("IsCashPay");
                // Only the exact setting "1" keeps the cash button. Any other value, including a
                // missing setting, hides it.
                if (!string.Equals(isCarSharePay, "1"))
                {
                    BtnXianjin.Visibility = Visibility.Collapsed;
                }
                _chargeUrl = dataService.GetTouchAppSetting("ChargeUrl");
                _sign = dataService.GetTouchAppSetting("sign");
                // Read from the appSettings section of the application config. It is null when the
                // key is absent.
                string wsNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                _aed = new AsyncEnrolldelegate(RetCon);
                AsyncCallback callback = new AsyncCallback(AsyncCallbackImpl);
                // RetCon runs on a thread-pool thread so the page stays responsive; it marshals
                // every UI change through the Dispatcher. Delegate BeginInvoke exists only on .NET
                // Framework; on .NET Core it throws PlatformNotSupportedException.
                _aed.BeginInvoke(_chargeUrl, _sign, cardType, value, wsNo, _calcendtime, callback, null);
                // The countdown starts at once, in parallel with the fee request, so the time the
                // request takes is counted against the 150 seconds.
                _disTimer.Interval = new TimeSpan(0, 0, 0, 1);
                // Each call to OneLoaded adds one Tick subscription. Release, SetVip and the zero
                // branch of disTimer_Tick remove it again.
                _disTimer.Tick += disTimer_Tick;
                _disTimer.Start();
            }
            catch (Exception ex)
            {
                // If this fires before _disTimer.Start, the page remains without a countdown.
                Log("会员加载数据异常" + ex.Message);
            }
        }
        /// <summary>
        /// 当前系统消息框
        /// </summary>
        /// <param name="ShTxt">提示消息</param>
        public void ShowMessageBox(string ShTxt)
        {
            // Dispatcher.Invoke lets the worker and scanner threads call this directly. Because
            // ShowDialog is modal, the calling thread blocks until the user closes the dialog.
            this.Dispatcher.Invoke(new Action(delegate
            {
                //消息框的初始化
                ShowText showmsg = new ShowText(ShTxt);
                //将自己窗口指定为showmsg窗体的父窗口
                System.Windows.Interop.HwndSource source = PresentationSource.FromDependencyObject(this) as System.Windows.Interop.HwndSource;
                // When the page is shown in a window with an HwndSource, that window becomes the
                // dialog's owner, which keeps the dialog in front of it. Otherwise the dialog
                // opens without an owner.
                if (source != null)
                {
                    var helper = new System.Windows.Interop.WindowInteropHelper(showmsg);
                    helper.Owner = source.Handle;
                }

                showmsg.ShowDialog();
            }
                ));
        }
        /// <summary>
        /// Runs on a thread-pool thread after RetCon finishes. EndInvoke completes the call and
        /// rethrows anything RetCon let escape, which is then only logged. The returned value is
        /// not used.
        /// </summary>
        private void AsyncCallbackImpl(IAsyncResult iar)
        {
            try
            {
                AsyncResult ar = iar as AsyncResult;
                AsyncEnrolldelegate ed = (AsyncEnrolldelegate)ar.AsyncDelegate;
                int result = ed.EndInvoke(iar);
            }
            catch (Exception ex)
            {
                Log(ex.StackTrace);
            }
        }
        /// <summary>
        /// Queries the fee by plate. On a failed status, it shows the service message and goes
        /// home. On success, when FreeSubmit is "0" and the fee text is zero, it commits at once
        /// and goes home. Otherwise it fills _payRocord and the labels, then either leaves for a
        /// zero fee or plays the prompt and starts the scanner thread. It returns 1 on every path
        /// shown, including the exception path.
        /// </summary>
        private int RetCon(string chargeUrl, string sign, int credentialtype, string credential, string wsNo, string jiaoFtime)
        {
            try
            {
                //根据获取的卡号到远程调用接口获取信息 parkcost String 订单金额
                _payRocord = new Model_PayCostRocord();
                // The record always stores type 1, whatever credentialtype was passed; OneLoaded
                // passes 1 as well.
                _payRocord.credentialtype = 1;
                _payRocord.credential = credential; 
                // The reply's Data is cast to JsonPacket and then JObject. A reply of another type
                // makes the cast throw, which ends in the catch below with "获取缴费信息异常" and a return
                // home.
                TordeNia.Touch.Common.ResJsonPacket aa = CaCenterUtil.CalcParkChargeInfo(chargeUrl, sign, credentialtype, credential, wsNo, jiaoFtime);
        
                if (aa.Status)
                {
                    JObject jo = (JObject)((TordeNia.Touch.Common.JsonPacket)aa).Data;
                    // This runs on a worker thread, so the image is switched through its
                    // Dispatcher.
                    this.ImgCard.Dispatcher.Invoke(new Action(() =>
                    {
                        this.ImgCard.Visibility = System.Windows.Visibility.Visible;
                    }));
                    // Read straight from sys_infoset with SQL. Only the text "0" enables the
                    // immediate commit of a free stay. Any other value, or no row, sends even a
                    // zero fee down the general path.
                    string ssd = new ServiceFactory().CreateDataService().ExcuteSqlOneValue("select ItemValue from sys_infoset where systype='Parking' and ItemName='FreeSubmit'");
                    var dataService = new ServiceFactory().CreateDataService();
                    if (ssd == "0")
                    {
                        // The fee is compared as text, so only "0.00" and "0" count. A reply of
                        // "0.0" would fall through to the general path.
                        if (jo["parkcost"].ToString() == "0.00" || jo["parkcost"].ToString() == "0")
                        {
                            if (_payRocord != null)
                            {
                                // The arguments are positional and must match
                                // CommitParkChargeInfo: calcendtime, numno, carno, the "entertime"
                                // key (the general path uses "calcstarttime"), parkcost, amount,
                                // pay type 2, empty order and third-party ids, now, "0", and the
                                // reply's calcId.
                                var commitResult = TordeNia.Touch.Common.CaCenterUtil.CommitParkChargeInfo(chargeUrl, sign,
                                _payRocord.credentialtype, _payRocord.credential,
                                Convert.ToDateTime(jo["calcendtime"].ToString()), jo["numno"].ToString(), jo["carno"].ToString(), Convert.ToDateTime(jo["entertime"].ToString()), Convert.ToDecimal(jo["parkcost"].ToString()), Convert.ToDecimal(jo["amount"].ToString()), 2, "", "", DateTime.Now, "0", jo["calcId"].ToString());
                                if (commitResult != null)
                                {
                                    if (commitResult.Status)
                                    {
                                        Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交成功");
                                    }
                                    else
                                    {
                                        Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败");
                                    }
                                }
                                else
                                {
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败");
                                }
                                // Hides the loading overlay. The navigation below then leaves the
                                // page.
                                this._loading.Dispatcher.Invoke(new Action(() =>
                                {
                                    this._loading.Visibility = Visibility.Hidden;
                                }));
                            }
                            // Only this exact service message produces the free-parking text. Any
                            // other message is shown as it stands. Both branches go home.
                            if (aa.Message == "正常计费返回")
                            {

                                // Invoke blocks this worker until the modal dialog closes.
                                // Navigation therefore waits for the user.
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    ShowMessageBox("免费停车时长内");
                                    var homeUri = string.Format("\\Default.xaml");
                                    if (this.NavigationService != null) this.NavigationService.Navigate(new Uri(homeUri, UriKind.Relative));
                                }));
                            }
                            else
                            {

                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    ShowMessageBox(aa.Message);
                                    var homeUri = string.Format("\\Default.xaml");
                                    if (this.NavigationService != null) this.NavigationService.Navigate(new Uri(homeUri, UriKind.Relative));
                                }));
                            }
                            //界面不计费时直接关闭
                            return 1;
                        }
                    }
                    // General path. The record takes its entry time from "calcstarttime", and
                    // Convert.ToDateTime parses with the current culture.
                    _payRocord.calcendtime = Convert.ToDateTime(jo["calcendtime"].ToString());
                    _payRocord.numno = jo["numno"].ToString();
                    _payRocord.carno = jo["carno"].ToString();
                    _payRocord.entertime = Convert.ToDateTime(jo["calcstarttime"].ToString());
                    // A non-numeric parkcost makes Convert throw. The catch below then shows
                    // "获取缴费信息异常" and goes home.
                    _payRocord.parkcost = Convert.ToDecimal(jo["parkcost"].ToString());
                    _payRocord.payType = 2;
                    _payRocord.cardInId = jo["cardInId"].ToString();
                    _payRocord.amount = jo["amount"].ToString();
                    // BeginInvoke queues the label updates and returns at once, so the zero check
                    // below can run before the labels show the new values.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        txtMember.Content = jo["scoreDiscount"].ToString();
                        this.LaScoreDiscount.Content = jo["scoreDiscount"].ToString();
                        txtCardNu.Content = jo["numno"].ToString();
                        txtQianMoney.Content = jo["parkcost"].ToString();
                        this.labParkcost.Content = jo["parkcost"].ToString();
                        // parktime is taken as minutes. With 135 the span is 2.25 hours and the
                        // label shows "2小时15分钟". With 1500 it shows "25小时0分钟", because TotalHours
                        // is used rather than Hours.
                        TimeSpan span = new TimeSpan(0, Convert.ToInt32(jo["parktime"].ToString()), 0);
                        dateStart.Content = jo["calcstarttime"].ToString(); //开始时间赋值
                        dateEnd.Content = jo["calcendtime"].ToString();   //结束时间赋值
                        txtReceipt.Content = jo["billDiscount"].ToString();   //应收金额赋值
                        this.LabAmount.Content = jo["amount"].ToString();
                        txtParktime.Content = (int)span.TotalHours + "小时" + span.Minutes + "分钟";  //停车时间赋值
                    }));
                    // Only the exact texts "0.00" and "0" count here, as in the check above. Such a
                    // fee is announced and the page left without committing anything.
                    if (jo["parkcost"].ToString() == "0.00" || jo["parkcost"].ToString() == "0")
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            ShowMessageBox("缴费金额为0，不需要缴费！");
                            var homeUri = string.Format("\\Default.xaml");
                            if (this.NavigationService != null) this.NavigationService.Navigate(new Uri(homeUri, UriKind.Relative));
                        }));
                    }
                    else
                    {
                        // The relative path resolves against the process working directory. Play
                        // returns without waiting for the sound to finish.
                        string vv = "voice/会员请先在下方刷卡或扫码.wav";
                        SoundPlayer player = new SoundPlayer(vv);
                        player.Play();
                        // orderNo is set only on this path. Both StrErweima and Page_KeyUp need a
                        // non-empty orderNo before they query a member.
                        _payRocord.orderNo = jo["orderNo"].ToString();   //把订单号给到_payRocord
                        Thread.Sleep(300);

                        // IsBackground lets the process exit even while the thread is still
                        // polling the scanner.
                        this._paperShao = new Thread(StrErweima);
                        this._paperShao.IsBackground = true;
                        this._paperShao.Start();       //启动扫码线程
                        // Hiding the overlay comes last, after orderNo is set, because Page_KeyUp
                        // accepts Return only once _loading is Hidden.
                        this._loading.Dispatcher.Invoke(new Action(
                          () =>
                          {
                              this._loading.Visibility = Visibility.Hidden;
                          }));
                    }
                    return 1;
                }
                else
                {
                    // Status false: the service message is shown and the kiosk goes home.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        ShowMessageBox(aa.Message);
                        var homeUri = string.Format("\\Default.xaml");
                        if (this.NavigationService != null) this.NavigationService.Navigate(new Uri(homeUri, UriKind.Relative));
                    }));
                    return 1;
                }
            }
            catch (Exception ex)
            {
                // Parse errors, cast errors and failed calls all end here. Returning 1 lets
                // AsyncCallbackImpl complete normally.
                Log("获取缴费异常：" + ex.Message);
                this.Dispatcher.Invoke(new Action(() =>
                {
                    ShowMessageBox("获取缴费信息异常");
                    var homeUri = string.Format("\\Default.xaml");
                    if (this.NavigationService != null) this.NavigationService.Navigate(new Uri(homeUri, UriKind.Relative));
                }));
                return 1;
            }
        }
        /// <summary>
        /// 日志记录
        /// </summary>
        /// <param name="arg"></param>
        private static void Log(string arg)
        {
            // The timestamp (yyyy-MM-dd HH:mm:ss.fff) is written first with no separator, followed
            // by the message and a CRLF.
            String LogTxt = String.Format("{1}{0}\r\n", arg,
           DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(LogTxt);
        }
        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Null becomes an empty string. Any other value is turned to text with each single
            // quote doubled, so O'Neil becomes O''Neil. Only the string columns of the fallback
            // SQL line go through this.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// Polls the scanner every 300 ms while _boErweima is true and handles each read like
        /// Page_KeyUp. A full deduction commits, stores a record and goes home; a partial one
        /// leaves the loop running for another card. If IcnScanSerial returns false, the thread
        /// ends at once and only typed entry remains.
        /// </summary>
        private void StrErweima()
        {
            try
            {
                var re = ScanSerial.IcnScanSerial();
                if (!re)
                {
                    return;
                }
                while (_boErweima)
                {
                    Thread.Sleep(300);
                    byte[] date = ScanSerial.chu();
                    // An empty or null read means nothing was scanned during this interval.
                    if (date == null || date.Length == 0)
                    {
                        continue;
                    }
                    // Encoding.Default is the system ANSI code page on .NET Framework, so the same
                    // bytes can decode differently on machines with other regional settings.
                    string getMeat = System.Text.Encoding.Default.GetString(date);       //扫码得到的内容转换成字符串
                    Log("扫码得到会员卡号" + getMeat);
                    if (!string.IsNullOrEmpty(getMeat))
                    {
                        // Only the text before the first carriage return is used. "12345\r\n"
                        // gives "12345".
                        string[] meatss = getMeat.Split('\r');
                        // Invoke blocks this thread until the UI thread has set the text.
                        this.tbMultiLine.Dispatcher.Invoke(new Action(() =>
                        {
                            tbMultiLine.Text = meatss[0];              //把扫码得到的内容放置到TextBook中

                        }));
                        if (!string.IsNullOrEmpty(meatss[0]) && !string.IsNullOrEmpty(_payRocord.orderNo))
                        {
                            // Lookup arguments: service URL, sign, the order number from the fee
                            // reply, the scanned code, and "0".
                            var aa = TordeNia.Touch.Common.CaCenterUtil.GetMember(_chargeUrl, _sign, _payRocord.orderNo, meatss[0], "0");
                            if (aa.Status)
                            {
                                // Only successful lookups are counted. SetVip and the countdown
                                // commit a partial deduction only when this count is above zero.
                                _mengetCon++;
                                JObject jo = (JObject)((TordeNia.Touch.Common.JsonPacket)aa).Data;
                                // Assigning calcendtime to itself keeps the value from the fee
                                // reply; the member reply's calcendtime is not stored.
                                this._payRocord.calcendtime = this._payRocord.calcendtime;
                                this._payRocord.numno = jo["numno"].ToString();
                                this._payRocord.carno = jo["carno"].ToString();
                                this._payRocord.entertime = Convert.ToDateTime(jo["calcstarttime"].ToString());
                                this._payRocord.parkcost = Convert.ToDecimal(jo["parkcost"].ToString());
                                this._payRocord.payType = 2;
                                this._payRocord.cardInId = jo["cardInId"].ToString();
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    LaScoreDiscount.Content = jo["scoreDiscount"].ToString();
                                    txtMember.Content = jo["scoreDiscount"].ToString();
                                    txtMember.Focus();
                                    txtCardNu.Content = jo["numno"].ToString();
                                    txtQianMoney.Content = jo["parkcost"].ToString();
                                    this.labParkcost.Content = jo["parkcost"].ToString();
                                    TimeSpan span = new TimeSpan(0, Convert.ToInt32(jo["parktime"].ToString()), 0);
                                    dateStart.Content = jo["calcstarttime"].ToString(); //开始时间赋值
                                    // Here the end-time label takes the stored record value.
                                    // Page_KeyUp shows the member reply's calcendtime instead.
                                    dateEnd.Content = this._payRocord.calcendtime;   //结束时间赋值
                                    txtReceipt.Content = jo["billDiscount"].ToString();   //应收金额赋值
                                    this.LabAmount.Content = jo["amount"].ToString();
                                    txtParktime.Content = (int)span.TotalHours + "小时" + span.Minutes + "分钟";  //停车时间赋值
                                }));
                                // The remaining amount is compared as text, "0.00" or "0", the
                                // same way as the fee checks in RetCon. Any other value counts as
                                // money still owed.
                                if (jo["amount"].ToString() == "0.00" || jo["amount"].ToString() == "0")
                                {
                                    JObject jobj = jo;
                                    Park_SelfchargeRecord park_Record = new Park_SelfchargeRecord();
                                    // The labels are read on the UI thread. FeeAmount, Aeceivable
                                    // and ScoreDiscount all come from the scoreDiscount label, and
                                    // Aeceivable2 from the parkcost label. Non-numeric label text
                                    // throws into the outer catch.
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        park_Record.CardNo = txtCardNu.Content.ToString();
                                        park_Record.CardID = txtCardNu.Content.ToString();
                                        park_Record.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                                        park_Record.ChargeTime = DateTime.Now;
                                        park_Record.Aeceivable2 = Convert.ToDecimal(txtQianMoney.Content.ToString());
                                        park_Record.FeeAmount2 = Convert.ToDouble(jobj["amount"].ToString());
                                        park_Record.Aeceivable = Convert.ToDecimal(txtMember.Content.ToString());
                                        park_Record.FeeAmount = Convert.ToDouble(txtMember.Content.ToString());
                                        park_Record.ScoreDiscount = Convert.ToDecimal(txtMember.Content.ToString());

                                    }));
                                    park_Record.flag = 1;
                                    park_Record.PayType = 2;
                                    park_Record.Park_InDatadetailAutoID = _payRocord.cardInId;
                                    if (_payRocord != null)
                                    {
                                        park_Record.RecordOrder = _payRocord.orderNo;
                                        Log("会员抵扣成功，订单号" + _payRocord.orderNo + "抵扣金额" + park_Record.ScoreDiscount);
                                    }
                                    // The port is closed and the loop flag cleared before
                                    // committing, so no further code is read while this one is
                                    // being settled.
                                    ScanSerial.CloseSerial();
                                    _boErweima = false; //关闭扫码线程
                                    string vv = "voice/交费成功.wav";  //播报交费成功
                                    SoundPlayer player = new SoundPlayer(vv);
                                    player.Play();
                                    if (_payRocord != null)
                                    {
                                        // The paid amount is FeeAmount2, which holds the zero
                                        // remaining amount. The last two arguments are "0","0",
                                        // whereas SetVip and the countdown pass "1" for a partial
                                        // deduction.
                                        var commitResult = TordeNia.Touch.Common.CaCenterUtil.CommitParkChargeInfo(_chargeUrl, _sign,
                                        _payRocord.credentialtype, _payRocord.credential,
                                        _payRocord.calcendtime, _payRocord.numno, _payRocord.carno,
                                        _payRocord.entertime, _payRocord.parkcost,
                                        Convert.ToDecimal(park_Record.FeeAmount2),
                                        _payRocord.payType, _payRocord.orderNo, _payRocord.thirdPayId, DateTime.Now,
                                        "0", "0");
                                        // Here flag 1 means committed, 2 means the service
                                        // refused, and 0 means no result. Page_KeyUp uses 2 for no
                                        // result.
                                        if (commitResult != null)
                                        {
                                            if (commitResult.Status)
                                            {
                                                park_Record.flag = 1;
                                                Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo +
                                                      "订单缴费提交成功");
                                            }
                                            else
                                            {
                                                park_Record.flag = 2;
                                                Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo +
                                                    "订单缴费提交失败");
                                            }
                                        }
                                        else
                                        {
                                            park_Record.flag = 0;
                                            Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo +
                                            "订单缴费提交失败");
                                        }
                                    }
                                    if (_payRocord != null)
                                    {
                                        Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "停车费用抵扣成功");
                                    }
                                    else
                                    {
                                        Log("停车费用抵扣成功");
                                    }
                                    // If the insert fails, one SQL insert line for the record is
                                    // written to UpDate/UDate.txt; the first such line creates the
                                    // file. The UpDate folder must already exist, or FileStream
                                    // throws into the outer catch, which ends the thread.
                                    bool i = new ServiceFactory().CreateDataService().insertPark_Record(park_Record);         //插入到数据库
                                    if (!i)   //添加失败写记录到本地
                                    {
                                        if (!File.Exists("UpDate/UDate.txt"))
                                        {
                                            FileStream fileStream = new FileStream("UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                            //创建写入文件 
                                            StreamWriter streamWriter = new StreamWriter(fileStream);
                                            // Dates and numbers are concatenated with their
                                            // current-culture ToString, so the line's format
                                            // follows the machine's regional settings. CardID,
                                            // Aeceivable, Aeceivable2, FeeAmount2 and
                                            // ScoreDiscount are not in the line.
                                            streamWriter.WriteLine("insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)"
                                                        + "values('" + SqlText(park_Record.CardNo) + "','" + SqlText(park_Record.WorkStationNo) + "','" + park_Record.ChargeTime + "','" + park_Record.FeeAmount + "','" + park_Record.ActAmount + "','" + park_Record.DipenseAmount
                                                        + "','" + park_Record.ActDispenseAmount + "','" + park_Record.PayType + "','" + park_Record.flag + "','" + park_Record.InCash20 + "','" + park_Record.InCash10
                                                        + "','" + park_Record.InCash5 + "','" + park_Record.InCoin1 + "','" + park_Record.InCoin2 + "','" + park_Record.OutCoin1 + "','" + park_Record.OutCoin2 + "','" + SqlText(_payRocord.cardInId) + "','" + SqlText(_payRocord.orderNo) + "')");
                                            streamWriter.Close();
                                            fileStream.Close();
                                        }
                                        else
                                        {
                                            FileStream fileStream = new FileStream("UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                            //创建写入文件 
                                            StreamWriter streamWriter = new StreamWriter(fileStream);
                                            streamWriter.WriteLine("insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)"
                                                        + "values('" + SqlText(park_Record.CardNo) + "','" + SqlText(park_Record.WorkStationNo) + "','" + park_Record.ChargeTime + "','" + park_Record.FeeAmount + "','" + park_Record.ActAmount + "','" + park_Record.DipenseAmount
                                                        + "','" + park_Record.ActDispenseAmount + "','" + park_Record.PayType + "','" + park_Record.flag + "','" + park_Record.InCash20 + "','" + park_Record.InCash10
                                                        + "','" + park_Record.InCash5 + "','" + park_Record.InCoin1 + "','" + park_Record.InCoin2 + "','" + park_Record.OutCoin1 + "','" + park_Record.OutCoin2 + "','" + SqlText(_payRocord.cardInId) + "','" + SqlText(_payRocord.orderNo) + "')");
                                            streamWriter.Close();
                                            fileStream.Close();
                                        }
                                    }
                                    // The dialog blocks this thread until it is closed. The
                                    // navigation that follows unloads the page, and Page_Unloaded
                                    // then runs Release.
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        ShowMessageBox("停车费用抵扣成功！");
                                        var homeUri = string.Format("\\Default.xaml");
                                        if (this.NavigationService != null) this.NavigationService.Navigate(new Uri(homeUri, UriKind.Relative));
                                    }));
                                }
                                else
                                {
                                    // Money is still owed. The overlay is hidden so another card
                                    // can be scanned or typed, and LabAmount shows the remainder.
                                    this._loading.Dispatcher.Invoke(new Action(
                                      () =>
                                      {
                                          this._loading.Visibility = Visibility.Hidden;
                                      }));
                                }
                            }
                            else
                            {
                                // A refused lookup only shows the message. The loop keeps polling,
                                // and the count and record stay unchanged.
                                this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        ShowMessageBox(aa.Message);
                                    }));
                            }
                        }
                        // The box is cleared after every non-empty read, whatever the lookup
                        // returned.
                        this.tbMultiLine.Dispatcher.Invoke(new Action(() =>
                        {
                            tbMultiLine.Text = "";       //清空

                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the thread, so scanning stops until ReloadPage_Click starts a
                // new fee query.
                this.tbMultiLine.Dispatcher.Invoke(new Action(() =>
                {
                    tbMultiLine.Text = ""; 

                }));
                Log("会员卡扫码异常：" + ex.Message);
            }
        }
        /// <summary>
        /// 获取接口返回的会员抵扣金额
        /// </summary>
        private void Page_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                try
                {
                    // While the overlay is visible, the fee query has not finished and orderNo may
                    // not be set yet.
                    if (_loading.Visibility == Visibility.Hidden)
                    {
                        string getMeat = tbMultiLine.Text.Trim();
                        // Trim removes the line break a reader may send. An empty box or an empty
                        // orderNo skips the lookup, and only the box is cleared.
                        if (!string.IsNullOrEmpty(getMeat) && !string.IsNullOrEmpty(_payRocord.orderNo))  //订单号不能为空
                        {
                            var aa = TordeNia.Touch.Common.CaCenterUtil.GetMember(_chargeUrl, _sign, _payRocord.orderNo, getMeat, "0");
                            if (aa.Status)
                            {
                                _mengetCon++;
                                JObject jo = (JObject)((TordeNia.Touch.Common.JsonPacket)aa).Data;
                                this._payRocord.calcendtime = this._payRocord.calcendtime;
                                this._payRocord.numno = jo["numno"].ToString();
                                this._payRocord.carno = jo["carno"].ToString();
                                this._payRocord.entertime = Convert.ToDateTime(jo["calcstarttime"].ToString());
                                this._payRocord.parkcost = Convert.ToDecimal(jo["parkcost"].ToString());
                                this._payRocord.payType = 2;
                                this._payRocord.cardInId = jo["cardInId"].ToString();
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    txtMember.Content = jo["scoreDiscount"].ToString();
                                    txtCardNu.Content = jo["numno"].ToString();
                                    txtQianMoney.Content = jo["parkcost"].ToString();
                                    this.labParkcost.Content = jo["parkcost"].ToString();
                                    TimeSpan span = new TimeSpan(0, Convert.ToInt32(jo["parktime"].ToString()), 0);
                                    dateStart.Content = jo["calcstarttime"].ToString(); //开始时间赋值
                                    dateEnd.Content = jo["calcendtime"].ToString();   //结束时间赋值
                                    txtReceipt.Content = jo["billDiscount"].ToString();   //应收金额赋值
                                    this.LabAmount.Content = jo["amount"].ToString();
                                    txtParktime.Content = (int)span.TotalHours + "小时" + span.Minutes + "分钟";  //停车时间赋值
                                    this.LaScoreDiscount.Content = jo["scoreDiscount"].ToString();
                                }));
                                // This full-deduction path differs from the scan path in three
                                // ways: ActAmount is set to 0, WorkStationNo and ChargeTime are
                                // set outside the dispatcher call, and a null commit result is
                                // flagged 2 instead of 0.
                                if (jo["amount"].ToString() == "0.00" || jo["amount"].ToString() == "0")
                                {
                                    JObject jobj = jo;
                                    Park_SelfchargeRecord parkRecord = new Park_SelfchargeRecord();
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        parkRecord.CardNo = txtCardNu.Content.ToString();
                                        parkRecord.CardID = txtCardNu.Content.ToString();
                                        parkRecord.Aeceivable2 = Convert.ToDecimal(txtQianMoney.Content.ToString());
                                        parkRecord.FeeAmount2 = Convert.ToDouble(jobj["amount"].ToString());
                                        parkRecord.Aeceivable = Convert.ToDecimal(txtMember.Content.ToString());
                                        parkRecord.FeeAmount = Convert.ToDouble(txtMember.Content.ToString());
                                        parkRecord.ActAmount = Convert.ToDouble(0);
                                        parkRecord.ScoreDiscount = Convert.ToDecimal(txtMember.Content.ToString());


                                    }));
                                    parkRecord.flag = 1;
                                    parkRecord.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                                    parkRecord.ChargeTime = DateTime.Now;
                                    parkRecord.PayType = 2;
                                    parkRecord.Park_InDatadetailAutoID = _payRocord.cardInId;
                                    if (_payRocord != null)
                                    {
                                        parkRecord.RecordOrder = _payRocord.orderNo;
                                        Log("会员卡抵扣成功，订单号" + _payRocord.orderNo + "抵扣金额" + parkRecord.ScoreDiscount);
                                    }
                                    string vv = "voice/交费成功.wav";  //播报交费成功
                                    SoundPlayer player = new SoundPlayer(vv);
                                    player.Play();
                                    // Stops the scanner loop as well, so the scan path cannot
                                    // settle the same order a second time.
                                    ScanSerial.CloseSerial();
                                    _boErweima = false; //关闭扫码线程
                                    if (_payRocord != null)
                                    {
                                        var commitResult = TordeNia.Touch.Common.CaCenterUtil.CommitParkChargeInfo(_chargeUrl, _sign,
                                        _payRocord.credentialtype, _payRocord.credential,
                                        _payRocord.calcendtime, _payRocord.numno, _payRocord.carno,
                                        _payRocord.entertime, _payRocord.parkcost,
                                        Convert.ToDecimal(parkRecord.FeeAmount2),
                                        _payRocord.payType, _payRocord.orderNo, _payRocord.thirdPayId, DateTime.Now,
                                        "0", "0");

                                        if (commitResult != null)
                                        {
                                            if (commitResult.Status)
                                            {
                                                parkRecord.flag = 1;
                                                Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo +
                                                      "订单缴费提交成功");
                                            }
                                            else
                                            {
                                                parkRecord.flag = 2;
                                                Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo +
                                                    "订单缴费提交失败");
                                            }
                                        }
                                        else
                                        {
                                            parkRecord.flag = 2;
                                            Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo +
                                            "订单缴费提交失败");
                                        }


                                    }
                                    // This uses the same local fallback as the scan path when the
                                    // database insert fails.
                                    bool i = new ServiceFactory().CreateDataService().insertPark_Record(parkRecord);
                                    if (!i)   //添加失败写记录到本地
                                    {
                                        if (!File.Exists("UpDate/UDate.txt"))
                                        {
                                            FileStream fileStream = new FileStream("UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                            //创建写入文件 
                                            StreamWriter streamWriter = new StreamWriter(fileStream);
                                            streamWriter.WriteLine("insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)"
                                                        + "values('" + SqlText(parkRecord.CardNo) + "','" + SqlText(parkRecord.WorkStationNo) + "','" + parkRecord.ChargeTime + "','" + parkRecord.FeeAmount + "','" + parkRecord.ActAmount + "','" + parkRecord.DipenseAmount
                                                        + "','" + parkRecord.ActDispenseAmount + "','" + parkRecord.PayType + "','" + parkRecord.flag + "','" + parkRecord.InCash20 + "','" + parkRecord.InCash10
                                                        + "','" + parkRecord.InCash5 + "','" + parkRecord.InCoin1 + "','" + parkRecord.InCoin2 + "','" + parkRecord.OutCoin1 + "','" + parkRecord.OutCoin2 + "','" + SqlText(_payRocord.cardInId) + "','" + SqlText(_payRocord.orderNo) + "')");
                                            streamWriter.Close();
                                            fileStream.Close();
                                        }
                                        else
                                        {
                                            FileStream fileStream = new FileStream("UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                            //创建写入文件 
                                            StreamWriter streamWriter = new StreamWriter(fileStream);
                                            streamWriter.WriteLine("insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)"
                                                        + "values('" + SqlText(parkRecord.CardNo) + "','" + SqlText(parkRecord.WorkStationNo) + "','" + parkRecord.ChargeTime + "','" + parkRecord.FeeAmount + "','" + parkRecord.ActAmount + "','" + parkRecord.DipenseAmount
                                                        + "','" + parkRecord.ActDispenseAmount + "','" + parkRecord.PayType + "','" + parkRecord.flag + "','" + parkRecord.InCash20 + "','" + parkRecord.InCash10
                                                        + "','" + parkRecord.InCash5 + "','" + parkRecord.InCoin1 + "','" + parkRecord.InCoin2 + "','" + parkRecord.OutCoin1 + "','" + parkRecord.OutCoin2 + "','" + SqlText(_payRocord.cardInId) + "','" + SqlText(_payRocord.orderNo) + "')");
                                            streamWriter.Close();
                                            fileStream.Close();
                                        }

                                    }
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        ShowMessageBox("停车费用抵扣成功！");
                                        var homeUri = string.Format("\\Default.xaml");
                                        if (this.NavigationService != null) this.NavigationService.Navigate(new Uri(homeUri, UriKind.Relative));
                                    }));
                                    // Returning here skips the box clearing below. The page is
                                    // about to navigate away.
                                    return;
                                }
                                else
                                {
                                    // A partial deduction keeps the page open, and the remainder
                                    // shows in LabAmount.
                                    this._loading.Dispatcher.Invoke(new Action(
                                      () =>
                                      {
                                          this._loading.Visibility = Visibility.Hidden;
                                      }));
                                }
                            }
                            else
                            {
                                this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        ShowMessageBox(aa.Message);
                                    }));
                            }
                        }
                        this.tbMultiLine.Dispatcher.Invoke(new Action(() =>
                        {
                            tbMultiLine.Text = "";       //清空

                        }));
                    }
                    else
                    {
                        // Shown whenever _loading is in any state other than Hidden.
                        ShowMessageBox("有效会员卡最多使用三张，请选择现金");
                    }

                }
                catch (Exception ex)
                {
                    // Any exception from parsing, the lookup or the commit shows its message and
                    // sends the kiosk home.
                    Log("刷卡会员异常：" + ex.Message);
                    this.Dispatcher.Invoke(new Action(() =>
                        {
                            ShowMessageBox("获取会员信息失败" + ex.Message);
                            var homeUri = string.Format("\\Default.xaml");
                            if (this.NavigationService != null) this.NavigationService.Navigate(new Uri(homeUri, UriKind.Relative));
                        }));
                }
            }
        }

        /// <summary>
        /// 退出操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Runs when the page leaves the visual tree, which includes every navigation away from
            // it.
            Log("VIP退出操作");
            Release();
        }
        /// <summary>
        /// 关闭资源
        /// </summary>
        private void Release()
        {
            try
            {
                // Clearing the flag stops the loop at its next check. A thread that is sleeping or
                // blocked in the scanner read still finishes that step first.
                this._boErweima = false; //关闭扫码线程
                ScanSerial.CloseSerial();
                if (this._player != null)
                {
                    this._player.Stop();                     //关闭声音播报
                }
                if (_disTimer != null)
                {
                    // The handler is removed so no tick can navigate home after the page has left.
                    // Removing a handler that is not attached does nothing.
                    this._disTimer.Stop();                   //关闭计时器
                    this._disTimer.Tick -= disTimer_Tick;
                }
                // Invoke runs inline when Release is called on the UI thread, as it is from
                // Page_Unloaded.
                this.tbMultiLine.Dispatcher.Invoke(new Action(() =>
                {
                    tbMultiLine.Text = "";    //订单号清空
                }));
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so later steps in this method may be skipped.
                Log("优惠券：" + ex.StackTrace);
            }

        }
        #endregion
        /// <summary>
        /// 将会员信息传到停车费缴费界面
        /// </summary>
        private void SetVip()
        {
            // Before leaving for another payment page, this stops scanning and commits any partial
            // member deduction so the next page starts from it. The scanner thread is aborted
            // first, even when the method then returns early. Thread.Abort is supported only on
            // .NET Framework.
            if (this._paperShao != null)
            {
                try
                {
                    this._paperShao.Abort();                           //结束扫码线程
                    Log("扫码线程主动退出");
                }
                catch (Exception ex)
                {
                    Log("扫码线程关闭异常" + ex.Message);
                }
            }
            try
            {
                // While the fee query is still loading, the method returns here, but the caller
                // still navigates.
                if (_loading.Visibility == Visibility.Visible) return;    //数据加载中
                if (this._player != null)
                {
                    this._player.Stop();                     //关闭声音播报
                }
                if (_disTimer != null)
                {
                    this._disTimer.Stop();                   //关闭计时器
                    this._disTimer.Tick -= disTimer_Tick;
                }
                this.tbMultiLine.Dispatcher.Invoke(new Action(() =>
                {
                    tbMultiLine.Text = "";    //订单号清空
                }));
                ScanSerial.CloseSerial();
                // Only after at least one successful lookup is the deduction recorded locally and
                // committed with a paid amount of 0 and the flag "1".
                if (_mengetCon > 0)   //读取过会员信息或会员抵扣金额
                {
                    Park_SelfchargeRecord parkRecord = new Park_SelfchargeRecord();
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        parkRecord.CardNo = txtCardNu.Content.ToString();  //卡号
                        parkRecord.CardID = txtCardNu.Content.ToString();  //卡号
                        parkRecord.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                        parkRecord.ChargeTime = DateTime.Now;
                        parkRecord.Aeceivable2 = Convert.ToDecimal(txtQianMoney.Content.ToString());//应收金额
                        // FeeAmount2 takes the amount still owed from LabAmount, while the other
                        // amounts come from the scoreDiscount label.
                        parkRecord.FeeAmount2 = Convert.ToDouble(LabAmount.Content.ToString());//实收金额
                        parkRecord.Aeceivable = Convert.ToDecimal(txtMember.Content.ToString());//应收金额
                        parkRecord.FeeAmount = Convert.ToDouble(txtMember.Content.ToString());//实收金额
                        parkRecord.ScoreDiscount = Convert.ToDecimal(txtMember.Content.ToString());
                    }));
                    parkRecord.flag = 1;
                    parkRecord.PayType = 2;
                    parkRecord.Park_InDatadetailAutoID = _payRocord.cardInId;
                    if (_payRocord != null)
                    {
                        parkRecord.RecordOrder = _payRocord.orderNo;
                        Log("会员抵扣成功，订单号" + _payRocord.orderNo + "抵扣金额" + parkRecord.ScoreDiscount);
                    }
                    // A false result is not written to UpDate/UDate.txt here, unlike the scan and
                    // keyboard paths.
                    bool i = new ServiceFactory().CreateDataService().insertPark_Record(parkRecord);         //添加到数据库
                    string member = "";
                    txtMember.Dispatcher.Invoke(new Action(() =>
                    {
                        member = txtMember.Content.ToString();//实收金额赋值  
                    }));
                    var commitResult = TordeNia.Touch.Common.CaCenterUtil.CommitParkChargeInfo(_chargeUrl, _sign,
                                    _payRocord.credentialtype, _payRocord.credential,
                                    _payRocord.calcendtime, _payRocord.numno, _payRocord.carno,
                                    _payRocord.entertime, _payRocord.parkcost,
                                    0,
                                    _payRocord.payType, _payRocord.orderNo, _payRocord.thirdPayId, DateTime.Now,
                                    "1", "0");
                    // A non-null result is logged as success whatever its Status.
                    if (commitResult != null)
                    {
                        Log("停车费会员抵扣金额成功：车牌号：" + _payRocord.carno + "，会员抵扣金额：" + member +
                            "，订单号：" + _payRocord.orderNo);
                    }
                    else
                    {
                        Log("停车费会员抵扣失败：车牌号：" + _payRocord.carno + "，会员抵扣金额：" + member +
                            "，订单号：" + _payRocord.orderNo);

                    }
                }
            }
            catch (Exception ex)
            {
                Log("加载缴费窗体失败" + ex.Message);
            }

        }
        /// <summary>
        /// 150秒关闭页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void disTimer_Tick(object sender, EventArgs e)
        {
            // Runs on the dispatcher that owns _disTimer. At zero it stops itself, commits a
            // partial deduction if a lookup succeeded, and goes home. Otherwise it shows the
            // remaining seconds and decrements them.
            try
            {
                if (_countSecond == 0)             //没有交费时间
                {
                    this._disTimer.Stop();   //关闭计时器
                    this._disTimer.Tick -= disTimer_Tick;
                    // This uses the same commit as SetVip, with paid amount 0 and "1", but no
                    // local record is inserted.
                    if (_mengetCon > 0)
                    {
                        if (_payRocord != null)
                        {
                            string member = "";
                            // On the UI thread this Invoke runs inline and just copies the label
                            // text.
                            txtMember.Dispatcher.Invoke(new Action(() =>
                            {
                                member = txtMember.Content.ToString();//实收金额赋值  
                            }));
                            var commitResult = TordeNia.Touch.Common.CaCenterUtil.CommitParkChargeInfo(_chargeUrl, _sign,
                                                    _payRocord.credentialtype, _payRocord.credential,
                                                    _payRocord.calcendtime, _payRocord.numno, _payRocord.carno,
                                                    _payRocord.entertime, _payRocord.parkcost,
                                                    0,
                                                    _payRocord.payType, _payRocord.orderNo, _payRocord.thirdPayId, DateTime.Now,
                                                    "1", "0");
                            if (commitResult != null)
                            {
                                Log("停车费会员抵扣金额成功：车牌号：" + _payRocord.carno + "，会员抵扣金额：" + member +
                                    "，订单号：" + _payRocord.orderNo);
                            }
                            else
                            {
                                Log("停车费会员抵扣失败：车牌号：" + _payRocord.carno + "，会员抵扣金额：" + member +
                                    "，订单号：" + _payRocord.orderNo);

                            }
                        }
                        else
                        {
                            Log("PayRocord为空");
                        }
                    }

                    if (this._player != null)
                    {
                        this._player.Stop();                     //关闭声音播报
                    }
                    var homeUri = string.Format("\\Default.xaml");
                    // Leaving the page raises Unloaded, and Release then closes the scanner.
                    if (this.NavigationService != null) this.NavigationService.Navigate(new Uri(homeUri, UriKind.Relative));
                }
                else                              //不为0的时候每一秒执行一次
                {
                    // A DispatcherTimer created on the UI thread ticks on that thread, so the
                    // direct branch is the normal one. BeginInvoke is reached only if laTime
                    // belongs to another dispatcher.
                    if (this.laTime.Dispatcher.CheckAccess())
                    {
                        this.laTime.Content = _countSecond.ToString();
                    }
                    else
                    {
                        this.laTime.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                               {
                                   this.laTime.Content = _countSecond.ToString();
                               }));
                    }
                    _countSecond--;
                }

            }
            catch (Exception ex)
            {
                Log("定时关闭会员异常：" + ex.Message);
            }
        }
        /// <summary>
        /// 微信界面跳转传值到微信缴费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnVX_Click(object sender, RoutedEventArgs e)
        {
            // SetVip commits any partial deduction before the next page is opened. The query
            // string puts plateNo last, matching the pattern Init uses. The plate stays encoded,
            // but the time is inserted as decoded text.
            SetVip();
            string strUrl = string.Format(@"/Payment/VXPayment.xaml?strTime={0}&plateNo={1}", _calcendtime, _strUrl);
            // Sets the search source on the shared device context before navigating.
            DeviceContext.Current.SearchSource = 1;//搜索进入
            if (this.NavigationService != null) this.NavigationService.Navigate(new Uri(strUrl, UriKind.Relative));
        }
        private void BtnXianjin_Click(object sender, RoutedEventArgs e)
        {
            // Same hand-off as BtnVX_Click, but to the cash page. Its button is hidden unless
            // IsCashPay is "1".
            SetVip();
            string strUrl = string.Format(@"/Payment/SeparateCashPayment.xaml?strTime={0}&plateNo={1}", _calcendtime, _strUrl);
            DeviceContext.Current.SearchSource = 1;//搜索进入
            if (this.NavigationService != null) this.NavigationService.Navigate(new Uri(strUrl, UriKind.Relative));
        }

        /// <summary>
        /// Stops the current scan and timer, restores the loop flag for the next scanner thread,
        /// and runs Init again. That starts a new fee query, resets _mengetCon and attaches a new
        /// Tick handler. _countSecond is not reset, so the countdown continues from its current
        /// value.
        /// </summary>
        private void ReloadPage_Click(object sender, RoutedEventArgs e)
        {
            Release();
            if (this._paperShao != null) this._paperShao.Abort();
            this._boErweima = true;
            Init();
        }
    }
}
