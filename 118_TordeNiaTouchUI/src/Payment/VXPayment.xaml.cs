/*
 * Shows the parking charge for a plate passed in the page URI, then shows a payment QR code and
 * waits until the server reports the charge as paid. On Loaded, Init reads plateNo and strTime
 * from the navigation source. OneLoaded then loads settings and the device, starts RetCon through
 * an async delegate and starts a one-second countdown timer. RetCon queries the charge: zero
 * amounts send the kiosk back to Default.xaml, and other amounts get a QR code from GetImgCode and
 * a background thread running Polling. Polling checks the server once a second until the charge
 * exists, then stores a local record, offers an invoice or receipt and navigates home, while the
 * countdown, a QR failure or Page_Unloaded end the wait through _pollOff or by aborting the
 * thread.
 */
using TordeNia.Common.Log;
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.UserControls;
using Newtonsoft.Json.Linq;
using System;
using System.Media;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using BitmapSizeOptions = System.Windows.Media.Imaging.BitmapSizeOptions;

namespace TordeNia.Touch.UI.Payment
{
    /// <summary>
    /// VXPayment.xaml 的交互逻辑
    /// </summary>
    public partial class VXPayment : Page
    {
        /// <summary>
        /// Shared by every instance of the page; Log prefixes each message with a timestamp before
        /// writing it here.
        /// </summary>
        private static readonly ILog log = new ServiceFactory().CreateLog();
        /// <summary>
        /// DispatcherTimer ticks on the UI thread; OneLoaded sets a one-second interval and it
        /// drives the countdown in disTimer_Tick.
        /// </summary>
        private readonly DispatcherTimer _disTimer = new DispatcherTimer();
        /// <summary>
        /// Holds RetCon so it can run through BeginInvoke, and AsyncCallbackImpl reads it back to
        /// call EndInvoke.
        /// </summary>
        private AsyncEnrolldelegate _aed;
        /// <summary>
        /// Taken from the strTime URI parameter and sent to CalcParkChargeInfo as the end time of
        /// the charge calculation.
        /// </summary>
        private string _calcendtime = "";
        private string _chargeUrl = "";
        /// <summary>
        /// Seconds left on the countdown: ticks show 150 down to 1, and the next tick at 0 stops
        /// polling and navigates home.
        /// </summary>
        private int _countSecond = 150;
        /// <summary>
        /// Built by RetCon from the charge query; Polling, the invoice paths and the receipt read
        /// it later from other threads.
        /// </summary>
        private Model_PayCostRocord _payRocord;
        private string _plateNo = "";
        private SoundPlayer _player;
        /// <summary>
        /// Polling loops while this is true; it is cleared on a confirmed payment, on a QR code
        /// failure and on unload.
        /// </summary>
        private bool _pollOff = true;
        private string _sign = "";
        /// <summary>
        /// The polling thread, null until RetCon starts it; the timer, GetImgCode and Page_Unloaded
        /// abort it when it exists.
        /// </summary>
        private Thread _vxLunX;
        /// <summary>
        /// Looked up from the wsNo app setting in OneLoaded; its WorkName is printed on the
        /// receipt.
        /// </summary>
        private Model_SelfServiceDevice _modelDevice;

        public VXPayment()
        {
            InitializeComponent();
            // Init waits for Loaded because NavigationService is only set once the page is hosted
            // in a navigation container.
            Loaded += (sender, e) => Init();
        }

        /// <summary>
        /// 加载页面
        /// </summary>
        private void Init()
        {
            try
            {
                Uri u = NavigationService.CurrentSource;
                // The plateNo pattern captures everything up to the end of the URI, so plateNo
                // must be the last parameter, while the strTime pattern stops at the next '&'; for
                // "?strTime=T&plateNo=ABC" this yields "ABC" and "T".
                string carBy = HttpHelper.ZZhq(u.ToString(), @"plateNo=(.*?$)");
                string tiem = HttpHelper.ZZhq(u.ToString(), @"strTime=(.*?[^&]+)");
                // Both values are URL-decoded as GB2312, so the page that navigates here must
                // encode them the same way.
                string bsCard = HttpHelper.UrlDecode(carBy, "GB2312");
                string zpath = HttpHelper.UrlDecode(tiem, "GB2312");
                _plateNo = bsCard;
                _calcendtime = zpath;
                // Only the plate is checked; an empty strTime still goes on to the charge query.
                if (string.IsNullOrEmpty(_plateNo))
                {
                    ShowMessageBox("获取缴费信息失败");
                    var str = string.Format(@"\Default.xaml"); ;
                    NavigationService.Navigate(new Uri(str, UriKind.Relative));
                    return;
                }
                OneLoaded();

            }
            catch (Exception ex)
            {
                // Any exception here is only logged, which leaves the page without a query or a
                // countdown.
                Log(ex.StackTrace);
            }

        }

