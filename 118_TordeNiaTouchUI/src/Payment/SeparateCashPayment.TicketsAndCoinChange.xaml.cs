/*
 * Completes a cash parking payment at the kiosk. UnusualDispose checks that the note acceptor,
 * coin recognizer and change dispenser respond. CoinsChange pays change in 1 yuan and then 0.5
 * yuan coins, lowers the device's coin stock, reports the exit and charge to the server and
 * returns to the start screen, calling SmallTicketOrInvoice to offer a receipt or invoice, which
 * uses PrintInvoice for paper invoices. The methods share page state: the cash-in counters, the
 * dispensed counters YuanCount and JiaoCount, the order in _payRocord, ChargeUrl, sign and the
 * navigation service _ns. Page changes are wrapped in Dispatcher calls so they run on the UI
 * thread.
 */
using TordeNia.Touch.UI.UserControls;
using System;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Configuration;
using System.IO;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;
using Newtonsoft.Json.Linq;
namespace TordeNia.Touch.UI.Payment
{
    /// <summary>
    /// 现金结算页面
    /// </summary>
    public partial class SeparateCashPayment : Page
    {
        #region 全局变量

        /// <summary>
        /// 异常处理
        /// </summary>
        /// <returns></returns>
        private int UnusualDispose()
        {
            // Zero means all three cash devices answered. Each later failing check overwrites the
            // code, so the last failure wins: 3 before 2, and 2 before 1.
            int result = 0;
            // If a device call throws, the checks after it are skipped. The method still returns
            // the code reached so far, which is 0 when no earlier check had failed, even though
            // the start screen has been queued by the catch.
            try
            {
                // The note acceptor's readiness comes from a flag kept by the serial layer, not
                // from a fresh poll here.
                if (TordeNia.Touch.Serial.PaperSerial.PaperBol == false)
                {
                    result = 1;
                    Log("现金缴费，纸币接收器未准备。Code：1");
                }
                // The coin counter is cleared before polling, so a count left from an earlier
                // session is not read as part of this one.
                TordeNia.Touch.Serial.NoteGiveChange.CoinsQuency = 0;
                // Only the length of the PoLL reply is used below. Its individual bytes are not
                // inspected here.
                byte[] Poll = TordeNia.Touch.Serial.NoteGiveChange.PoLL();
                // A missing reply, or one of five bytes or fewer, counts as the coin recognizer
                // not being ready.
                if (Poll == null || Poll.Length <= 5)
                {
                    result = 2;
                    Log("现金缴费，硬件识别器未准备。Code：2");
                }
                // The change dispenser is only treated as ready when its status reply is exactly
                // ten bytes long.
                byte[] back = TordeNia.Touch.Serial.NoteGiveChange.ChangePoll(4);
                // If ChangePoll returned null, reading back.Length would throw and the catch below
                // would handle it like any other device exception.
                if (back.Length != 10)
                {
                    result = 3;
                    Log("现金缴费，硬件找零器未准备。Code：3");
                }
            }
            catch (Exception)
            {
                // Any exception from the three device calls is logged as code 0, whichever device
                // raised it. The customer is then shown the device error message.
                Log("现金缴费，设备异常。Code：0");
                ShowMessageBox("设备异常！");
                // Any device exception drops the kiosk back to the start screen. Navigation runs
                // on the UI thread because this method may be called from a polling thread.
                Dispatcher.Invoke(new Action(() =>
                {
                    // One back-history entry is removed before each navigation, so repeated trips
                    // to and from the payment pages do not keep adding to the journal.
                    _ns.RemoveBackEntry();
                    // string.Format with no arguments returns the literal unchanged. The start
                    // page is addressed as a relative URI inside the application.
                    string url = string.Format("\\Default.xaml");
                    this._ns.Navigate(new Uri(url, UriKind.Relative));
                }));
            }
            return result;
        }

        #endregion

        #region 打印获取小票

