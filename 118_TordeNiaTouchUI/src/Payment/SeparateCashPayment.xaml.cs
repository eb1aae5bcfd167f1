/*
 * Runs the cash payment page for a parked vehicle. It reads the plate and calculation end time
 * from the page URI, asks the charging service for the fee on a thread-pool thread, and then
 * either leaves the page or switches on the cash hardware. Init runs after Loaded and hands off to
 * OneLoaded, which must store the settings and device status codes in fields before it starts
 * RetCon asynchronously. RetCon fills _payRocord from the charge reply and sends label updates and
 * navigation to the UI dispatcher. For a non-zero fee it calls xianjin_MouseLeftButtonDown on the
 * same worker thread, which either reports a device fault or starts the note, coin and polling
 * threads that share the counter fields.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using CCNET;
using TordeNia.Touch.Serial;
using TordeNia.Touch.UI.UserControls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Runtime.Remoting.Messaging;
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;
using Transitionals;
using Newtonsoft.Json.Linq;
using System.IO.Ports;

namespace TordeNia.Touch.UI.Payment
{
    /// <summary>
    ///     缴费
    ///     计时卡缴费模块
    /// </summary>
    public partial class SeparateCashPayment : Page
    {
        /// <summary>
        /// Device fault code from UnusualDispose. Values 1, 2 and 3 each choose a fault branch in
        /// xianjin_MouseLeftButtonDown; any other value falls through to the cash box check on
        /// fazhi.
        /// </summary>
        int UnDis = 0;
        private int coPoll=0;
        /// <summary>
        /// Device record read again after the note reader accepts the reset. If no record is found,
        /// the hardware threads are not started.
        /// </summary>
        private TordeNia.Touch.Models.Model_SelfServiceDevice Model_DD = null;
        private bool bo = true;
        /// <summary>
        /// Background thread running PayCash, started only once the note reader reports DISABLED or
        /// INITIALIZE.
        /// </summary>
        private System.Threading.Thread taskCoin;
        /// <summary>
        /// Running cash totals and per-denomination counts. RetCon zeroes them at the start of each
        /// charge calculation, and they are zeroed again just before the worker threads start.
        /// </summary>
        private Decimal Coins = 0;
        /// <summary>
        /// Background thread running Polling, given a JObject with the order number, charge URL and
        /// sign.
        /// </summary>
        private System.Threading.Thread CoinsZ;
        private Decimal PaperCon=0;
        private int Paper5=0;
        private int Paper10=0;
        private int Paper20=0;
        private int Yuan=0;
        private int YuanCount=0;
        private int Jiao=0;
        private int JiaoCount=0;
        /// <summary>
        /// Background thread running PaperJiaofei, the first of the three threads to start.
        /// </summary>
        private System.Threading.Thread PaperCot;
        private bool UpCoins = false;
        private bool UpPaper = false;
        private bool XunH = true;//判断是否循环纸币器的循环跳出
        /// <summary>
        /// Ticks once per second after OneLoaded starts it. Its handler is disTimer_Tick.
        /// </summary>
        System.Windows.Threading.DispatcherTimer _disTimer = new System.Windows.Threading.DispatcherTimer();

        private int CountSecond = 150;
        private bool PollOff = true;//判断循环标识，true开起循环，false关闭循环
        private int Frequency=0;//pos是否超时
        /// <summary>
        /// Charge service address and signature, read from the touch app settings in OneLoaded and
        /// reused by the Polling thread.
        /// </summary>
        private string ChargeUrl = "";
        /// <summary>
        /// Cash box status code from FaZhi. Only 3 lets the note reader start; 1 and 0 each have
        /// their own message, and any other value gets the generic cash box message.
        /// </summary>
        private int fazhi = 0;
        /// <summary>
        /// Plate number decoded from the page URI. It is the credential sent to the charge service,
        /// and it is encoded again when navigating to the payment choice page.
        /// </summary>
        private string PlateNo="";
        private NavigationService _ns = null;
        private bool boZhao = false;
        private bool ZhaoCoins = false;
        private bool boDeng = false;
        private bool Invoice = true;
        /// <summary>
        /// Set from the printer state check in RetCon before the cash hardware starts.
        /// </summary>
        private bool IsNormal = true;
        private System.Media.SoundPlayer player = null;
        private OpinionText St;
        /// <summary>
        /// Calculation end time taken from the strTime query value. It is passed to
        /// CalcParkChargeInfo and put back into every ChoicePayment URI.
        /// </summary>
        private String _calcendtime = "";
        /// <summary>
        /// Payment record rebuilt on each RetCon call. Its orderNo is what the Polling thread
        /// receives.
        /// </summary>
        private TordeNia.Touch.Models.Model_PayCostRocord _payRocord = null;
        private string sign = "";
        public SeparateCashPayment()
        {
            InitializeComponent();


            // All setup waits for Loaded because Init needs NavigationService.CurrentSource, which
            // is not available while the constructor runs.
            this.Loaded += (sender, e) =>
                               {
                                   PayDispe();
                                   Log("现金页面清理");
                                   Init();
                               };
        }

        private void Init()
        {
            try
            {
                System.Uri uri = this.NavigationService.CurrentSource;



                // plateNo is captured up to the end of the URI, so it must be the last query
                // value. strTime is captured until the first '&'.
                string p = HttpHelper.ZZhq(uri.ToString(), "plateNo=(.*?$)");
                string ps = HttpHelper.ZZhq(uri.ToString(), "strTime=(.*?[^&]+)");
                // Both values are decoded as GB2312, matching the GB2312 encoding used when this
                // code builds ChoicePayment URIs.
                string u = HttpHelper.UrlDecode(p, "GB2312");
                string uu = HttpHelper.UrlDecode(ps, "GB2312");
                PlateNo = u;
                _calcendtime = uu;
                _ns = NavigationService.GetNavigationService(this);
                // Without a plate, no charge request is made and the page returns to Default.xaml.
                // Any exception here is only logged, and the page stays as it is.
                if (string.IsNullOrEmpty(PlateNo))
                {
                    ShowMessageBox("获取缴费信息失败");
                    string s = string.Format("\\Default.xaml");
                    _ns.Navigate(new Uri(s, UriKind.Relative));
                    return;
                }

                OneLoaded();
            }
            catch (Exception ex)
            {
                Log(ex.StackTrace);
            }

        }

        /// <summary>
        /// Same signature as RetCon, so RetCon can run through the delegate's BeginInvoke with
        /// AsyncCallbackImpl as the completion callback.
        /// </summary>
        private delegate int AsyncEnrolldelegate(String ChargeUrl, String sign, int credentialtype, String credential, String wsNo, int OneLoad);
        AsyncEnrolldelegate aed;
        /// <summary>
        /// 异步
        /// </summary>
        /// <param name="iar"></param>
        private void AsyncCallbackImpl(IAsyncResult iar)
        {
            try
            {
                // The IAsyncResult from a delegate's BeginInvoke is an AsyncResult, which gives
                // back the delegate so EndInvoke can finish the call.
                AsyncResult asyncResult = (AsyncResult)iar;
                AsyncEnrolldelegate del = (AsyncEnrolldelegate)asyncResult.AsyncDelegate;
                // The returned int is not used. Any exception EndInvoke throws again is swallowed
                // by the empty catch.
                int retonse = del.EndInvoke(iar);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 初始化，异步计算缴费信息
        /// </summary>
        private void OneLoaded() {

            // oneLoad becomes the credentialtype argument (1), and the plate becomes the
            // credential. RetCon receives the last argument, 0, but does not read it.
            int oneLoad = 0;
            String credential = "";

            txtCarNum.Content = PlateNo;
            oneLoad = 1;
            credential = PlateNo;
            try
            {
                IDataService localData = new ServiceFactory().CreateDataService();
                ChargeUrl = localData.GetTouchAppSetting("ChargeUrl");
                sign = localData.GetTouchAppSetting("sign");
                string wsno = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                // Both status codes are stored before BeginInvoke, so the worker thread sees them
                // when it reaches xianjin_MouseLeftButtonDown.
                UnDis = UnusualDispose();
                fazhi = FaZhi();
                #region 异步计算缴费信息
                //计算缴费信息异步方法
                aed = new AsyncEnrolldelegate(RetCon);
                //执行异步回调
                AsyncCallback ar = new AsyncCallback(AsyncCallbackImpl);
                // RetCon runs on a thread-pool thread, so the UI stays responsive while the charge
                // service is called.
                aed.BeginInvoke(ChargeUrl, sign, oneLoad, credential, wsno, 0, ar, null);
                #endregion

                // The timer starts right after the request is queued, without waiting for RetCon
                // to finish.
                _disTimer.Interval = new TimeSpan(0, 0, 0, 1);
                _disTimer.Tick += new EventHandler(disTimer_Tick);
                _disTimer.Start();
            }
            catch (Exception ex)
            {
                Log("加载缴费页面异常" + ex.Message);
            }
        }
        /// <summary>
        /// 异步获取缴费信息
        /// </summary>
        /// <param name="ChargeUrl">计费URL</param>
        /// <param name="sign">计费签名</param>
        /// <param name="credentialtype">凭证类型</param>
        /// <param name="credential">凭证</param>
        /// <param name="wsNo">WS编号</param>
        /// <param name="OneLoad"></param>
        /// <returns></returns>
        private int RetCon(String ChargeUrl, String sign, int credentialtype, String credential, String wsNo, int OneLoad) {
            // Every path that returns sets sta to 1. AsyncCallbackImpl discards this result, so
            // the method's visible effects are field updates, label changes and navigation.
            int sta = 0;
            try
            {
                #region 计算缴费信息

                // BeginInvoke queues the label reset on the UI thread without blocking, and the
                // worker carries on straight to the service call.
                Dispatcher.BeginInvoke(new Action(delegate() {
                    txtMember.Content = "";
                    txtCardNu.Content = "";
                    txtQianMoney.Content = "0.0";//余额
                    dateStart.Content = "";//入场时间
                    dateEnd.Content = "";//出场时间
                    txtReceipt.Content = "";//客户名称
                    txtParktime.Content = "";//时长
                    MerchantDiscount.Content = "0.0";//商户折扣
                    ReceivableAmount.Content = "0.0";//应收金额
                    ShouldFindAmount.Content = "0.0";//应找金额
                    AmountReceived.Content = "0.0";//已收金额
                    AmountFound.Content = "0.0";//已付金额
                    
                    
                }));
                // PaperCon is cleared here as well as the coin and note counters, so each
                // calculation starts from zero received cash.
                Coins = 0;
                PaperCon = 0;
                Paper5 = 0;
                Paper10 = 0;
                Paper20 = 0;
                Yuan = 0;
                Jiao = 0;
                JiaoCount = 0;
                YuanCount = 0;
                 _payRocord = new TordeNia.Touch.Models.Model_PayCostRocord();
                // credentialtype on the record is always set to 1, whatever value was passed in.
                _payRocord.credentialtype = 1;
                _payRocord.credential = credential;
                // If a field is missing from Data, reading it with ToString throws a
                // NullReferenceException, and a bad date or number makes Convert throw. Both go to
                // the outer catch, which shows the error message and goes home.
                ResJsonPacket resPacket = CaCenterUtil.CalcParkChargeInfo(ChargeUrl, sign, credentialtype, credential, wsNo, _calcendtime);//计费
                if (resPacket.Status)
                {
                    IDataService localData = new ServiceFactory().CreateDataService();
                    JObject chargeInfo = (JObject)resPacket.Data;
                    String isSubmit = localData.GetTouchAppSetting("IsSubmit");
                    // Only when IsSubmit is "0" is a zero fee committed straight away, with
                    // payType 2, an empty payment id and the server's calcId.
                    if (isSubmit == "0")
                    {
                        if (chargeInfo["parkcost"].ToString() == "0.00" || chargeInfo["parkcost"].ToString() == "0")
                        {
                            // The record was created a few lines earlier, so this check always
                            // passes here.
                            if (_payRocord != null)
                            {
                                // The commit result is only logged. Whether it succeeds or fails,
                                // the page still leaves.
                                ResJsonPacket resPac = CaCenterUtil.CommitParkChargeInfo(ChargeUrl, sign, _payRocord.credentialtype, _payRocord.credential, Convert.ToDateTime(chargeInfo["calcendtime"].ToString()), chargeInfo["numno"].ToString(), chargeInfo["carno"].ToString(), Convert.ToDateTime(chargeInfo["entertime"].ToString()), Convert.ToDecimal(chargeInfo["parkcost"].ToString()), Convert.ToDecimal(chargeInfo["amount"].ToString()), 2, "", "", DateTime.Now, "0", chargeInfo["calcId"].ToString());

                                if (resPac != null)
                                {
                                    if (resPac.Status)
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
                                // _loading is hidden before the message is shown, so the message
                                // is not covered by the loading overlay.
                                _loading.Dispatcher.Invoke(new Action(delegate()
                                {
                                    _loading.Visibility = Visibility.Hidden;
                                }));
                            }
                            // The success message text from the service is replaced with a
                            // free-period message. Any other message is shown as the service sent
                            // it.
                            if (resPacket.Message == "正常计费返回")
                            {
                                Dispatcher.Invoke(new Action(delegate()
                                    {
                                        ShowMessageBox("免费停车时长内");

                                        string s = string.Format("\\Default.xaml");
                                        _ns.Navigate(new Uri(s, UriKind.Relative));
                                    }));
                            }
                            else
                            {
                                Dispatcher.Invoke(new Action(delegate()
                                    {
                                        ShowMessageBox(resPacket.Message);

                                        string s = string.Format("\\Default.xaml");
                                        _ns.Navigate(new Uri(s, UriKind.Relative));
                                    }));
                            }

                            // Returning here means no record fields are filled and no hardware is
                            // touched.
                            sta = 1;
                            return sta;
                        }
                    }
                    // entertime comes from calcstarttime here, while the zero-fee commit above
                    // uses entertime from the reply.
                    _payRocord.calcendtime = Convert.ToDateTime(chargeInfo["calcendtime"].ToString());
                    _payRocord.numno = chargeInfo["numno"].ToString();
                    _payRocord.carno = chargeInfo["carno"].ToString();
                    _payRocord.entertime = Convert.ToDateTime(chargeInfo["calcstarttime"].ToString());
                    _payRocord.parkcost = Convert.ToDecimal(chargeInfo["parkcost"].ToString());
                    _payRocord.payType = 2;
                    _payRocord.cardInId =chargeInfo["cardInId"].ToString();

                    // The reply JTokens are set as label content directly, so each label shows the
                    // token's text.
                    Dispatcher.BeginInvoke(new Action(delegate()
                    {
                        
                        txtQianMoney.Content = chargeInfo["beforepaid"];//余额
                        txtParktime.Content = chargeInfo["parktime"];//时长
                        ReceivableAmount.Content = chargeInfo["parkcost"];//应收金额
                        ShouldFindAmount.Content = chargeInfo["amount"];//应找金额
                        AmountReceived.Content = "0";//已收金额
                        AmountFound.Content = "0";//已付金额
                    }));
                    // This is an exact string match on "0.00" and "0", the same two forms the
                    // earlier check accepts.
                    if (chargeInfo["parkcost"].ToString() == "0.00" || chargeInfo["parkcost"].ToString() == "0")
                    {
                        Dispatcher.Invoke(new Action(delegate()
                        {
                            ShowMessageBox("缴费金额为0，不需要缴费！");
                            string s = string.Format("\\Default.xaml");
                            _ns.Navigate(new Uri(s, UriKind.Relative));
                        }));
                        sta = 1;
                        return sta;
                    }
                    // orderNo is read only after the zero-fee exit. A zero-fee reply therefore
                    // does not need an orderNo field.
                    _payRocord.orderNo = chargeInfo["orderNo"].ToString();
                    _loading.Dispatcher.Invoke(new Action(delegate()
                    {
                        _loading.Visibility = Visibility.Hidden;
                    }));
                    // The printer check runs on this worker thread and only sets IsNormal. A
                    // printer fault does not stop cash payment.
                    TordeNia.Touch.Serial.CeShiCommControl.StateCode printerState = TordeNia.Touch.Serial.CeShiCommControl.CheckPrinterState();
                    if (printerState == TordeNia.Touch.Serial.CeShiCommControl.StateCode.Normal)
                    {
                        IsNormal = true;
                    }
                    else
                    {
                        IsNormal = false;
                    }


                    // Called on the worker thread, not the UI thread. Any UI work in it has to go
                    // through the dispatcher.
                    xianjin_MouseLeftButtonDown();
                    sta = 1;
                }
                else
                {
                    // Dispatcher.Invoke blocks the worker until the message and navigation have
                    // run on the UI thread.
                    Dispatcher.Invoke(new Action(delegate()
                    {
                        ShowMessageBox(resPacket.Message);
                        string s = string.Format("\\Default.xaml");
                        _ns.Navigate(new Uri(s, UriKind.Relative));
                    }));
                    sta = 1;
                    return sta;
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Exceptions from the charge call, from parsing, and from
                // xianjin_MouseLeftButtonDown all end here.
                Log("获取缴费异常："+ex.StackTrace);
                Dispatcher.Invoke(new Action(delegate() {
                    ShowMessageBox("获取缴费信息异常");
                    string s = string.Format("\\Default.xaml");
                    _ns.Navigate(new Uri(s, UriKind.Relative));
                }));
                sta = 1;
            }
            // Reached after the cash hardware threads start, or after the catch block.
            return sta;
        }

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Turns null into an empty string and doubles every single quote, so "a'b" becomes
            // "a''b" inside a quoted SQL value.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 开启硬币机
        /// </summary>
        private void xianjin_MouseLeftButtonDown()
        {
            // Device record for this workstation. Its CurrentState is changed according to the
            // fault found.
            string wsno = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
            TordeNia.Touch.Models.Model_SelfServiceDevice model = new ServiceFactory().CreateDataService().FindSelfDevice(wsno);
            // UnDis 1 is a note reader fault, 2 a coin acceptor fault and 3 a coin changer fault.
            // Each one writes an event and a monitor notice, then sends the user back to choose
            // another payment method.
            if (UnDis == 1)
            {
                TordeNia.Touch.Models.Model_Park_SelfServiceEvent eventa = new TordeNia.Touch.Models.Model_Park_SelfServiceEvent();
                eventa.Source = "纸币识别器";
                eventa.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                eventa.Type1 = 3;
                eventa.Type2 = 20;
                eventa.Description = "纸币识别器故障";
                eventa.CDateTime = DateTime.Now;
                //在数据库中储存事件
                bool eventSaved = new ServiceFactory().CreateDataService().insertPark_Event(eventa);

                model.CurrentState = 2;
                // The timestamp uses DateTime.Now.ToString(), so its format follows the current
                // culture.
                string sql = "Insert Into Pub_MonNotice(DevNo, Type, Description, Flag, CDateTime)values('13_" + SqlText(model.DeviceID) + "','1','编号：" + SqlText(model.WorkStationNo) + "，名称：" + SqlText(model.WorkName) + "自助机，纸币识别器故障','0','" + DateTime.Now.ToString() + "')";
                bool noticeSaved = new ServiceFactory().CreateDataService().ExcuteSqlTxt(sql);
                // ShowMessageBox is called here on the calling thread. Navigation is sent to the
                // dispatcher afterwards.
                ShowMessageBox("纸币器异常，请选择其他缴费方式！");
                Dispatcher.Invoke(new Action(delegate()
                {
                    NavigationService ns = NavigationService.GetNavigationService(this);
                    // Removing the back entry means the user cannot go back to this page from the
                    // choice page.
                    JournalEntry j = ns.RemoveBackEntry();
                    string ss = HttpHelper.UrlEncode(PlateNo, "GB2312");
                    // The plate (placeholder {0}) goes last and strTime ({1}) ends at the '&', the
                    // same layout Init's patterns expect, for example "?strTime=T&&plateNo=P".
                    string s = string.Format("/Payment/ChoicePayment.xaml?strTime={1}&&plateNo={0}", ss, _calcendtime);
                    _ns.Navigate(new Uri(s, UriKind.Relative));
                }));

            }
            else if (UnDis == 2)
            {
                TordeNia.Touch.Models.Model_Park_SelfServiceEvent eventa = new TordeNia.Touch.Models.Model_Park_SelfServiceEvent();
                eventa.Source = "硬币识别器";
                eventa.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                eventa.Type1 = 3;
                eventa.Type2 = 18;
                eventa.Description = "硬币识别器故障";
                eventa.CDateTime = DateTime.Now;
                bool eventSaved = new ServiceFactory().CreateDataService().insertPark_Event(eventa);

                model.CurrentState = 4;//硬币器故障
                string sql = "Insert Into Pub_MonNotice(DevNo, Type, Description, Flag, CDateTime)values('13_" + SqlText(model.DeviceID) + "','1','编号：" + SqlText(model.WorkStationNo) + "，名称：" + SqlText(model.WorkName) + "自助机，硬币识别器故障','0','" + DateTime.Now.ToString() + "')";
                bool noticeSaved = new ServiceFactory().CreateDataService().ExcuteSqlTxt(sql);
                ShowMessageBox("硬币识别器异常，请选择其他缴费方式！");
                Dispatcher.Invoke(new Action(delegate()
                {
                    NavigationService ns = NavigationService.GetNavigationService(this);
                    JournalEntry j = ns.RemoveBackEntry();
                    string ss = HttpHelper.UrlEncode(PlateNo, "GB2312");
                    string s = string.Format("/Payment/ChoicePayment.xaml?strTime={1}&&plateNo={0}", ss, _calcendtime);
                    _ns.Navigate(new Uri(s, UriKind.Relative));
                }));
            }
            else if (UnDis == 3)
            {
                TordeNia.Touch.Models.Model_Park_SelfServiceEvent eventa = new TordeNia.Touch.Models.Model_Park_SelfServiceEvent();
                eventa.Source = "硬币找零器";
                eventa.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                eventa.Type1 = 3;
                eventa.Type2 = 19;
                eventa.Description = "硬币找零器故障";
                eventa.CDateTime = DateTime.Now;
                bool eventSaved = new ServiceFactory().CreateDataService().insertPark_Event(eventa);
                model.CurrentState = 4;//硬币器故障
                string sql = "Insert Into Pub_MonNotice(DevNo, Type, Description, Flag, CDateTime)values('13_" + SqlText(model.DeviceID) + "','1','编号：" + SqlText(model.WorkStationNo) + "，名称：" + SqlText(model.WorkName) + "自助机，硬币找零器故障','0','" + DateTime.Now.ToString() + "')";
                bool noticeSaved = new ServiceFactory().CreateDataService().ExcuteSqlTxt(sql);
                ShowMessageBox("硬币找零器异常，请选择其他缴费方式！");
                Dispatcher.Invoke(new Action(delegate()
                {
                    NavigationService ns = NavigationService.GetNavigationService(this);
                    JournalEntry j = ns.RemoveBackEntry();
                    string ss = HttpHelper.UrlEncode(PlateNo, "GB2312");
                    string s = string.Format("/Payment/ChoicePayment.xaml?strTime={1}&&plateNo={0}", ss, _calcendtime);
                    _ns.Navigate(new Uri(s, UriKind.Relative));
                }));
            }
            else
            {
                int falzhi = fazhi;
                // Any fazhi other than 3 blocks cash. With fazhi 2, for example, the event records
                // an empty coin change box, but the user sees the generic cash box message.
                if (falzhi != 3)
                {
                    #region 钱箱异常
                    TordeNia.Touch.Models.Model_Park_SelfServiceEvent eventmodel = new TordeNia.Touch.Models.Model_Park_SelfServiceEvent();
                    eventmodel.Source = "钱箱";
                    eventmodel.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                    eventmodel.Type1 = 3;
                    eventmodel.CDateTime = DateTime.Now;
                    // Only 1 marks the box as full. Every other non-3 value, including 0, records
                    // an empty coin change box with state 6.
                    if (falzhi == 1)
                    {
                        model.CurrentState = 10;//钱箱已满
                        eventmodel.Type2 = 15;
                        eventmodel.Description = "钱币已满";
                    }
                    else
                    {
                        eventmodel.Type2 = 17;
                        eventmodel.Description = "硬币找零箱已空";
                        model.CurrentState = 6;
                    }
                    //在数据库中储存事件
                    bool eventSaved = new ServiceFactory().CreateDataService().insertPark_Event(eventmodel);
                    // The on-screen message is chosen separately from the event: 0 means not
                    // enough coins, 1 means full, and anything else gets the generic text.
                    switch (falzhi)
                    {
                        case 0:
                            ShowMessageBox("钱币不足，不能收现金，请选择其他缴费方式！");
                            break;
                        case 1:
                            ShowMessageBox("钱币已满，不能收现金，请选择其他缴费方式！");
                            break;
                        default:
                            ShowMessageBox("钱箱异常，请选择其他缴费方式！");
                            break;
                    }
                    Dispatcher.Invoke(new Action(delegate()
                    {
                        NavigationService ns = NavigationService.GetNavigationService(this);
                        JournalEntry j = ns.RemoveBackEntry();
                        string ss = HttpHelper.UrlEncode(PlateNo, "GB2312");
                        string s = string.Format("/Payment/ChoicePayment.xaml?strTime={1}&&plateNo={0}", ss, _calcendtime);
                        _ns.Navigate(new Uri(s, UriKind.Relative));
                    }));
                    #endregion
                }
                else
                {
                    #region 纸币器开启
                    // CurrentState 1 is saved only if the note reader reply passes the check
                    // below. Otherwise it is replaced with 2.
                    model.CurrentState = 1;
                    // The RESET reply is not checked. The POLL reply that follows decides whether
                    // cash payment can start.
                    Answer an = TordeNia.Touch.Serial.PaperSerial.Icnet.RunCommand(CCNET.CCNETCommand.RESET);//复位纸币机
                    Answer asr = TordeNia.Touch.Serial.PaperSerial.Icnet.RunCommand(CCNET.CCNETCommand.POLL, CCNET.CCNET_Sub_Command.SETUP_REQUEST);//读取纸币器状态
                    // Only these two exact status messages count as a working reader.
                    if (asr.Message == "DISABLED" || asr.Message == "INITIALIZE")
                    {
                        bool deviceUpdated = new ServiceFactory().CreateDataService().UpdateDevice(model);
                        string wsno1 = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                        // The record is read again after UpdateDevice, so Model_DD holds the
                        // stored state, not the local copy.
                        Model_DD = new ServiceFactory().CreateDataService().FindSelfDevice(wsno1);
                        if (null == Model_DD)
                        {
                            ShowMessageBox("自助机编号配置错误");
                            return;
                        }

                        // These flags are reset before the worker threads start, so the threads
                        // begin with them false.
                        bo = false;
                        XunH = false;
                        boZhao = false;
                        
                        TordeNia.Touch.Serial.NoteGiveChange.CloseInhibit(10);// 关闭硬币通道
                        Log("关闭硬币通道");
                        Dispatcher.Invoke(new Action(delegate() {//关闭加载等待页面
                            _loading.Visibility = Visibility.Hidden;
                        
                        }));

                        // PaperBol is raised on the serial class, and a 300 ms pause follows
                        // before the counters are cleared and the threads start.
                        TordeNia.Touch.Serial.PaperSerial.PaperBol = true;
                        Thread.Sleep(300);
                        Coins = 0;
                        Paper5 = 0;
                        Paper10 = 0;
                        Paper20 = 0;
                        Yuan = 0;
                        Jiao = 0;
                        JiaoCount = 0;
                        YuanCount = 0;
                        // Counters are cleared immediately before this thread starts, so it begins
                        // counting from zero.
                        PaperCot = new Thread(new ThreadStart(PaperJiaofei));//纸币线程启动
                        PaperCot.IsBackground = true;
                        PaperCot.Start();
                        taskCoin = new Thread(new ThreadStart(PayCash));//投币线程启动
                        taskCoin.IsBackground = true;
                        taskCoin.Start();

                        // Polling gets its order number and credentials as a JObject argument, not
                        // from fields.
                        JObject Jit = new JObject();
                        Jit["orderNo"] = _payRocord.orderNo;
                        Jit["requestUrl"] = ChargeUrl;
                        Jit["pk"] = sign;
                        // All three threads are background threads, so they do not keep the
                        // process alive after the window closes.
                        CoinsZ = new Thread(new ParameterizedThreadStart(Polling));
                        CoinsZ.IsBackground = true;
                        CoinsZ.Start(Jit);

                    }
                    else
                    {
                        //设置页面按钮
                        Dispatcher.Invoke(new Action(delegate()
                        {
                            // ButRen is made visible, and the page is not left. This is the only
                            // failure branch that stays on this page.
                            ButRen.Visibility = Visibility.Visible;
                        }));
                        model.CurrentState = 2;//故障
                        bool deviceUpdated = new ServiceFactory().CreateDataService().UpdateDevice(model);
                        ShowMessageBox("纸币器初始化失败");


                    }
                    #endregion
                }


            }
        }
    }


}