        private void OneLoaded()
        {
            int credentialtype = 0;
            string credential = "";
            txtCarNum.Content = _plateNo;
            // Credential type 1 pairs with the plate as the credential; RetCon fixes the same type
            // on the record it builds.
            credentialtype = 1;
            credential = _plateNo;
            try
            {
                var factory = new ServiceFactory();
                var service = factory.CreateDataService();
                // ChargeUrl and sign are stored in fields because GetImgCode and the electronic
                // invoice request read them later.
                _chargeUrl = service.GetTouchAppSetting("ChargeUrl");
                _sign = service.GetTouchAppSetting("sign");
                string wsNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                _modelDevice = new ServiceFactory().CreateDataService().FindSelfDevice(wsNo);
                // Returning here skips both the charge query and the timer, so the page stays up
                // with no countdown.
                if (_modelDevice == null)
                {
                    ShowMessageBox("自助机编号配置错误");
                    return;
                }

                _aed = RetCon;
                AsyncCallback callback = AsyncCallbackImpl;
                // BeginInvoke on the delegate runs RetCon on a thread-pool thread, keeping the UI
                // responsive while the server is queried; AsyncCallbackImpl is called when it
                // finishes.
                _aed.BeginInvoke(_chargeUrl, _sign, credentialtype, credential,wsNo, 0, callback, null);

                // The timer starts after the query is launched, so the countdown runs while the
                // query is still pending.
                _disTimer.Interval = new TimeSpan(0, 0, 0, 1);
                _disTimer.Tick += disTimer_Tick;
                _disTimer.Start();
            }
            catch (Exception ex)
            {
                Log("加载缴费页面异常" + ex.Message);
            }
        }