        /// <summary>
        /// 打印或获取小票
        /// </summary>
        /// <param name="park">停车场名称</param>
        /// <param name="parkingFee">缴费金额</param>
        /// <param name="orderNumber">订单号</param>
        /// <param name="print">电子小票</param>
        /// <param name="leaveTime">离场免费时间</param>
        private void SmallTicketOrInvoice(string park, decimal parkingFee, string orderNumber, PrintClass print, string leaveTime)
        {
            try
            {
                #region 打印小票或者发票
                // The dialog offered depends on two switches. With both on, the customer can pick
                // a receipt or an invoice. With only Invoice on, only an invoice is offered. With
                // only IsNormal on, only a receipt is offered. With neither on, no print choice
                // appears and the exit time is just shown.
                if (Invoice && IsNormal)
                {

                    // InvoiceTicket offers both choices. Its DialogResult and its Title together
                    // tell which one the customer took, as the checks below read them.
                    InvoiceTicket ticket = new InvoiceTicket("缴费成功，请在" + leaveTime + "分钟离场，是否需要打印小票或发票？");
                    // The dialog's owner is set to the kiosk window's handle so the modal stays in
                    // front of the full-screen page.
                    HwndSource source = PresentationSource.FromDependencyObject(this) as HwndSource;
                    // When the page is not hosted in a window, there is no HwndSource and the
                    // dialog opens without an owner.
                    if (source != null)
                    {
                        // WindowInteropHelper lets the WPF dialog take the host window's Win32
                        // handle as its owner, because the page itself is not a Window.
                        WindowInteropHelper helper = new WindowInteropHelper(ticket);
                        helper.Owner = source.Handle;
                    }
                    // True means an invoice was asked for. Any other result falls to the Title
                    // check below.
                    bool? oss = ticket.ShowDialog();
                    if (oss == true)
                    {
                        // The configured invoice type picks either paper printing or an electronic
                        // invoice. Any other value of the type does nothing, because the switch
                        // has no default case.
                        switch (ConfigHelper.GetInstance().GetInvoiceType())
                        {
                            case EnumInvoiceType.纸质发票:
                                PrintInvoice(park, parkingFee, orderNumber);
                                break;
                            case EnumInvoiceType.电子发票:
                                // action stays null unless the QR request succeeds. It is only
                                // handed to the dispatcher in the success case.
                                Action action = null;
                                // The invoice QR content is requested for the current order. Its
                                // Message is used as the QR text and URL.
                                var resCode = CaCenterUtil.GetEinvoiceQrcode(ChargeUrl, sign,
                                   _payRocord.orderNo, _payRocord.carno, _payRocord.parkcost);
                                // The request is logged after it returns, whatever its Status, so
                                // the log shows each attempt even when the QR address could not be
                                // fetched.
                                Log(string.Format("电子支付，获取电子发票：{0}-{1}-{2}-{3}-{4}", ChargeUrl, sign,
                                    _payRocord.orderNo, _payRocord.carno, _payRocord.parkcost));
                                if (resCode.Status)
                                {
                                    // QR drawing, saving and upload run later on the dispatcher,
                                    // so this method returns before the invoice is pushed.
                                    action = () =>
                                    {
                                        // The QR image is built from resCode.Message when the
                                        // dispatcher runs this action, not at the moment the
                                        // server replied.
                                        var image = ImageHelper.SetImage(QRCodeUtil.CreateQRCodeImg(resCode.Message, 4));
                                        // StrEinvoiceUrl and EinvoiceUrl are page fields, so they
                                        // still hold the last invoice path and QR text after this
                                        // action ends.
                                        StrEinvoiceUrl = ConfigHelper.GetInstance().GetInvoicePath();
                                        EinvoiceUrl = resCode.Message;
                                        // With no local invoice path configured, the QR is still
                                        // made but is neither saved nor uploaded.
                                        if (!string.IsNullOrEmpty(StrEinvoiceUrl))
                                        {
                                            // The QR image is rotated a quarter turn before
                                            // saving. The file is then read back from the path
                                            // built from order number and park name, which must
                                            // match the name SaveImgToLocal writes.
                                            image.BackgroundImage = image.BackgroundImage.RotateImage(90.0F);
                                            CaCenterUtil.SaveImgToLocal(image, _payRocord.orderNo, _payRocord.parkname);
                                            // The upload payload combines kiosk and gate values
                                            // from configuration, the current order from
                                            // _payRocord, and the ticket code returned with the QR
                                            // text.
                                            EInvoice json = new EInvoice();
                                            // The path is relative, so it resolves against the
                                            // process working directory. When the daemon starts
                                            // the UI, it sets that directory to its own folder,
                                            // which is where this bmp/einvoice folder is looked
                                            // up.
                                            StreamReader reader = new StreamReader("bmp/einvoice/" + _payRocord.orderNo + "_" + _payRocord.parkname + ".jpg", Encoding.Default);
                                            string imgBmp = reader.ReadToEnd();
                                            json.CmtID = Helper.ConfigHelper.GetInstance().GetCommentID();
                                            json.CmtName = Helper.ConfigHelper.GetInstance().GetConfigValue("CommentName");
                                            json.GateNo = Helper.ConfigHelper.GetInstance().GetConfigValue("wsNo");
                                            json.GateName = Helper.ConfigHelper.GetInstance().GetConfigValue("GateName");
                                            json.InvoiceCode = Helper.ConfigHelper.GetInstance().GetInvoiceCodeId();
                                            // InvoiceID, Active, Type and ParkType are the same on
                                            // every upload. Only the order, car, time and amount
                                            // fields change from one payment to the next.
                                            json.InvoiceID = "0";
                                            json.TicketNo = _payRocord.orderNo;
                                            json.TicketCode = resCode.Code;
                                            json.CarNo = _payRocord.carno;
                                            // TicketDate is the time the queued action runs, which
                                            // comes after the payment itself was committed.
                                            json.TicketDate = DateTime.Now;
                                            json.ParkingID = _payRocord.parkingid;
                                            json.CarParkingID = _payRocord.parkingid;
                                            json.ParkingName = _payRocord.parkname;
                                            json.ParkName = _payRocord.parkname;
                                            json.BeginTime = _payRocord.entertime;
                                            json.PayType = _payRocord.payType;
                                            json.EndTime = _payRocord.calcendtime;
                                            json.ParkingMoney = _payRocord.parkcost;
                                            json.Active = true;
                                            json.Type = 1001;
                                            json.ParkType = 0;
                                            json.CarType = _payRocord.cartype;
                                            json.InvoiceDataInfo = imgBmp;
                                            // The upload only runs for an http endpoint whose path
                                            // contains "/einvoicepush", with a parking id, URL and
                                            // sign present.
                                            if (json.CarParkingID != null && json.CarParkingID != null && ChargeUrl != null && sign != null
                                                && ChargeUrl.Contains("http://") && ChargeUrl.Contains("/einvoicepush"))
                                            {
                                                // Posting runs on its own thread so the network call
                                                // does not block the UI. Its result is not read by
                                                // anyone.
                                                Thread threadPost = new Thread(delegate ()
                                                {
                                                    Boolean result = true;
                                                    var link = ChargeUrl;
                                                    // When no Optimize_String value is configured, the
                                                    // backup post is skipped and only the original URL
                                                    // is posted.
                                                    Optimize_String optimize = ConfigHelper.GetInstance().GetConfigValue("Optimize_String");
                                                    if(optimize != null)
                                                    {
                                                        // When the configured primary ip appears in the URL,
                                                        // the invoice is also posted to the backup ip. The
                                                        // post to the original URL below happens in every
                                                        // case.
                                                        if(link.Contains(optimize.ip))
                                                        {
                                                            // Replace swaps every occurrence of optimize.ip in
                                                            // the URL for optimize.bakip. The path, including
                                                            // "/einvoicepush", is left as it was.
                                                            link = link.Replace(optimize.ip, optimize.bakip);
                                                            result = CaCenterUtil.PostEinvoiceQrcode(link, sign, json);
                                                        }
                                                    }
                                                    result = CaCenterUtil.PostEinvoiceQrcode(ChargeUrl, sign, json);
                                                });
                                                // The thread is started and never joined, so the
                                                // dispatcher action completes while the post may
                                                // still be running.
                                                threadPost.Start();
                                            }
                                        }
                                    };
                                    Dispatcher.BeginInvoke(action);
                                }
                                else
                                {
                                    // A failed QR request only informs the customer and logs the
                                    // server message. Nothing is printed, saved or queued for
                                    // upload.
                                    ShowMessageBox("抱歉，获取电子发票地址失败！请联系客服人员！");
                                    Log(string.Format("获取电子发票地址失败：{0}", resCode.Message));
                                }
                                break;
                        }
                    }
                    else
                    {
                        // When the dialog is closed without choosing an invoice, a Title of "2"
                        // marks that the customer chose the receipt instead.
                        if (ticket.Title == "2")
                        {
                            // The receipt is produced by SetPrint from the PrintClass the caller
                            // built for this order.
                            SetPrint(print);
                        }
                    }
                }
                else if (Invoice && !IsNormal)
                {
                    // OpinionText is a yes/no prompt stored in the page field St. A true result
                    // means the customer asked for an invoice.
                    this.St = new OpinionText("缴费成功，请在" + leaveTime + "分钟离场，是否需要打印发票");
                    HwndSource source = PresentationSource.FromDependencyObject(this) as HwndSource;
                    if (source != null)
                    {
                        WindowInteropHelper helper = new WindowInteropHelper(this.St);
                        helper.Owner = source.Handle;
                    }
                    bool? oss = this.St.ShowDialog();

                    // Any result other than true, including closing the prompt, ends the method
                    // without printing anything.
                    if (oss == true)
                    {
                        // Same handling as the receipt-or-invoice branch. A paper invoice goes
                        // through PrintInvoice, and an electronic invoice is fetched as QR text,
                        // then saved and pushed later on the dispatcher.
                        switch (ConfigHelper.GetInstance().GetInvoiceType())
                        {
                            case EnumInvoiceType.纸质发票:
                                PrintInvoice(park, parkingFee, orderNumber);
                                break;
                            case EnumInvoiceType.电子发票:
                                Action action = null;
                                var resCode = CaCenterUtil.GetEinvoiceQrcode(ChargeUrl, sign,
                                   _payRocord.orderNo, _payRocord.carno, _payRocord.parkcost);
                                Log(string.Format("电子支付，获取电子发票：{0}-{1}-{2}-{3}-{4}", ChargeUrl, sign,
                                    _payRocord.orderNo, _payRocord.carno, _payRocord.parkcost));
                                if (resCode.Status)
                                {
                                    // This action builds, rotates, saves and uploads the QR image
                                    // the same way as the first branch, with the same payload
                                    // fields.
                                    action = () =>
                                    {
                                        var image = ImageHelper.SetImage(QRCodeUtil.CreateQRCodeImg(resCode.Message, 4));
                                        StrEinvoiceUrl = ConfigHelper.GetInstance().GetInvoicePath();
                                        EinvoiceUrl = resCode.Message;
                                        if (!string.IsNullOrEmpty(StrEinvoiceUrl))
                                        {
                                            image.BackgroundImage = image.BackgroundImage.RotateImage(90.0F);
                                            CaCenterUtil.SaveImgToLocal(image, _payRocord.orderNo, _payRocord.parkname);
                                            EInvoice json = new EInvoice();
                                            StreamReader reader = new StreamReader("bmp/einvoice/" + _payRocord.orderNo + "_" + _payRocord.parkname + ".jpg", Encoding.Default);
                                            string imgBmp = reader.ReadToEnd();
                                            json.CmtID = Helper.ConfigHelper.GetInstance().GetCommentID();
                                            json.CmtName = Helper.ConfigHelper.GetInstance().GetConfigValue("CommentName");
                                            json.GateNo = Helper.ConfigHelper.GetInstance().GetConfigValue("wsNo");
                                            json.GateName = Helper.ConfigHelper.GetInstance().GetConfigValue("GateName");
                                            json.InvoiceCode = Helper.ConfigHelper.GetInstance().GetInvoiceCodeId();
                                            json.InvoiceID = "0";
                                            json.TicketNo = _payRocord.orderNo;
                                            json.TicketCode = resCode.Code;
                                            json.CarNo = _payRocord.carno;
                                            json.TicketDate = DateTime.Now;
                                            json.ParkingID = _payRocord.parkingid;
                                            json.CarParkingID = _payRocord.parkingid;
                                            json.ParkingName = _payRocord.parkname;
                                            json.ParkName = _payRocord.parkname;
                                            json.BeginTime = _payRocord.entertime;
                                            json.PayType = _payRocord.payType;
                                            json.EndTime = _payRocord.calcendtime;
                                            json.ParkingMoney = _payRocord.parkcost;
                                            json.Active = true;
                                            json.Type = 1001;
                                            json.ParkType = 0;
                                            json.CarType = _payRocord.cartype;
                                            json.InvoiceDataInfo = imgBmp;
                                            // Same upload rules as the receipt-or-invoice branch:
                                            // http endpoint, "/einvoicepush" path, parking id, URL
                                            // and sign present.
                                            if (json.CarParkingID != null && json.CarParkingID != null && ChargeUrl != null && sign != null
                                                && ChargeUrl.Contains("http://") && ChargeUrl.Contains("/einvoicepush"))
                                            {
                                                // Same post as in the branch above: backup ip when
                                                // it matches, then always the original URL.
                                                Thread threadPost = new Thread(delegate ()
                                                {
                                                    Boolean result = true;
                                                    var link = ChargeUrl;
                                                    Optimize_String optimize = ConfigHelper.GetInstance().GetConfigValue("Optimize_String");
                                                    if (optimize != null)
                                                    {
                                                        if (link.Contains(optimize.ip))
                                                        {
                                                            link = link.Replace(optimize.ip, optimize.bakip);
                                                            result = CaCenterUtil.PostEinvoiceQrcode(link, sign, json);
                                                        }
                                                    }
                                                    result = CaCenterUtil.PostEinvoiceQrcode(ChargeUrl, sign, json);
                                                });
                                                // As above, the post thread is started without
                                                // waiting for its result.
                                                threadPost.Start();
                                            }
                                        }
                                    };
                                    Dispatcher.BeginInvoke(action);
                                }
                                else
                                {
                                    // In this branch a failed QR request shows the message, and
                                    // the request log line above is the only record of it.
                                    ShowMessageBox("抱歉，获取电子发票地址失败！请联系客服人员！");
                                }
                                break;
                        }
                    }
                }
                else if (!Invoice && IsNormal)
                {


                    // Only a receipt is offered here. A true result from the prompt prints it, and
                    // any other result prints nothing.
                    this.St = new OpinionText("缴费成功，请在" + leaveTime + "分钟离场，是否需要打印小票？");
                    //获取拥有焦点的窗体句柄
                    HwndSource source = PresentationSource.FromDependencyObject(this) as HwndSource;
                    if (source != null)
                    {
                        WindowInteropHelper helper = new WindowInteropHelper(this.St);
                        helper.Owner = source.Handle;
                    }
                    bool? oss = this.St.ShowDialog();
                    if (oss == true)
                    {
                        // The receipt is printed from the same PrintClass as in the other
                        // branches.
                        SetPrint(print);
                    }
                }
                else
                {

                    // leaveTime is passed as null when the device stock update failed. In that
                    // case no message is shown.
                    if (!string.IsNullOrEmpty(leaveTime))
                    {
                        // The caller has already removed every "-" from leaveTime before it
                        // reaches this message.
                        ShowMessageBox("缴费成功，请在" + leaveTime + "分钟内离场！");
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Print or invoice failures are only logged. Payment has already been recorded by
                // then.
                Log("打印异常" + ex.Message);
            }
        }

        /// <summary>
        /// 打印发票
        /// </summary>
        private void PrintInvoice(string park, decimal parkingFee, string orderNumber)
        {
            // Every failure state shows the customer the same message, and only the log tells them
            // apart. Any state not listed counts as a successful print.
            switch (InvoicePrintHelper.InvoicePrint(park, parkingFee, orderNumber))
            {
                // InvoicePrint is called once, and its returned state alone decides which line is
                // logged.
                case EnumInvoiceState.连接发票服务器失败:
                    Log("连接发票服务器失败！");
                    ShowMessageBox("发票暂时无法打印，请联系客服！");
                    break;
                case EnumInvoiceState.注册发票组件失败:
                    Log("注册发票组件失败！");
                    ShowMessageBox("发票暂时无法打印，请联系客服！");
                    break;
                case EnumInvoiceState.发票记录插入失败:
                    // The record-insert and issuing failures log the order number, so those two
                    // can be traced back to a specific payment.
                    Log("发票记录插入失败！订单号：" + orderNumber);
                    ShowMessageBox("发票暂时无法打印，请联系客服！");
                    break;
                case EnumInvoiceState.发票开具失败:
                    Log("发票开具失败！订单号：" + orderNumber);
                    ShowMessageBox("发票暂时无法打印，请联系客服！");
                    break;
                case EnumInvoiceState.发票设置参数失败:
                    Log("发票设置参数失败！");
                    ShowMessageBox("发票暂时无法打印，请联系客服！");
                    break;
                case EnumInvoiceState.发票打印异常:
                    Log("发票打印异常！");
                    ShowMessageBox("发票暂时无法打印，请联系客服！");
                    break;
                default:
                    Log("发票打印成功！订单号" + orderNumber);
                    break;
            }
        }
        #endregion

        #region 找零方法
        /// <summary>
        /// 优惠券找零
        /// </summary>
        /// <param name="douStr">应找</param>
        private void CoinsChange(decimal douStr, string _strText)
        {
            // douStr is the change owed in yuan. It is compared with the dispensed coins counted
            // as 1 and 0.5 yuan, so an exact match is only possible when douStr is a multiple of
            // 0.5.
            try
            {
                // ZhaoCoins and PollOff are set before dispensing, and the dispensed counters
                // start at zero so YuanCount and JiaoCount only count this payout.
                this.ZhaoCoins = true;
                Log("找零开始" + douStr);
                this.PollOff = false;
                this.YuanCount = 0;
                this.JiaoCount = 0;
                //自助机编号
                string wsNo = ConfigurationManager.AppSettings["wsNo"];
                //检验自助机编号
                Model_SelfServiceDevice Model_Device = new ServiceFactory().CreateDataService().FindSelfDevice(wsNo);
                // Without a matching device record, no change is paid and no stock is updated.
                if (null == Model_Device)
                {
                    // This return happens inside the try, so it skips the final navigation as
                    // well. The customer stays on the current page after the message.
                    ShowMessageBox("自助机编号配置错误");
                    return;
                }
                // Amounts under 1 skip the yuan dispenser. The integer part goes out as 1 yuan
                // coins, so 3.5 asks for 3 coins.
                if (Convert.ToDecimal(douStr) >= 1)
                {
                    // Frequency is set to 0 before each CoinsSinglechange call, both this 1 yuan
                    // one and the 0.5 yuan one further down.
                    this.Frequency = 0;
                    CoinsSinglechange(Convert.ToInt32(Math.Truncate(Convert.ToDouble(douStr))), 3);
                }
                // YuanCount was zeroed before the call, so from here on it is taken as the number
                // of 1 yuan coins actually paid out. It can be lower than the number requested.
                Log("找零与应找对比 douStr" + douStr + "YuanCount" + YuanCount);
                //投入为一元，找零为整数
                if (Convert.ToDecimal(this.YuanCount) == douStr)
                {
                    Log("一元找零成功，准备提交数据");
                    Park_SelfchargeRecord park_Record = new Park_SelfchargeRecord();
                    // The loading page is shown before the server calls below, so the customer
                    // cannot interact during them.
                    Dispatcher.Invoke(new Action(() =>
                    {
                        this._ns.RemoveBackEntry();
                        string url = string.Format("/Pages/BasePage.xaml?msg=loading");
                        this._ns.Navigate(new Uri(url, UriKind.Relative));
                    }));
                    //付费类型（1、银联 2、现金 3、Pos 4、交易保障支付 5、宝付在线支付 6、支付宝 7、微信 8、会员缴费）
                    park_Record.PayType = 2;
                    //收集20元的个数
                    park_Record.InCash20 = Paper20;
                    //收集10元的个数
                    park_Record.InCash10 = Paper10;
                    //收集5元的个数
                    park_Record.InCash5 = Paper5;
                    //收集1元钱的个数
                    park_Record.InCoin1 = Yuan;
                    //收集5角钱的个数
                    park_Record.InCoin2 = Jiao;
                    //找零1元的个数
                    park_Record.OutCoin1 = this.YuanCount;
                    //找零5角的个数
                    park_Record.OutCoin2 = this.JiaoCount;
                    //将入场记录里的AutoID传进去
                    park_Record.Park_InDatadetailAutoID = _payRocord.cardInId;
                    //将入场记录里的订单号
                    if (_payRocord != null)
                    {
                        park_Record.RecordOrder = _payRocord.orderNo;
                    }
                    bool _up = false;
                    //还剩下的一元硬币数量
                    if (null != Model_Device)
                    {
                        // The stock column is decreased by the coins paid out. A null column is
                        // set to the paid count instead. The result is cast to short.
                        Model_Device.Coin_Out_1 = (short)(Model_Device.Coin_Out_1 == null ? this.YuanCount : (Model_Device.Coin_Out_1 - this.YuanCount));
                        // The bool returned by UpdateDevice decides two things: whether the
                        // text-file fallback is written, and later whether the charge is committed
                        // or only printed.
                        _up = new ServiceFactory().CreateDataService().UpdateDevice(Model_Device);
                    }
                    // When the database update fails, the stock change is written as a line to
                    // UpDate/UDate.txt for later replay. That folder must exist or the write
                    // throws into the catch below.
                    if (_up == false)
                    {
                        // The file is created on first use and appended to afterwards. Each line
                        // names the update and the count, for example
                        // "SelfServiceDevice_UpdateDevice,Coin_Out_1=3" after three coins.
                        if (!File.Exists("UpDate/UDate.txt"))
                        {
                            FileStream fs1 = new FileStream("UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                            StreamWriter sw = new StreamWriter(fs1);//开始写入
                            sw.WriteLine("SelfServiceDevice_UpdateDevice,Coin_Out_1=" + this.YuanCount);
                            sw.Close();
                            fs1.Close();//关闭文件
                        }
                        else
                        {
                            FileStream fs1 = new FileStream("UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                            StreamWriter sw = new StreamWriter(fs1);//开始写入
                            sw.WriteLine("SelfServiceDevice_UpdateDevice,Coin_Out_1=" + this.YuanCount);
                            sw.Close();
                            fs1.Close();//关闭文件
                        }
                    }
                    // This Invoke runs after the loading page is shown, so the server calls happen
                    // while that page is on screen. It blocks this thread until the whole action
                    // has finished.
                    Dispatcher.Invoke(new Action(() =>
                    {
                        //向找零数据库插入数据

                        ResJsonPacket resP = CaCenterUtil.ConfirmParkExitInfo(ChargeUrl, sign, _payRocord.orderNo,
                            Convert.ToString(park_Record.FeeAmount2),
                            (park_Record.DipenseAmount - park_Record.ActDispenseAmount), park_Record.PayType.ToString(),
                            CgvUtil.GetMd5String(DateTime.Now.ToString()));
                        // A null reply and a false Status are both logged as a failed push. In
                        // either case the flow goes on to build the receipt.
                        if (resP != null)
                        {
                            if (resP.Status)
                            {
                                Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费离场金额推送成功");
                            }
                            else
                            {
                                Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费离场金额推送失败");
                            }
                        }
                        else
                        {
                            Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费离场金额推送失败");
                        }
                        // PrintType and Contype are both set to 1 on every cash path in this
                        // method.
                        PrintClass print = new PrintClass(park_Record, _payRocord);
                        print.PrintType = 1;
                        print.Contype = 1;
                        // When the stock update failed, the payment is not committed to the
                        // server, and the ticket dialog gets no leave time.
                        if (_up == false)
                        {
                            SmallTicketOrInvoice(_payRocord.parkname, Convert.ToDecimal(park_Record.FeeAmount2), _payRocord.orderNo, print, null);
                        }
                        else
                        {
                            // flag becomes 3 when the server accepts the commit, and 2 when it
                            // rejects it or returns nothing. The flag is only logged after that,
                            // so printing goes ahead in both cases.
                            ResJsonPacket jsData1 = CaCenterUtil.CommitParkChargeInfo(ChargeUrl, sign,
                                  _payRocord.credentialtype, _payRocord.credential, _payRocord.orderNo,
                                  park_Record.CardNo,
                                  (_payRocord.numno).ToString(), park_Record.ChargeTime.ToString(),
                                  Convert.ToDecimal(park_Record.FeeAmount2),
                                  (_payRocord.parkcost).ToString(), park_Record.PayType.ToString(),
                                  DateTime.Now, (_payRocord.ischeck).ToString(), _payRocord.calcendtime, _payRocord.carno, (_payRocord.outdate).ToString());
                            if (jsData1 != null)
                            {
                                if (jsData1.Status)
                                {
                                    park_Record.flag = 3;
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交成功");
                                }
                                else
                                {
                                    park_Record.flag = 2;
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败");
                                }
                            }
                            else
                            {
                                park_Record.flag = 2;
                                Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败");
                            }
                            Log("打印准备");
                            // The free-leave time is computed from entry time, car type and now.
                            // Any "-" is removed before it is shown to the customer.
                            SmallTicketOrInvoice(_payRocord.parkname, Convert.ToDecimal(park_Record.FeeAmount2), _payRocord.orderNo, print,
                                CaCenterUtil.OutfreeTime(Convert.ToInt64(_payRocord.numno), CgvUtil.intOutTime(_payRocord.entertime, _payRocord.cartype),
                            _payRocord.cartype, CgvUtil.datetimetoint(DateTime.Now)).Replace("-", ""));
                        }
                        Log("最终状态" + park_Record.flag);
                        //无票在离场和结算接口中都会传flag=0，为了表述更加明确，将flag=0的情况改为无票，后续如果缴费成功则不做操作。如果缴费不成功则直接将这两个接口中flag传值为0
                        int ics = CaCenterUtil.NotClearingQrcode(ConfigHelper.GetInstance().GetOptimizeUrl(),
                            ConfigHelper.GetInstance().GetOptimizeKey(), _payRocord.outdate, _payRocord.carno, park_Record.FeeAmount2, 1, 404, 102, _payRocord.entertime);
                        // PollOff ends as false, the same value it was set to at the start of the
                        // method.
                        PollOff = false;
                        // This navigation runs inside the blocking Invoke, so the start page is
                        // already open before the cash and change counters below are reset.
                        _ns.RemoveBackEntry();
                        string url = string.Format("\\Default.xaml");
                        this._ns.Navigate(new Uri(url, UriKind.Relative));
                    }));
                    // Cash and change counters are cleared so the next payment starts from zero.
                    Paper5 = 0;
                    Paper10 = 0;
                    Paper20 = 0;
                    Yuan = 0;
                    Jiao = 0;
                    JiaoCount = 0;
                    YuanCount = 0;

                }
                else
                {
                    this.Frequency = 0;
                    // The rest is paid in 0.5 yuan coins, truncated. Owing 3.5 with 3 yuan given
                    // asks for (3.5-3)*2 = 1 coin. If only 2 yuan came out, it asks for 3 coins.
                    CoinsSinglechange(Convert.ToInt32(Math.Truncate((Convert.ToDecimal(douStr) - this.YuanCount) * 2)), 4);
                    Log("更改钱箱实时值");


                    // _downs carries the stock update result into the dispatcher action below,
                    // where it decides between committing the charge and only printing.
                    bool _downs = false;
                    if (null != Model_Device)
                    {
                        // The yuan stock is reduced again by YuanCount, which already includes
                        // this payout's yuan coins. Null columns are set to the paid count.
                        Model_Device.Coin_Out_1 = (short)(Model_Device.Coin_Out_1 == null ? this.YuanCount : (Model_Device.Coin_Out_1 - this.YuanCount));
                        // The half-coin stock is lowered by JiaoCount, the number of 0.5 yuan
                        // coins paid by the call just above.
                        Model_Device.Coin_Out_05 = (short)(Model_Device.Coin_Out_05 == null ? this.JiaoCount : (Model_Device.Coin_Out_05 - this.JiaoCount));
                        _downs = new ServiceFactory().CreateDataService().UpdateDevice(Model_Device);
                    }
                    if (_downs == false)
                    {
                        Log("实时更新失败");
                        if (!File.Exists("UpDate/UDate.txt"))
                        {
                            FileStream fs1 = new FileStream("UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                            StreamWriter sw = new StreamWriter(fs1);//开始写入
                            // The fallback line records both counts, for example
                            // "SelfServiceDevice_UpdateDevice,Coin_Out_1=3,Coin_Out_05=1".
                            sw.WriteLine("SelfServiceDevice_UpdateDevice,Coin_Out_1=" + this.YuanCount + ",Coin_Out_05=" + this.JiaoCount);
                            sw.Close();
                            fs1.Close();//关闭文件
                        }
                        else
                        {
                            FileStream fs1 = new FileStream("UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                            StreamWriter sw = new StreamWriter(fs1);//开始写入
                            sw.WriteLine("SelfServiceDevice_UpdateDevice,Coin_Out_1=" + this.YuanCount + ",Coin_Out_05=" + this.JiaoCount);
                            sw.Close();
                            fs1.Close();//关闭文件
                        }
                    }
                    // Change actually paid, in yuan. For example 3 yuan coins and 1 half coin give
                    // 3 + 1/2 = 3.5.
                    decimal YuanJiao = Convert.ToDecimal(this.YuanCount) + (Convert.ToDecimal(this.JiaoCount) / 2);
                    Log("应找" + douStr + "实找" + YuanJiao);
                    //结算
                    if (douStr == YuanJiao)
                    {
                        Log("找零足，提交费用");
                        Park_SelfchargeRecord park_Record = new Park_SelfchargeRecord();
                        // The loading page is shown first, as in the whole-yuan path.
                        Dispatcher.Invoke(new Action(() =>
                        {
                            this._ns.RemoveBackEntry();
                            string url = string.Format("/Pages/BasePage.xaml?msg=loading");
                            this._ns.Navigate(new Uri(url, UriKind.Relative));
                        }));
                        //付费类型（1、银联 2、现金 3、Pos 4、交易保障支付 5、宝付在线支付 6、支付宝 7、微信 8、会员缴费）
                        park_Record.PayType = 2;
                        //收集20元的个数
                        park_Record.InCash20 = Paper20;
                        //收集10元的个数
                        park_Record.InCash10 = Paper10;
                        //收集5元的个数
                        park_Record.InCash5 = Paper5;
                        //收集1元的个数
                        park_Record.InCoin1 = Yuan;
                        //收集5角的个数
                        park_Record.InCoin2 = Jiao;
                        //找零1元的个数
                        park_Record.OutCoin1 = this.YuanCount;
                        //找零5角的个数
                        park_Record.OutCoin2 = this.JiaoCount;
                        //重入场记录里的ID将赋值传进去
                        park_Record.Park_InDatadetailAutoID = _payRocord.cardInId;
                        //将入场记录里的订单号
                        if (_payRocord != null)
                        {
                            park_Record.RecordOrder = _payRocord.orderNo;
                        }
                        // Same exit push, commit and print as the whole-yuan path. The only
                        // addition is the coupon lookup when _strText is empty.
                        Dispatcher.Invoke(new Action(() =>
                        {
                            //向找零数据库插入数据
                            ResJsonPacket resP = CaCenterUtil.ConfirmParkExitInfo(ChargeUrl, sign,
                                _payRocord.orderNo, Convert.ToString(park_Record.FeeAmount2),
                                (park_Record.DipenseAmount - park_Record.ActDispenseAmount),
                                park_Record.PayType.ToString(), CgvUtil.GetMd5String(DateTime.Now.ToString()));
                            if (resP != null)
                            {
                                if (resP.Status)
                                {
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费离场金额推送成功");
                                }
                                else
                                {
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费离场金额推送失败");
                                }
                            }
                            else
                            {
                                Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费离场金额推送失败");
                            }
                            //查询优惠券
                            if (string.IsNullOrEmpty(_strText))
                            {
                                // The lookup uses the car number and the calculated end time. A
                                // successful reply's Message is added to Queues.playerList. A
                                // false Status leaves the list unchanged, and printing continues
                                // either way.
                                ResJsonPacket resCode = CaCenterUtil.GetBindCard(ChargeUrl, sign,
                               _payRocord.carno, _payRocord.calcendtime);
                                if (resCode.Status)
                                {
                                    Log("获取优惠券成功" + _payRocord.carno);
                                    this._text = resCode.Message;
                                    Queues.playerList.Add(_text);
                                    // The event is signalled only while _soundThreadIsExit is
                                    // false. When it is true, the new entry stays in the list
                                    // without a signal.
                                    if (!_soundThreadIsExit)
                                    {
                                        soundThreadExitEvent.Set();
                                    }
                                }
                            }
                            PrintClass print = new PrintClass(park_Record, _payRocord);
                            print.PrintType = 1;
                            print.Contype = 1;
                            // This tests _downs, the stock update result from this branch.
                            if (_downs == false)
                            {
                                SmallTicketOrInvoice(_payRocord.parkname, Convert.ToDecimal(park_Record.FeeAmount2),
                                  _payRocord.orderNo, print, null);
                            }
                            else
                            {
                                ResJsonPacket jsData1 = CaCenterUtil.CommitParkChargeInfo(ChargeUrl, sign,
                                         _payRocord.credentialtype, _payRocord.credential, _payRocord.orderNo,
                                          park_Record.CardNo,
                                         (_payRocord.numno).ToString(), park_Record.ChargeTime.ToString(),
                                         Convert.ToDecimal(park_Record.FeeAmount2), (_payRocord.parkcost).ToString(),
                                         park_Record.PayType.ToString(), DateTime.Now, (_payRocord.ischeck).ToString(), _payRocord.calcendtime, _payRocord.carno, (_payRocord.outdate).ToString());
                                if (jsData1 != null)
                                {
                                    if (jsData1.Status)
                                    {
                                        park_Record.flag = 3;
                                        Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交成功");
                                    }
                                    else
                                    {
                                        park_Record.flag = 2;
                                        Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败");
                                    }
                                }
                                else
                                {
                                    park_Record.flag = 2;
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败");
                                }

                                Log("打印准备");
                                SmallTicketOrInvoice(_payRocord.parkname, Convert.ToDecimal(park_Record.FeeAmount2), _payRocord.orderNo, print,
                                CaCenterUtil.OutfreeTime(Convert.ToInt64(_payRocord.numno), CgvUtil.intOutTime(_payRocord.entertime, _payRocord.cartype),
                                _payRocord.cartype, CgvUtil.datetimetoint(DateTime.Now)).Replace("-", ""));
                            }
                            // This line is logged inside the action, so it reads the coin counts
                            // before the counters are cleared below.
                            Log("找零子面额：" + YuanCount + "；" + JiaoCount);
                        }));
                        Paper5 = 0;
                        Paper10 = 0;
                        Paper20 = 0;
                        Yuan = 0;
                        Jiao = 0;
                        JiaoCount = 0;
                        YuanCount = 0;

                    }
                    else
                    {
                        // Short change. A member payment is marked with flag 0 and its charge is
                        // reversed with the member service. Otherwise the payment is still
                        // committed with the order data.
                        Log("找零不足，提交费用");
                        Park_SelfchargeRecord park_Record = new Park_SelfchargeRecord();
                        Dispatcher.Invoke(new Action(() =>
                        {
                            this._ns.RemoveBackEntry();
                            string url = string.Format("/Pages/BasePage.xaml?msg=loading");
                            this._ns.Navigate(new Uri(url, UriKind.Relative));
                        }));
                        park_Record.PayType = 2;

                        if (!string.IsNullOrEmpty(_strText))
                        {
                            // flag 0 is set before the reversal call, so it stays 0 whether or not
                            // ChargeMember succeeds.
                            park_Record.flag = 0;
                            var resCode = CaCenterUtil.ChargeMember(ChargeUrl, sign, _payRocord.orderNo, _payRocord.credentialtype.ToString(), _payRocord.credential);
                            // Only a successful reversal is logged. When it fails, the flow goes
                            // straight on to the failure sound.
                            if (resCode.Status)
                            {
                                if (_payRocord != null)
                                {
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "会员冲正成功");
                                }
                                else
                                {
                                    Log("会员冲正成功");
                                }
                            }
                            var sound = "voice/交费失败.wav";
                            // SoundPlayer.Play returns at once and plays on another thread, so the
                            // steps below run while the sound is still playing.
                            SoundPlayer sounds = new SoundPlayer(sound);
                            sounds.Play();
                        }
                        else
                        {
                            var sound = "voice/找零失败.wav";
                            SoundPlayer sounds = new SoundPlayer(sound);
                            sounds.Play();
                            // The short pause lets the failure sound start before the blocking
                            // server call.
                            Thread.Sleep(500);
                            // Without an order record, no commit is attempted and flag keeps its
                            // default value.
                            if (_payRocord != null)
                            {
                                // This call passes its own set of order fields, including the
                                // order's own pay type and third-party pay id, and ends with two
                                // "0" values.
                                ResJsonPacket jsData1 = CaCenterUtil.CommitParkChargeInfo(ChargeUrl, sign,
                                 _payRocord.credentialtype, _payRocord.credential, _payRocord.calcendtime,
                                 _payRocord.numno, _payRocord.carno, _payRocord.entertime,
                               _payRocord.parkcost, Convert.ToDecimal(park_Record.FeeAmount2),
                                _payRocord.payType, _payRocord.orderNo, _payRocord.thirdPayId,
                                DateTime.Now, "0", "0");
                                if (jsData1 != null)
                                {
                                    if (jsData1.Status)
                                    {
                                        // Data is cast to a JObject on success, so a missing
                                        // FreeLeaveMinutes key throws here.
                                        JObject jsDataResults = (JObject)jsData1.Data;
                                        park_Record.flag = 3;
                                        Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交成功");
                                        string freeLeaveMinutes = jsDataResults["FreeLeaveMinutes"].ToString();
                                    }
                                    else
                                    {
                                        park_Record.flag = 2;
                                        Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败");
                                    }
                                }
                                else
                                {
                                    park_Record.flag = 2;
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败");
                                }
                            }
                            Log("e");
                            // PollOff is cleared here only on the non-member branch.
                            PollOff = false;
                        }
                        //收集到20元的个数
                        park_Record.InCash20 = Paper20;
                        //收集到10元的个数
                        park_Record.InCash10 = Paper10;
                        //收集到到5元的个数
                        park_Record.InCash5 = Paper5;
                        //收集到1元的个数
                        park_Record.InCoin1 = Yuan;
                        //收集到五角的个数
                        park_Record.InCoin2 = Jiao;
                        //找零1元的个数
                        park_Record.OutCoin1 = this.YuanCount;
                        //找零5角的个数
                        park_Record.OutCoin2 = this.JiaoCount;
                        // The cash counts are copied into the record after the commit above, so
                        // they reach the local insert below but are not part of that commit.
                        park_Record.Park_InDatadetailAutoID = _payRocord.cardInId;
                        //将入场记录里的订单号
                        if (_payRocord != null)
                        {
                            park_Record.RecordOrder = _payRocord.orderNo;
                        }
                        // The exit is pushed as on the other paths, but the customer is offered no
                        // receipt or invoice when the change fell short.
                        Dispatcher.Invoke(new Action(() =>
                        {
                            //向找零数据库插入数据
                            ResJsonPacket resP = CaCenterUtil.ConfirmParkExitInfo(ChargeUrl, sign,
                                _payRocord.orderNo, Convert.ToString(park_Record.FeeAmount2),
                                (park_Record.DipenseAmount - park_Record.ActDispenseAmount),
                                park_Record.PayType.ToString(), CgvUtil.GetMd5String(DateTime.Now.ToString()));
                            if (resP != null)
                            {
                                if (resP.Status)
                                {
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费离场金额推送成功");
                                }
                                else
                                {
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费离场金额推送失败");
                                }
                            }
                            else
                            {
                                Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费离场金额推送失败");
                            }
                        }));
                        // On the short-change path, the payment row is inserted locally. If the
                        // insert fails, a matching SQL insert line is appended to UpDate/UDate.txt
                        // for replay.
                        bool istrue = new Services.ServiceFactory().CreateDataService().insertPark_Record(park_Record);
                        // The replay line puts every value in single quotes, in the same column
                        // order as the insert, and takes the entry id and order number from
                        // _payRocord.
                        if (istrue == false)
                        {
                            if (!File.Exists("UpDate/UDate.txt"))
                            {
                                FileStream fs1 = new FileStream("UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                StreamWriter sw = new StreamWriter(fs1);//开始写入
                                sw.WriteLine("insert into  Park_SelfChargeRecord" +
   "(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag," +
   "InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)" +
   "values('" + park_Record.CardNo + "','" + park_Record.WorkStationNo + "','" + park_Record.ChargeTime +
   "','" + park_Record.FeeAmount + "','" + park_Record.ActAmount + "','" + park_Record.DipenseAmount +
   "','" + park_Record.ActDispenseAmount + "','" + park_Record.PayType + "','" + park_Record.flag + "','" + park_Record.InCash20 +
   "','" + park_Record.InCash10 + "','" + park_Record.InCash5 + "','" + park_Record.InCoin1 + "','" + park_Record.InCoin2 + "','" + park_Record.OutCoin1 + "','" + park_Record.OutCoin2 + "','" + _payRocord.cardInId + "','" + _payRocord.orderNo + "')");
                                sw.Close();
                                fs1.Close();//关闭文件
                            }
                            else
                            {
                                FileStream fs1 = new FileStream("UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                StreamWriter sw = new StreamWriter(fs1);//开始写入
                                sw.WriteLine("insert into  Park_SelfChargeRecord" +
    "(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag," +
    "InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)" +
    "values('" + park_Record.CardNo + "','" + park_Record.WorkStationNo + "','" + park_Record.ChargeTime +
    "','" + park_Record.FeeAmount + "','" + park_Record.ActAmount + "','" + park_Record.DipenseAmount +
    "','" + park_Record.ActDispenseAmount + "','" + park_Record.PayType + "','" + park_Record.flag + "','" + park_Record.InCash20 +
    "','" + park_Record.InCash10 + "','" + park_Record.InCash5 + "','" + park_Record.InCoin1 + "','" + park_Record.InCoin2 + "','" + park_Record.OutCoin1 + "','" + park_Record.OutCoin2 + "','" + _payRocord.cardInId + "','" + _payRocord.orderNo + "')");
                                sw.Close();
                                fs1.Close();//关闭文件
                            }
                        }
                        Paper5 = 0;
                        Paper10 = 0;
                        Paper20 = 0;
                        Yuan = 0;
                        Jiao = 0;
                        JiaoCount = 0;
                        YuanCount = 0;

                    }
                }
                // Every completed path ends by returning to the start screen, after the navigation
                // queued above has run.
                Dispatcher.Invoke(new Action(() =>
                {
                    // On the whole-yuan path, the start page was already opened inside that path's
                    // action, so this opens it a second time.
                    this._ns.RemoveBackEntry();
                    string url = string.Format("\\Default.xaml");
                    this._ns.Navigate(new Uri(url, UriKind.Relative));
                }));
            }
            catch (Exception ex)
            {
                // On an exception, the counters are not reset, and the start screen is opened
                // on the UI thread.
                Log("找零方法" + ex.Message);
                Dispatcher.Invoke(new Action(() =>
                {
                    this._ns.RemoveBackEntry();
                    string url = string.Format("\\Default.xaml");
                    this._ns.Navigate(new Uri(url, UriKind.Relative));
                }));
            }
        }
        #endregion
    }

}
