/*
 * Shows the parking charge for one plate and lets the user pick a payment method. When the page
 * loads, Init reads settings that pick which payment images appear, and reads plateNo and strTime
 * from the navigation URI. _Loaded then runs retCon on a thread-pool thread through the delegate's
 * BeginInvoke and starts a 150-second countdown that returns to Default.xaml. retCon queries the
 * charge, fills _payRocord, and updates labels through the Dispatcher. A zero charge or an error
 * sends the user back home. The payment image handlers act only after retCon has hidden the
 * loading overlay and _payRocord is set; they stop the timer and navigate on with strTime and
 * plateNo.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using TordeNia.Common.Log;
using TordeNia.Touch.Common;
using System.Runtime.Remoting.Messaging;
using Newtonsoft.Json.Linq;
using TordeNia.Touch.Models;
using System.Windows.Markup;
using System.Windows.Threading;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.UserControls;
using System.Windows.Input;
using System.Windows.Navigation;

namespace TordeNia.Touch.UI.Payment
{
    /// <summary>
    /// ChoicePayment.xaml 的交互逻辑
    /// </summary>
    public partial class ChoicePayment : Page
    {
        #region Ctor and fields
        //定时关闭
        private readonly DispatcherTimer _disTimer = new DispatcherTimer();
        //缴费支付路径
        private string _chargeUrl = "";
        /// <summary>
        /// Idle countdown in seconds, restored to 150 by any mouse press. Each one-second tick
        /// shows the value and then decrements it, so the label counts 150 down to 1 and the page
        /// leaves on the 151st tick.
        /// </summary>
        private int _countSecond = 150;
        static readonly ILog log = new ServiceFactory().CreateLog();
        //公共服务导航
        private NavigationService _ns = null;
        //车牌号
        private string _pvModel = "";
        /// <summary>
        /// Written on the worker thread by retCon and read by the UI-thread click handlers, which
        /// also require the overlay to be hidden before using it.
        /// </summary>
        private Model_PayCostRocord _payRocord = null;
        /// <summary>
        /// Decoded strTime from the URI. When it is non-empty, _Loaded drops the previous back
        /// entry and retCon sends it as the calculation time.
        /// </summary>
        private string _calcendtime = "";
        private bool _insertInDate = false;
        /// <summary>
        /// Keeps plateNo still URL-encoded so it can be passed unchanged to the next page.
        /// </summary>
        private string _strUrl = "";
        private AsyncEnrolldelegate _aed;
        private string _sign = "";

        //主构造函数
        public ChoicePayment()
        {
            InitializeComponent();
            // The overlay stays visible until retCon hides it, and both payment handlers refuse to
            // act while it is not Hidden.
            _loading.Visibility = Visibility.Visible;
            // Init waits for Loaded because NavigationService is null until the page is hosted by
            // a navigator.
            this.Loaded += (sender, e) => Init();
           
        }
        private void Init()
        {
            try
            {
                IDataService _93002sql = new ServiceFactory().CreateDataService();
                var PayType = _93002sql.GetTouchAppSetting("PayImgType");
                // 1 shows WeChat, 2 Alipay and 3 the mixed image. Any other number, or a null
                // setting (Convert gives 0), falls to the WeChat default. A non-numeric string
                // throws and is only logged.
                switch (Convert.ToInt32(PayType))
                { 
                    case 1:
                        WeChatImg.Visibility = Visibility.Visible;
                        AliImg.Visibility = Visibility.Collapsed;
                        MixImg.Visibility = Visibility.Collapsed;
                        break;
                    case 2:
                        WeChatImg.Visibility = Visibility.Collapsed;
                        AliImg.Visibility = Visibility.Visible;
                        MixImg.Visibility = Visibility.Collapsed;
                        break;
                    case 3:
                        WeChatImg.Visibility = Visibility.Collapsed;
                        AliImg.Visibility = Visibility.Collapsed;
                        MixImg.Visibility = Visibility.Visible;
                        break;
                    default:
                        WeChatImg.Visibility = Visibility.Visible;
                        AliImg.Visibility = Visibility.Collapsed;
                        MixImg.Visibility = Visibility.Collapsed;
                        break;
                }
                var IsCash = _93002sql.GetTouchAppSetting("IsCashPay");
                // Only the exact text "0" hides the cash option; any other value leaves it
                // visible.
                if (string.Equals(IsCash, "0"))
                {
                    ImageXian.Visibility = Visibility.Collapsed;
                }
                if (NavigationService != null)
                {
                    Uri uri = NavigationService.CurrentSource;
                    //车牌号获取
                    _strUrl = HttpHelper.ZZhq(uri.ToString(), @"plateNo=(.*?$)");
                    // [^&]+ stops at the next ampersand: for "strTime=abc&plateNo=x" the capture
                    // is "abc".
                    string strTime = HttpHelper.ZZhq(uri.ToString(), @"strTime=(.*?[^&]+)");
                    // GB2312 matches the encoding the payment handlers use when they build these
                    // parameters.
                    string _strUrl1 = HttpHelper.UrlDecode(_strUrl, "GB2312");
                    _pvModel = _strUrl1;

                    string strTime1 = HttpHelper.UrlDecode(strTime, "GB2312");
                    _calcendtime = strTime1;
                }
                if (string.IsNullOrEmpty(_pvModel))
                {
                    // The message is shown, but _Loaded still runs with the empty plate.
                    ShowMessageBox("获取缴费信息失败");
                }
                _Loaded();
            }
            catch (Exception ex)
            {

                Log(ex.StackTrace);
            }
        }

        //页面加载
        private void _Loaded()
        {
            try
            {
                //获取该容器下的NavigationService 
                _ns = NavigationService.GetNavigationService(this);

                // For a repeat calculation, the previous page is removed from the journal so Back
                // does not return to it.
                if (!string.IsNullOrEmpty(_calcendtime))//是否需要补缴
                {
                    if (NavigationService != null)
                    {
                        var k = NavigationService.RemoveBackEntry();
                        var aa = k.Source.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log(ex.StackTrace);
            }

            int credentialtype = 0;
            string credential = "";
            txtCarNum.Content = _pvModel;
            // The credential is always the plate number, with type 1.
            credentialtype = 1;
            credential = _pvModel;
            try
            {
                IDataService ds = new ServiceFactory().CreateDataService();
                _chargeUrl = ds.GetTouchAppSetting("ChargeUrl");
                _sign = ds.GetTouchAppSetting("sign");
                var wsNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                //新线程去计算业务
                _aed = new AsyncEnrolldelegate(retCon);
                AsyncCallback cb = new AsyncCallback(AsyncCallbackImpl);
                // retCon runs on a thread-pool thread, so every UI change inside it must go
                // through a Dispatcher. AsyncCallbackImpl runs when it finishes.
                _aed.BeginInvoke(_chargeUrl, _sign, credentialtype, credential, wsNo, cb, null);
       
                //倒计时关闭UI
                _disTimer.Interval = new TimeSpan(0, 0, 0, 1);
                // DispatcherTimer ticks on the UI thread, so disTimer_Tick can use _ns and the
                // labels directly.
                _disTimer.Tick += new EventHandler(disTimer_Tick);
                _disTimer.Start();
            }
            catch (Exception ex)
            {
                Log("会员加载数据异常" + ex.StackTrace);
            }
        }
        #endregion

        #region 异步线程方法
        /// <summary>
        /// The signature must match retCon for the BeginInvoke and EndInvoke pair.
        /// </summary>
        private delegate int AsyncEnrolldelegate(string serverUrl, string pk, int credentialType, string credential,string wsNo);
        /// <summary>
        /// 缴费业务流程
        /// </summary>
        private int retCon(string ChargeUrl, string sign, int credentialtype, string credential,string wsNo)
        {
            try
            {
                _payRocord = new Model_PayCostRocord();
                _payRocord.credentialtype = 1;
                _payRocord.credential = credential;
                string _calctime = "";
                // With no strTime, a fixed epoch-start time is sent as the calculation time.
                if (string.IsNullOrEmpty(_calcendtime))
                {
                    _calctime = "1970-01-01 00:00:00";
                }
                else
                {
                    _calctime = _calcendtime;
                }
                var jsonPacket = CaCenterUtil.CalcParkChargeInfo(ChargeUrl, sign,
                                                      credentialtype, credential,wsNo, _calctime);

                if (jsonPacket.Status)
                {
                    JObject jo = (JObject)((JsonPacket)jsonPacket).Data;
                    // FreeSubmit "0" means a zero-cost stay is committed to the server before
                    // returning home; any other value skips the commit and falls through to the
                    // zero check below.
                    string sFree = new ServiceFactory().CreateDataService().ExcuteSqlOneValue("select ItemValue from sys_infoset where systype='Parking' and ItemName='FreeSubmit'");
                    IDataService _93002sql = new ServiceFactory().CreateDataService();
                    if (sFree == "0")//是否免费停车停车费提交
                    {
                        if (jo["parkcost"].ToString() == "0.00" || jo["parkcost"].ToString() == "0")
                        {
                            if (_payRocord != null)
                            {
                                // The commit uses the record's credential plus the fields echoed
                                // back by the calculation, with pay type 2 and the current time as
                                // the payment time.
                                ResJsonPacket jsonPacketCommit = CaCenterUtil.CommitParkChargeInfo(ChargeUrl, sign
                                             , _payRocord.credentialtype, _payRocord.credential
                                             , Convert.ToDateTime(jo["calcendtime"].ToString()),
                                                jo["numno"].ToString(), jo["carno"].ToString(),
                                                Convert.ToDateTime(jo["entertime"].ToString()), Convert.ToDecimal(jo["parkcost"].ToString()),
                                                Convert.ToDecimal(jo["amount"].ToString()), 2, "", "", DateTime.Now, "0", jo["calcId"].ToString());

                                if (jsonPacketCommit != null)
                                {
                                    if (jsonPacketCommit.Status)
                                    {
                                        // carno and orderNo are not yet filled at this point, so
                                        // these log lines carry no values for them.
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
                                _loading.Dispatcher.Invoke((Action)(() =>
                                {

                                    _loading.Visibility = Visibility.Hidden;
                                }));
                            }
                            // The fixed normal-billing reply is shown as the free-duration notice;
                            // any other server text is shown as it is.
                            if (jsonPacket.Message == "正常计费返回")
                            {
                                this.Dispatcher.Invoke((Action)(() =>
                                {
                                    ShowMessageBox("免费停车时长内");
                                    System.Threading.Thread.Sleep(200);
                                    string pageAddr = string.Format(@"\" + "Default.xaml");
                                    _ns.Navigate(new Uri(pageAddr, UriKind.Relative));
                                }));
                            }
                            else
                            {
                                this.Dispatcher.Invoke((Action)(() =>
                                {
                                    ShowMessageBox(jsonPacket.Message);
                                    System.Threading.Thread.Sleep(200);
                                    string pageAddr = string.Format(@"\" + "Default.xaml");
                                    _ns.Navigate(new Uri(pageAddr, UriKind.Relative));
                                }));
                            }
                            // Returns before the record fields below are set, so the payment
                            // handlers never see a filled record for a free stay.
                            return 1;
                        }
                    }

                    _payRocord.calcendtime = Convert.ToDateTime(jo["calcendtime"].ToString());
                    _payRocord.numno = jo["numno"].ToString();
                    _payRocord.carno = jo["carno"].ToString();
                    // entertime takes calcstarttime here, while the commit above sends the JSON
                    // entertime.
                    _payRocord.entertime = Convert.ToDateTime(jo["calcstarttime"].ToString());
                    _payRocord.parkcost = Convert.ToDecimal(jo["parkcost"].ToString());
                    _payRocord.payType = 2;
                    _payRocord.cardInId = jo["cardInId"].ToString();
                    _payRocord.amount= jo["amount"].ToString();
                    //UI入账
                    Dispatcher.BeginInvoke((Action)(() =>
                    {
                        txtCardNu.Content = jo["numno"].ToString();
                        txtQianMoney.Content = jo["parkcost"].ToString();
                        ReceivableAmount.Content = jo["parkcost"].ToString();
                        // parktime is in minutes: 135 gives TotalHours 2.25, cast to 2, and
                        // Minutes 15, shown as "2小时15分钟".
                        TimeSpan _time = new System.TimeSpan(0, Convert.ToInt32(jo["parktime"].ToString()), 0);
                        dateStart.Content = jo["calcstarttime"].ToString();
                        dateEnd.Content = jo["calcendtime"].ToString();
                        // This overwrites the parkcost written to txtQianMoney above, so the label
                        // ends up showing amount.
                        txtQianMoney.Content = jo["amount"].ToString();
                        txtParktime.Content = (int)_time.TotalHours + "小时" + _time.Minutes + "分钟";
                    }
                    ));
                    // Only the exact texts "0.00" and "0" are caught here, as in the check above;
                    // any other cost unhides the overlay and enables payment.
                    if (jo["parkcost"].ToString() == "0.00" || jo["parkcost"].ToString() == "0")
                    {
                        // Reached for a zero cost when FreeSubmit is not "0"; nothing is
                        // committed.
                        this.Dispatcher.Invoke((Action)(() =>
                        {
                            ShowMessageBox("缴费金额为0，不需要缴费！");
                            System.Threading.Thread.Sleep(200);
                            string pageAddr = string.Format(@"\" + "Default.xaml");
                            _ns.Navigate(new Uri(pageAddr, UriKind.Relative));
                        }));
                    }
                    else
                    {
                        _loading.Dispatcher.Invoke((Action)(() =>
                        {
                            // Hiding the overlay is what enables the two payment handlers.
                            _loading.Visibility = Visibility.Hidden;
                        }));
                    }

                }
                else
                {
                    // ShowMessageBox marshals itself and blocks this worker thread until the
                    // dialog closes; navigation follows afterwards.
                    ShowMessageBox(jsonPacket.Message);
                    System.Threading.Thread.Sleep(200);
                    this.Dispatcher.Invoke((Action)(() =>
                    {
                        string pageAddr = string.Format(@"\" + "Default.xaml");
                        _ns.Navigate(new Uri(pageAddr, UriKind.Relative));
                    }));
                    System.Threading.Thread.Sleep(100);
                    return 1;
                }
            }
            catch (Exception ex)
            {
                // Any failure lands here, including a missing JSON field (jo[...] yields null, so
                // ToString throws) or an unparsable date or number.
                Log("获取缴费异常：" + ex.StackTrace);
                this.Dispatcher.Invoke((Action)(() =>
                {
                    ShowMessageBox("获取缴费信息异常");
                    System.Threading.Thread.Sleep(200);
                    string pageAddr = string.Format(@"\" + "Default.xaml");
                    _ns.Navigate(new Uri(pageAddr, UriKind.Relative));
                }));
            }
            return 1;

        }
        #endregion

        #region 定时器事件
        /// <summary>
        /// A countdown of 0 stops the timer and detaches this handler before navigating, so it
        /// cannot fire again on the new page.
        /// </summary>
        private void disTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                //倒计时结束后关闭界面
                if (_countSecond == 0)
                {
                    _disTimer.Stop();
                    _disTimer.Tick -= new EventHandler(disTimer_Tick);
                    string pageAddr = string.Format(@"\" + "Default.xaml");
                    _ns.Navigate(new Uri(pageAddr, UriKind.Relative));
                    return;
                }
                // Ticks already arrive on the dispatcher thread, so the BeginInvoke branch is a
                // fallback.
                if (laTime.Dispatcher.CheckAccess())
                {
                    laTime.Content = _countSecond.ToString();
                }
                else
                {
                    laTime.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, (Action)(() =>
                    {
                        //赋值操作
                        laTime.Content = _countSecond.ToString();
                    }));
                }
                _countSecond--;
            }
            catch (Exception ex)
            {
                Log("缴费定时关闭：" + ex.StackTrace);
            }

        }
        #endregion

        #region 回调函数
        /// <summary>
        /// EndInvoke completes the asynchronous call. Its return value and any exception retCon
        /// threw out of it are discarded.
        /// </summary>
        private void AsyncCallbackImpl(IAsyncResult iar)
        {
            try
            {
                AsyncResult ar = (AsyncResult)iar;
                AsyncEnrolldelegate aed = (AsyncEnrolldelegate)ar.AsyncDelegate;
                int retCon = aed.EndInvoke(iar);
            } catch
            {
            }
        }
        #endregion

        #region 弹出框
        /// <summary>
        /// Invoke runs synchronously on the UI thread, so this can be called from any thread and
        /// blocks the caller until the modal dialog is closed. Setting the owner to the page's
        /// window handle keeps the dialog above the kiosk window.
        /// </summary>
        public void ShowMessageBox(string ShTxt)
        {
            this.Dispatcher.Invoke((Action)(() =>
             {
                 TordeNia.Touch.UI.UserControls.ShowText window2 = new TordeNia.Touch.UI.UserControls.ShowText(ShTxt);
                 var parent = PresentationSource.FromDependencyObject(this) as HwndSource;
                 if (parent != null)
                 {
                     var wih = new WindowInteropHelper(window2);
                     wih.Owner = parent.Handle;
                 }
                 window2.ShowDialog();

             }));
        }
        #endregion

        #region 日志写入
        private static void Log(string arg)
        {
            // {1} comes first, so each entry reads as a millisecond timestamp followed by the text
            // and CRLF.
            var txt = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(txt);
        }
        #endregion

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        private void Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Any touch restores the full timeout, so the page closes only after 150 idle seconds.
            _countSecond = 150;
        }

        #region 微信支付
        /// <summary>
        /// Stopping the timer first keeps a later tick from navigating away from the WeChat payment
        /// page. calcendtime is encoded, while _strUrl is passed still encoded as received, with
        /// plateNo last.
        /// </summary>
        private void ImagePay_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_loading.Visibility == Visibility.Hidden && _payRocord != null)
            {
                CloseTime();
                _ns.RemoveBackEntry();
                string strTimes = HttpHelper.UrlEncode(_payRocord.calcendtime.ToString(), "GB2312");
                string _URL = string.Format(@"/Payment/VXPayment.xaml?strTime={0}&plateNo={1}", strTimes, _strUrl);
                _ns.Navigate(new Uri(_URL, UriKind.Relative));
            }
        }
        #endregion
        #region 线下支付
        /// <summary>
        /// Does the same as the WeChat handler but goes to the cash payment page.
        /// </summary>
        private void ImageXian_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_loading.Visibility == Visibility.Hidden && _payRocord != null)
            {
                CloseTime();
                _ns.RemoveBackEntry();

                string strTimes = HttpHelper.UrlEncode(_payRocord.calcendtime.ToString(), "GB2312");
                string _URL = string.Format(@"/Payment/SeparateCashPayment.xaml?strTime={0}&plateNo={1}", strTimes, _strUrl);
                _ns.Navigate(new Uri(_URL, UriKind.Relative));
            }
        }
        #endregion
        /// <summary>
        /// A repeat call stops an already stopped timer, and removing a handler that is not
        /// attached has no effect.
        /// </summary>
        public void CloseTime()
        {
            if (_disTimer != null)
            {
                _disTimer.Stop();
                _disTimer.Tick -= new EventHandler(disTimer_Tick);
            }
        }

        /// <summary>
        /// Stops the countdown once the page leaves the view, so the timer cannot navigate
        /// afterwards.
        /// </summary>
        private void ChoicePayment_OnUnloaded(object sender, RoutedEventArgs e)
        {
            CloseTime();
        }

    }
}