        /// <summary>
        /// Runs off the UI thread, so every control access goes through the Dispatcher. It returns
        /// 1 on every path, and callers learn the outcome only from the navigation and messages it
        /// triggers.
        /// </summary>
        private int RetCon(string ChargeUrl, string sign, int credentialtype, string credential,string wsNo, int OneLoad)
        {
            try
            {
                // Queued with BeginInvoke before the call that fills the labels, so at equal
                // priority the reset runs first and cannot wipe the new values.
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    //初始化 
                    txtCardNu.Content = "";
                    txtQianMoney.Content = "0.0";
                    dateStart.Content = "";
                    dateEnd.Content = "";
                    txtParktime.Content = "";
                    LbReceivable.Content = "0.0";
                    lbLookFor.Content = "0.0";
                    lbAlreadyReceived.Content = "0.0";
                    lbHaveLookFor.Content = "0.0";
                }));
                // A fresh record for each query, always with credential type 1 and the plate as
                // credential.
                _payRocord = new Model_PayCostRocord();
                _payRocord.credentialtype = 1;
              _payRocord.credential = credential;
                // The result carries Status, Message and, on success, a JObject in Data with the
                // charge fields read below.
                var json = CaCenterUtil.CalcParkChargeInfo(ChargeUrl, sign, credentialtype, credential, wsNo, _calcendtime);
                if (json.Status)
                {
                    var service = new ServiceFactory().CreateDataService();
                    var jo = (JObject)json.Data;
                    //判断金额是否为0或者判断是否不需要缴费
                    string IsSubmit = service.GetTouchAppSetting("IsSubmit");
                    // With the IsSubmit setting "0", a zero charge is committed to the server at
                    // once as a non-cash payment, and no QR code is shown.
                    if (IsSubmit == "0")
                    {
                        // An exact text comparison: "0.00" and "0" match, but "0.0" or "0.000" do
                        // not and go on to the QR code path.
                        if (jo["parkcost"].ToString() == "0.00" || jo["parkcost"].ToString() == "0")
                        {
                            if (_payRocord != null)
                            {
                                var rs = CaCenterUtil.CommitParkChargeInfo(ChargeUrl, sign, _payRocord.credentialtype,
                                    _payRocord.credential, Convert.ToDateTime(jo["calcendtime"].ToString()),
                                    jo["numno"].ToString(), jo["carno"].ToString(), Convert.ToDateTime(jo["entertime"].ToString()),
                                    Convert.ToDecimal(jo["parkcost"].ToString()), Convert.ToDecimal(jo["amount"].ToString()),
                                    (int) PayEnum.NonCash, "", "", DateTime.Now, "0", jo["calcId"].ToString());
                                if (rs != null)
                                {
                                    if (rs.Status)
                                    {
                                        Log($"车牌号：{_payRocord.carno}，订单号：{_payRocord.orderNo}订单缴费提交成功");
                                    }
                                    else
                                    {
                                        Log($"车牌号：{_payRocord.carno}，订单号：{_payRocord.orderNo}订单缴费提交失败");
                                    }
                                }
                                else
                                {
                                    Log($"车牌号：{_payRocord.carno}，订单号：{_payRocord.orderNo}订单缴费提交失败");
                                }
                                // Hides the loading overlay synchronously before the message box
                                // below blocks this thread.
                                this._loading.Dispatcher.Invoke((Action)(() =>
                                {
                                    this._loading.Visibility = Visibility.Hidden;
                                }));
                            }
                            // The server message decides which text the user sees; both branches
                            // then go back to Default.xaml.
                            if (json.Message == "正常计费返回")
                            {
                                this.Dispatcher.Invoke((Action)(() =>
                                {
                                    ShowMessageBox("免费停车时长内");
                                    var url = string.Format(@"\Default.xaml");
                                    if (NavigationService != null) NavigationService.Navigate(new Uri(url, UriKind.Relative));
                                }));
                            }
                            else
                            {
                                this.Dispatcher.Invoke((Action)(() =>
                                {
                                    ShowMessageBox(json.Message);
                                    var url = string.Format(@"\Default.xaml");
                                    if (NavigationService != null) NavigationService.Navigate(new Uri(url, UriKind.Relative));
                                }));
                            }
                            // Ends here so the display and payment steps below are skipped for a
                            // committed zero charge.
                            return 1;
                        }
                    }
                    // Convert and ToString throw if a field is missing or malformed; the catch at
                    // the end of this method then shows an error and goes home.
                    _payRocord.calcendtime = Convert.ToDateTime(jo["calcendtime"].ToString());
                    _payRocord.numno = jo["numno"].ToString();
                    _payRocord.carno = jo["carno"].ToString();
                    // On this path the entry time comes from calcstarttime, while the zero-charge
                    // commit above sends the entertime field.
                    _payRocord.entertime = Convert.ToDateTime(jo["calcstarttime"].ToString());
                    _payRocord.parkcost = Convert.ToDecimal(jo["parkcost"].ToString());
                    _payRocord.payType = (int)PayEnum.NonCash;
                    _payRocord.cardInId = jo["cardInId"].ToString();
                    this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        this.txtCardNu.Content = jo["numno"].ToString();
                        this.txtQianMoney.Content = jo["parkcost"].ToString();

                        // parktime is in minutes: 135 becomes a TimeSpan of 2:15 and shows 2 hours
                        // 15 minutes, and 1500 shows 25 hours because TotalHours is used instead
                        // of Hours.
                        if (!string.IsNullOrEmpty(jo["parktime"].ToString()))
                        {
                            TimeSpan ts = new TimeSpan(0, Convert.ToInt32(jo["parktime"].ToString()), 0);

                            txtParktime.Content = ((int)ts.TotalHours) + "小时" + ts.Minutes + "分钟";
                        }
                        this.dateStart.Content = jo["calcstarttime"].ToString();
                        this.dateEnd.Content = jo["calcendtime"].ToString();

                        // Polling later reads this label back as the amount that was received.
                        this.LbReceivable.Content = jo["amount"].ToString();
                    }));

                    // Without IsSubmit "0", the exact texts "0.00" and "0" skip payment, as in
                    // the check above. Other amounts go on to the QR code and polling.
                    if (jo["parkcost"].ToString() == "0.00" || jo["parkcost"].ToString() == "0")
                    {
                        this.Dispatcher.Invoke((Action)(() =>
                        {
                            ShowMessageBox("缴费金额为0，不需要缴费！");
                            var url = string.Format(@"\Default.xaml");
                            if (NavigationService != null) NavigationService.Navigate(new Uri(url, UriKind.Relative));
                        }));
                    }
                    else
                    {
                        // The order number is needed by both GetImgCode and the payment check, so
                        // it is set before either runs.
                        _payRocord.orderNo = jo["orderNo"].ToString();
                        // Runs synchronously on this worker thread, so the QR code is requested
                        // before the polling thread starts.
                        GetImgCode(0);

                        // Passed as the thread start argument so Polling gets the order number,
                        // URL and key without touching shared fields.
                        JObject jobject = new JObject();
                        jobject["orderNo"] = _payRocord.orderNo;
                        jobject["requestUrl"] = ChargeUrl;
                        jobject["pk"] = sign;
                        _vxLunX = new Thread(Polling);
                        // As a background thread, polling cannot keep the process alive on exit.
                        _vxLunX.IsBackground = true;
                        _vxLunX.Start(jobject);
                    }
                }
                else
                {
                    // A failed query shows the server message and returns to the start page.
                    this.Dispatcher.Invoke((Action)(() =>
                    {
                        ShowMessageBox(json.Message);
                        var url = string.Format(@"\Default.xaml");
                        if (NavigationService != null) NavigationService.Navigate(new Uri(url, UriKind.Relative));
                    }));
                }
            }
            catch (Exception e)
            {
                // Any exception in the query or in parsing the fields ends on the start page with
                // a generic message.
                Log("获取缴费异常：" + e.Message);
                this.Dispatcher.Invoke((Action)(() =>
                {
                    ShowMessageBox("获取缴费信息异常");
                    var url = string.Format(@"\Default.xaml");
                    if (NavigationService != null) NavigationService.Navigate(new Uri(url, UriKind.Relative));
                }));
            }
            return 1;
        }

        /// <summary>
        /// Runs on the background thread started by RetCon. It sleeps one second before each check,
        /// so the first request happens one second after the QR code is shown.
        /// </summary>
        private void Polling(Object obj)
        {
            var factory = new ServiceFactory();
            var service = factory.CreateDataService();
            // The default list of payment types is replaced by the PayType setting when that
            // setting is not empty, and is passed to ChargeExist.
            string PayType = "5,7,10";
            string configPayType = service.GetTouchAppSetting("PayType");
            if (!string.IsNullOrEmpty(configPayType))
            {
                PayType = configPayType;
            }
            // The flag is set true again here, so the loop runs until something clears it after
            // this point.
            _pollOff = true;
            while (_pollOff)
            {
                Thread.Sleep(1000);
                try
                {
                    var jobFind = (JObject)obj;
                    // Payment is looked up by plate, calculation end time and payment types, with
                    // the end time formatted to the second.
                    var req = CaCenterUtil.ChargeExist(jobFind["requestUrl"].ToString(), jobFind["pk"].ToString(),
                        _payRocord.credential, _payRocord.calcendtime.ToString("yyyy-MM-dd HH:mm:ss"), PayType);
                    if (req.Status)
                    {
                        Log("轮询请求成功");
                        var Job = (JObject)req.Data;
                        string exit = Job["exist"].ToString();
                        // Compared without case, so "True" and "TRUE" also count as paid; any
                        // other value keeps the loop going.
                        if (String.Equals(exit, "true", StringComparison.OrdinalIgnoreCase))
                        {
                            // Cleared first so the loop ends after this iteration, even though the
                            // UI work below can block for a long time.
                            _pollOff = false;
                            Log("车牌号："+ _payRocord.credential+"扫码支付成功");
                            var parkRecord = new Park_SelfchargeRecord();
                            parkRecord.CardNo = _payRocord.credential;
                            parkRecord.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                            // The labels belong to the UI thread, so they are read through Invoke.
                            // Aeceivable2 takes the charge shown in txtQianMoney, and the other
                            // amounts take the receivable amount from LbReceivable.
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                //解决应收金额最高为2000的bug
                                parkRecord.Aeceivable2 = Convert.ToDecimal(this.txtQianMoney.Content.ToString());
                                parkRecord.FeeAmount2 = Convert.ToDouble(this.LbReceivable.Content.ToString());
                                parkRecord.Aeceivable = Convert.ToDecimal(this.LbReceivable.Content.ToString());
                                parkRecord.FeeAmount = Convert.ToDouble(this.LbReceivable.Content.ToString());
                                parkRecord.ActAmount = Convert.ToDouble(this.LbReceivable.Content.ToString());
                            }));
                            parkRecord.ChargeTime = DateTime.Now;
                            parkRecord.CardID = _payRocord.credential;
                            parkRecord.PayType = (int)PayEnum.Scancode;//扫码电子支付
                            parkRecord.flag = 1;//已经自助缴费标志
                            parkRecord.RecordOrder = _payRocord.orderNo;
                            parkRecord.Park_InDatadetailAutoID = _payRocord.cardInId;
                            // Stores the self-charge record locally through the data service,
                            // flagged as a scan-code payment.
                            var insert = service.insertPark_Record(parkRecord);
                            string sound = @"voice/交费成功.wav";
                            SoundPlayer player = new SoundPlayer(sound);
                            // SoundPlayer.Play returns at once and plays on another thread, so the
                            // next steps go on while the sound plays.
                            player.Play();
                            Thread.Sleep(300);
                            string leaveTime = "";
                            // JProperty.ToString renders the whole name-value pair, so whenever
                            // the server sends freeLeaveMinutes this branch is taken; otherwise
                            // the LeaveTime setting supplies the minutes shown.
                            if (Job.Property("freeLeaveMinutes") != null && Job.Property("freeLeaveMinutes").ToString() != "")
                            {
                                leaveTime = Job["freeLeaveMinutes"].ToString();

                            }
                            else
                            {
                                leaveTime = service.GetTouchAppSetting("LeaveTime");
                            }
                            // Invoke blocks this polling thread until the user has answered the
                            // dialogs and navigation has been requested.
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                // ShowConfirmBox returns true when the user asks for an invoice,
                                // and also when the dialog closes without a result.
                                if (ShowConfirmBox(
                                    string.Format("缴费成功，请在{0}分钟内离场。是否需要发票？", leaveTime)))
                                {
                                    // The configured invoice type picks the path: Paper prints
                                    // through PrintInvoice, Online shows an e-invoice QR code, and
                                    // any other value prints a receipt through SetPrint.
                                    var type = ConfigHelper.GetInstance().GetInvoiceType();
                                    Log($"获取发票类型：{type}");
                                    if (type == EnumInvoiceType.Paper)
                                    {
                                        this.PrintInvoice(_payRocord.carno, _payRocord.parkcost, _payRocord.orderNo);
                                    }
                                    else if (type == EnumInvoiceType.Online)
                                    {
                                        var orderNo = Job["orderNo"].ToString();
                                        // This server call runs inside the UI-thread Invoke, so
                                        // the screen is unresponsive until it returns.
                                        var resCode =CaCenterUtil.GetEinvoiceQrcode(_chargeUrl, _sign, orderNo, _payRocord.carno, _payRocord.parkcost);
                                        Log($"电子支付，获取电子发票：{_chargeUrl}-{orderNo}-{_payRocord.carno}-{_payRocord.parkcost}");
                                        if (resCode.Status)
                                        {

                                            // Queued from the UI thread, so the dialog opens only
                                            // after the current delegate, including the navigation
                                            // request below, has finished.
                                            this.Dispatcher.BeginInvoke((Action) (() =>
                                            {
                                                var jo = (JObject) resCode.Data;
                                                var erWeiMa = new ShowQRCode(jo["qrcode"].ToString(), 45);
                                                // When the page sits in an HwndSource, that window
                                                // becomes the dialog's owner so it stays in front of
                                                // the kiosk window.
                                                var parisWindow = PresentationSource.FromDependencyObject(this) as HwndSource;
                                                if (parisWindow != null)
                                                {
                                                    var windowVx = new WindowInteropHelper(erWeiMa);
                                                    windowVx.Owner = parisWindow.Handle;
                                                }
                                                //确认信息框
                                                erWeiMa.ShowDialog();
                                            }));
                                        }
                                        else
                                        {
                                            ShowMessageBox("抱歉，获取电子发票地址失败！请联系客服人员！");
                                            Log($"获取电子发票地址失败：{resCode.Message}");
                                        } 
                                    }
                                    else
                                    {
                                        // Receipt amounts: FoldPrice is the charge,
                                        // ReceivablesPrice the amount received, and ShopPrice
                                        // their difference; a charge of 10.00 with 8 received
                                        // prints 2.00.
                                        Model_SelfServiceDevice modelDevice = this._modelDevice;
                                        PrintClass print = new PrintClass();
                                        print.CarNumber = _payRocord.numno;
                                        print.StartTime = _payRocord.entertime.ToString("yyyy-MM-dd HH:mm:ss");
                                        print.ChargeTime = parkRecord.ChargeTime.ToString("yyyy-MM-dd HH:mm:ss");
                                        print.FoldPrice = _payRocord.parkcost.ToString();
                                        print.ReceivablesPrice = Convert.ToDecimal(parkRecord.ActAmount).ToString();
                                        print.ShopPrice = (_payRocord.parkcost - Convert.ToDecimal(parkRecord.ActAmount)).ToString();
                                        print.OnlyNumber = modelDevice.WorkName;
                                        SetPrint(print);
                                    }
                                }

                                //刷新自助支付
                                var url = string.Format(@"\Default.xaml");
                                // Every branch, including a refused invoice, ends by returning to
                                // the start page.
                                if (NavigationService != null) NavigationService.Navigate(new Uri(url, UriKind.Relative));
                            }));
                        }
                        else
                        {
                            // The order is not paid yet, so the loop sleeps and asks again.
                            Log("不存在缴费记录");
                        }

                    }
                    else
                    {
                        Log("轮询请求失败");
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are only logged; the loop goes on while the flag is still true.
                    Log("扫码支付：" + e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Turns a null or empty amount into "0.0" so the receipt always prints a number.
        /// </summary>
        string StringNullToZero(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "0.0";
            }
            else
            {
                return str;
            }
        }

        private void SetPrint(PrintClass print)
        {
            // Prints only when the printer reports ready; otherwise the receipt is skipped with no
            // message or log.
            if (CeShiCommControl.CheckPrinterState() == CeShiCommControl.StateCode.S_READY)
            {
                //单行文本
                var service = new ServiceFactory().CreateDataService();
                string ParkTitle = service.GetTouchAppSetting("ParkTitle");
                // The layout is the park title, a separator, the card, plate, time and amount
                // lines, an optional text line, a separator, the kiosk name, then a paper feed and
                // cut.
                CeShiCommControl.WriteLine(ParkTitle, CeShiCommControl.HorPos.Left);
                CeShiCommControl.PrintLine();
                CeShiCommControl.WriteLine("卡号：" + print.CardNumber);
                CeShiCommControl.WriteLine("车牌号：" + print.CarNumber);
                CeShiCommControl.WriteLine("入场时间：" + print.StartTime, CeShiCommControl.HorPos.Right);
                CeShiCommControl.WriteLine("收费时间：" + print.ChargeTime, CeShiCommControl.HorPos.Right);
                CeShiCommControl.WriteLine("应收金额：" + StringNullToZero(print.FoldPrice) + "元");
                CeShiCommControl.WriteLine("优惠金额：" + StringNullToZero(print.ShopPrice) + "元");
                CeShiCommControl.WriteLine("实收金额：" + StringNullToZero(print.ReceivablesPrice) + "元");
                // The extra text line is printed only when StrShowText is set.
                if (!string.IsNullOrEmpty(print.StrShowText))
                {
                    CeShiCommControl.WriteLine(print.StrShowText);
                }

                CeShiCommControl.PrintLine();
                CeShiCommControl.WriteLine("收款自助机名称：" + print.OnlyNumber, CeShiCommControl.HorPos.Left);
                CeShiCommControl.NewRow(5);
                CeShiCommControl.CutPaper();
            }
        }

        private void PrintInvoice(string park, decimal parkingFee, string orderNumber)
        {
            var invoicePrintResult = InvoicePrintHelper.InvoicePrint(park, parkingFee, orderNumber);
            // Each failure state logs its own message but shows the user the same text; any other
            // result, including states not listed here, is logged as success.
            switch (invoicePrintResult)
            {
                case EnumInvoiceState.DisconnectServer:
                    Log("连接发票服务器失败！");
                    ShowMessageBox("发票暂时无法打印，请联系客服！");
                    break;
                case EnumInvoiceState.RegisterComponetFails:
                    Log("注册发票组件失败！");
                    ShowMessageBox("发票暂时无法打印，请联系客服！");
                    break;
                case EnumInvoiceState.InvoiceRecordInsertFails:
                    Log("发票记录插入失败！订单号：" + orderNumber);
                    ShowMessageBox("发票暂时无法打印，请联系客服！");
                    break;
                case EnumInvoiceState.InvoicePrintFails:
                    Log("发票开具失败！订单号：" + orderNumber);
                    ShowMessageBox("发票暂时无法打印，请联系客服！");
                    break;
                case EnumInvoiceState.SetParamsFails:
                    Log("发票设置参数失败！");
                    ShowMessageBox("发票暂时无法打印，请联系客服！");
                    break;
                case EnumInvoiceState.InvoicePrintException:
                    Log("发票打印异常！");
                    ShowMessageBox("发票暂时无法打印，请联系客服！");
                    break;
                default:
                    Log("发票打印成功！订单号" + orderNumber);
                    break;
            }
        }

        /// <summary>
        /// EndInvoke completes the async delegate call started in OneLoaded and collects its return
        /// value. RetCon already catches its own exceptions, and any exception EndInvoke raises is
        /// dropped by the empty catch.
        /// </summary>
        private void AsyncCallbackImpl(IAsyncResult iar)
        {
            try
            {
                AsyncResult result = (AsyncResult)iar;
                AsyncEnrolldelegate caller = (AsyncEnrolldelegate)result.AsyncDelegate;
                int respCode = caller.EndInvoke(iar);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 模态窗口
        /// </summary>
        public void ShowMessageBox(string shTxt)
        {
            // Invoke makes this callable from worker threads; the caller blocks until the user
            // closes the modal dialog.
            this.Dispatcher.Invoke((Action)(() =>
            {
                ShowText _showText = new ShowText(shTxt);
                var parisWindow = PresentationSource.FromDependencyObject(this) as HwndSource;
                if (parisWindow != null)
                {
                    // A Page is not a Window, so the owner is set through the hosting window
                    // handle with WindowInteropHelper.
                    var windowOtherDir = new WindowInteropHelper(_showText);
                    windowOtherDir.Owner = parisWindow.Handle;
                }

                _showText.ShowDialog();
            }));
        }

        /// <summary>
        /// 确认窗体
        /// </summary>
        private bool ShowConfirmBox(string content)
        {
            // Unlike ShowMessageBox this does not marshal to the Dispatcher, so it must be called
            // on the UI thread, as Polling does inside Invoke.
            var win = new OpinionText(content);
            var parisWindow = PresentationSource.FromDependencyObject(this) as HwndSource;
            if (parisWindow != null)
            {
                var windowOtherDir = new WindowInteropHelper(win) { Owner = parisWindow.Handle };
            }
            //确认信息框
            var cb = win.ShowDialog();
            // Returns false only when the dialog result is explicitly false; a null result, such
            // as a close without setting it, counts as true.
            if (!cb.GetValueOrDefault() && cb.HasValue)
            { return false; }
            return true;
        }

        private static void Log(string arg)
        {
            // Argument {1} is the timestamp and {0} is the message, so each entry starts with the
            // time and ends with CRLF.
            string msg = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff.fff"));
            log.Write(msg);
        }

        #region 定时器

        /// <summary>
        /// 定时器
        /// </summary>
        void disTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // At zero the polling thread is aborted and the page goes home; the timer keeps
                // ticking until Page_Unloaded stops it.
                if (_countSecond == 0)
                {
                    //停止线程
                    if (_vxLunX != null)
                    {
                        _vxLunX.Abort();
                    }
                    var url = string.Format(@"\Default.xaml");
                    if (NavigationService != null) NavigationService.Navigate(new Uri(url, UriKind.Relative));
                }
                else
                {
                    // DispatcherTimer raises Tick on its dispatcher thread, so the direct
                    // assignment is the usual path and BeginInvoke is the fallback.
                    if (laTime.Dispatcher.CheckAccess())
                        laTime.Content = _countSecond.ToString();
                    else
                        laTime.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                            new Action(() => { laTime.Content = _countSecond.ToString(); }));
                    // Decremented after display, so 150 is shown on the first tick and 1 on the
                    // last before the timeout.
                    _countSecond--;
                }
            }
            catch (Exception ex)
            {
                Log("缴费定时关闭异常：" + ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Requests the payment QR code content for the current order, renders it as a bitmap and
        /// shows it. An onPay value of 2 skips the voice prompt, and RetCon passes 0.
        /// </summary>
        private void GetImgCode(int onPay)
        {
            //获取支付二维码
            try
            {
                Log("准备二维码成功");
                JObject job = new JObject();
                job["orderNo"] = _payRocord.orderNo;
                job["wsNo"]= System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                job["sourceFlag"]= "-3";
                // The QR code content comes from the order number, the workstation number and a
                // fixed source flag.
                var req = CaCenterUtil.UnifiedReceivablesQrcode(_chargeUrl, _sign,
                    _payRocord.orderNo, System.Configuration.ConfigurationManager.AppSettings["wsNo"], "-3");

                if (req.Status)
                {
                    Log("加载二维码成功");
                    var res = (JObject)req.Data;
                    //把字符串转成Bitmap图片
                    string content = res["qrcode"].ToString();
                    // Renders the content as a System.Drawing bitmap, which is then converted to a
                    // WPF ImageSource for imgVX.
                    var erWeiMa = Common.QRCodeUtil.CreateQRCodeImg(content, 4);
                    this._loading.Dispatcher.Invoke((Action)(() =>
                    {
                        this._loading.Visibility = Visibility.Hidden;
                    }));
                    imgVX.Dispatcher.Invoke((Action)(() =>
                    {
                        imgVX.Visibility = Visibility.Visible;
                        imgVX.Source = ChangeBitmapToImageSource(erWeiMa);
                    }));
                    // Any earlier prompt is stopped before a new player is created, so prompts
                    // never overlap.
                    if (_player != null)
                    {
                        _player.Stop();
                    }
                    if (onPay != 2)
                    {
                        string voiceSound = @"voice/请使用微信扫描二维码缴费.wav";
                        this._player = new SoundPlayer(voiceSound);
                        _player.Play();
                    }

                    // The flag is set true again so a polling thread started after this call keeps
                    // looping.
                    _pollOff = true;
                    Log("加载二维码成功,准备启用轮询线程");

                }
                else
                {
                    // On failure polling is stopped, the user is told to pick another payment
                    // method and the page returns home.
                    _pollOff = false;
                    //停止线程
                    if (_vxLunX != null)
                    {
                        _vxLunX.Abort();
                    }
                    ShowMessageBox("获取二维码失败,请选择其他支付方式");
                    Log("获取二维码失败,订单号：" + _payRocord.orderNo);
                    _loading.Visibility = Visibility.Visible;
                    var url = string.Format(@"\Default.xaml");
                    if (NavigationService != null) NavigationService.Navigate(new Uri(url, UriKind.Relative));
                }
            }
            catch (Exception e)
            {
                // Exceptions, including ones from converting the image, send the kiosk back to the
                // start page after logging.
                Log("获取二维码失败" + e.Message);
                var url = string.Format(@"\Default.xaml");
                if (NavigationService != null) NavigationService.Navigate(new Uri(url, UriKind.Relative));
            }
        }

        /// <summary>
        /// Releases the GDI bitmap handle created by GetHbitmap; SetLastError lets Win32Exception
        /// read the failure code.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = true)]
        static extern bool DeleteObject(IntPtr hObject);

        //Bitmap图像转换为WPF图像
        public static ImageSource ChangeBitmapToImageSource(System.Drawing.Bitmap bitmap)
        {
            // GetHbitmap creates a GDI object owned by the caller. CreateBitmapSourceFromHBitmap
            // copies its pixels, so the handle can be deleted right after, and without
            // DeleteObject each call would leak one GDI handle.
            IntPtr hBitmap = bitmap.GetHbitmap();
            ImageSource wpfBitmap = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

            if (!DeleteObject(hBitmap))
            {
                // The parameterless Win32Exception picks up the last Win32 error saved through
                // SetLastError.
                throw new System.ComponentModel.Win32Exception();
            }
            return wpfBitmap;
        }
        /// <summary>
        /// 卸载页面情况信息
        /// </summary>
        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Runs when the page leaves the visual tree and stops the polling thread and the
            // countdown so neither navigates after the page is gone.
            try
            {
                _pollOff = false;
                //停止线程
                if (_vxLunX != null)
                {
                    _vxLunX.Abort();
                }
                _disTimer.Stop();
                // Removes the handler added in OneLoaded so a later load of the page does not
                // attach a second one.
                _disTimer.Tick -= disTimer_Tick;
            }
            catch (Exception ex)
            {
                Log(ex.StackTrace);
            }
        }

        /// <summary>
        /// Matches RetCon's signature so it can run through BeginInvoke and finish with EndInvoke
        /// in AsyncCallbackImpl.
        /// </summary>
        private delegate int AsyncEnrolldelegate(string serverUrl, string pk, int credentialType, string credential,
          string wsNo, int OneLoad);
    }
}
