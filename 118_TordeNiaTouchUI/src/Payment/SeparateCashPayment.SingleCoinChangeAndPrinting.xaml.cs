/*
 * Part of a WPF payment page that pays out coin change, prints a receipt, shows short messages and
 * handles the confirm button that ends or cancels a cash payment. CoinsSinglechange sends a fixed
 * command sequence to NoteGiveChange, then polls its status until two consecutive replies agree,
 * and adds the dispensed value to the AmountFound label through the dispatcher. PriDayin asks
 * through a modal OpinionText dialog before SetPrint writes the receipt; when IsNormal is false it
 * only shows a leave-time message. ButRen_Click reads the due and received amounts from labels and
 * navigates back, home or to ChoicePayment depending on how much was paid. St, _ns, boDeng,
 * YuanCount and JiaoCount are state shared across the partial class.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Threading;
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.UserControls;


namespace TordeNia.Touch.UI.Payment
{
    /// <summary>
    /// SeparateCashPayment.xaml 的交互逻辑
    /// </summary>
    public partial class SeparateCashPayment : Page
    {

        /// <summary>
        /// 现金找零事件
        /// </summary>
        /// <param name="Quantity"></param>
        private void CoinsSinglechange(int Quantity, int CoinsType)
        {
            // returnArr holds the reply to the dispense command; changeTimes bounds how long the
            // status polling below may run.
            byte[] returnArr;
            bool isChange = true;
            int changeTimes = 0;
            try
            {
                // 设置预备找零个数，类型
                NoteGiveChange.CoinsQuency = 0;
                // CoinsQuency is reset to 0 before every device call; the order is ChangePoll,
                // ChangeReset, ChangeEnable, ChangeZhuanTai and ChangeMima, all before the
                // dispense command.
                NoteGiveChange.ChangePoll(CoinsType);
                NoteGiveChange.CoinsQuency = 0;
                NoteGiveChange.ChangeReset(CoinsType);
                NoteGiveChange.CoinsQuency = 0;
                NoteGiveChange.ChangeEnable(CoinsType);
                NoteGiveChange.CoinsQuency = 0;
                NoteGiveChange.ChangeZhuanTai(CoinsType);
                NoteGiveChange.CoinsQuency = 0;
                NoteGiveChange.ChangeMima(CoinsType);
                // Quantity is already an int, so the Truncate conversions leave it unchanged, e.g.
                // 3 stays 3.
                Log("发送找零命令" + Convert.ToInt32(Math.Truncate(Convert.ToDecimal(Quantity))) + "个，类型" + CoinsType);
                NoteGiveChange.CoinsQuency = 0;
                returnArr = NoteGiveChange.ChangeFaBi(Convert.ToInt32(Math.Truncate(Convert.ToDouble(Quantity))), CoinsType);
                // A null reply, or one that is not exactly 20 bytes, ends the method without
                // polling, so YuanCount, JiaoCount and AmountFound stay as they were.
                if (returnArr == null)
                {
                    return;
                }
                if (returnArr.Length != 20)
                {
                    return;
                }
                // Each pass reads the status twice, with a 200 ms sleep before each read. The loop
                // ends when both reads agree, when the event bytes differ, or after the pass on
                // which changeTimes passes 60.
                while (isChange)
                {
                    changeTimes = changeTimes + 1;
                    // On pass 61 isChange becomes false but the pass still runs to its end; a
                    // continue in that pass also leaves the loop, because the condition is checked
                    // again.
                    if (changeTimes > 60)
                    {
                        isChange = false;

                    }
                    // These empty arrays are replaced by the status replies below.
                    Byte[] CoinsReturnArr1 = new byte[14];
                    Byte[] CoinsReturnArr2 = new byte[14];
                    Thread.Sleep(200);
                    NoteGiveChange.CoinsQuency = 0;
                    CoinsReturnArr1 = NoteGiveChange.ChangeZhuanTai(CoinsType);
                    // A null or short status reply skips to the next pass without failing, but the
                    // pass still counts toward the 60-pass limit.
                    if (CoinsReturnArr1 == null)
                    {
                        continue;

                    }
                    if (CoinsReturnArr1.Length < 14)
                    {
                        continue;
                    }
                    // This check always holds here, because the length was already required to be
                    // exactly 20.
                    if (returnArr.Length >= 20)
                    {
                        // If byte 18 of the dispense reply differs from byte 9 of the status
                        // reply, the payout is treated as failed: the count for this coin type is
                        // zeroed and AmountFound is not changed.
                        if (returnArr[18] != CoinsReturnArr1[9])
                        {
                            if (CoinsType == 3)
                            {
                                YuanCount = 0;
                            }
                            else
                            {
                                JiaoCount = 0;
                            }
                            Log("硬币找零箱事件号不相等，找零失败");
                            return;

                        }
                    }
                    Thread.Sleep(200);

                    NoteGiveChange.CoinsQuency = 0;
                    CoinsReturnArr2 = NoteGiveChange.ChangeZhuanTai(CoinsType);
                    if (CoinsReturnArr2 == null)
                    {
                        continue;
                    }
                    if (CoinsReturnArr2.Length < 14)
                    {
                        continue;

                    }
                    // Two reads taken 200 ms apart that match in bytes 9 to 12 are taken as the
                    // final state, and the payout count is then read from byte 11.
                    if (CoinsReturnArr1[9] == CoinsReturnArr2[9] && CoinsReturnArr1[10] == CoinsReturnArr2[10] &&
                        CoinsReturnArr1[11] == CoinsReturnArr2[11] && CoinsReturnArr1[12] == CoinsReturnArr2[12])
                    {
                        isChange = false;
                        // CoinsType 3 is handled as one-yuan coins; any other value is handled as
                        // five-jiao coins.
                        if (CoinsType == 3)
                        {
                            // The byte is converted through its decimal string, so the count is
                            // the raw byte value from 0 to 255; ToUpper has no effect on digits.
                            YuanCount = Convert.ToInt32(CoinsReturnArr2[11].ToString().ToUpper());//一元硬币个数
                            // This branch passes CoinsType, which is 3 here, to ChangeCloseCoins,
                            // while the other branch always passes 4.
                            NoteGiveChange.ChangeCloseCoins(CoinsType);//找零机关门
                            AmountFound.Dispatcher.Invoke(new Action(
                                                   delegate
                                                   {
                                                       // Invoke runs on the label's dispatcher and waits
                                                       // for it to finish. The label text is parsed as a
                                                       // decimal and the coin count added, e.g. "2" plus 3
                                                       // coins gives "5".
                                                       AmountFound.Content = (Convert.ToDecimal(AmountFound.Content.ToString()) + (decimal)YuanCount).ToString();
                                                   }));

                            if (_payRocord != null)
                            {
                                Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "应找" + Quantity + "找零" + YuanCount + "个");

                            }
                            else
                            {
                                Log("找零 " + YuanCount + "个");
                            }

                            Log("找零一元" + YuanCount + "个");
                        }
                        else
                        {
                            JiaoCount = Convert.ToInt32(CoinsReturnArr2[11].ToString().ToUpper());
                            NoteGiveChange.CoinsQuency = 0;
                            NoteGiveChange.ChangeCloseCoins(4);//找零机关门
                            AmountFound.Dispatcher.Invoke(new Action(
                                                 delegate
                                                 {
                                                     // Each coin counts as 0.5, e.g. 3 coins turn "2"
                                                     // into "3.5".
                                                     AmountFound.Content = (Convert.ToDecimal(AmountFound.Content.ToString()) + Convert.ToDecimal(0.5 * JiaoCount)).ToString();
                                                 }));

                            if (_payRocord != null)
                            {
                                Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "找零" + JiaoCount + "个五角硬币");
                            }
                            else
                            {
                                Log("找零 " + JiaoCount + "个五角硬币");
                            }
                            Log("找零5角" + JiaoCount + "个");
                        }
                    }
                }

            }


            catch (Exception ex)
            {

                // Any exception, including a parse failure on the label, is logged and swallowed,
                // and the counts keep whatever was already set.
                Log("找零方法异常" + ex.Message);
            }


        }





        /// <summary>
        /// Asks with strType whether to print when IsNormal is true; otherwise it only reports the
        /// leave time.
        /// </summary>
        private void PriDayin(PrintClass print, string strType, string leaveTime)
        {
            if (IsNormal)
            {

                // St is a shared field that ButRen_Click also reads and changes.
                St = new OpinionText(strType);
                var hwndSource = PresentationSource.FromDependencyObject(this) as HwndSource;
                if (hwndSource != null)
                {
                    // Setting Owner to the page's window handle ties the dialog to the host
                    // window; when the page has no HwndSource, the dialog opens without an owner.
                    var wih = new System.Windows.Interop.WindowInteropHelper(St) { Owner = hwndSource.Handle };
                }
                var result = St.ShowDialog();
                // ShowDialog returns a bool?, so the receipt is printed only on an explicit true;
                // false or null skips printing.
                if (result != null && result.Value)
                {
                    SetPrint(print);
                }
            }
            else
            {
                // An empty or null leaveTime shows nothing.
                if (!string.IsNullOrEmpty(leaveTime))
                {
                    ShowMessageBox("缴费成功，请在" + leaveTime + "分钟内离场!");
                }
            }

        }



        private void SetPrint(PrintClass print)
        {
            // Nothing is printed, and nothing is reported, unless the printer state is En.
            if (CeShiCommControl.CheckPrinterState() == CeShiCommControl.StateCode.En)
            {

                // The receipt title is fetched from the ParkTitle setting through a new data
                // service on every print.
                var factory = new ServiceFactory();
                var _dataService = factory.CreateDataService();
                var strTitle = _dataService.GetTouchAppSetting("ParkTitle");
                CeShiCommControl.WriteLine(strTitle, CeShiCommControl.HorPos.Mid);
                CeShiCommControl.PrintLine();//换行前进一打印点
                CeShiCommControl.WriteLine("卡号：" + print.CardNumber);
                CeShiCommControl.WriteLine("车牌号：" + print.CarNumber);
                CeShiCommControl.WriteLine("入场时间：" + print.StartTime, CeShiCommControl.HorPos.Left);
                CeShiCommControl.WriteLine("收费时间：" + print.ChargeTime, CeShiCommControl.HorPos.Left);
                CeShiCommControl.WriteLine("折前应收金额：" + print.BrForPrice + "元");
                CeShiCommControl.WriteLine("商家折扣金额：" + print.ShopPrice + "元");
                CeShiCommControl.WriteLine("会员折扣金额：" + print.MemberPrice + "元");
                CeShiCommControl.WriteLine("小票折扣金额：" + print.ReceiptsPrice + "元");
                CeShiCommControl.WriteLine("应收金额：" + print.FoldPrice + "元");
                CeShiCommControl.WriteLine("实收金额：" + print.ReceivablesPrice + "元");
                CeShiCommControl.WriteLine("应找金额：" + print.ShouldPrice + "元");
                CeShiCommControl.WriteLine("实找金额：" + print.RealPrice + "元");
                // The optional text and the coin-shortage notice are printed only when set, just
                // before the terminal name line.
                if (!string.IsNullOrEmpty(print.StrShowText))
                {
                    CeShiCommControl.WriteLine(print.StrShowText);
                }
                if (print.IsFoCoins)
                {
                    CeShiCommControl.WriteLine("硬币不足，请持凭条到管理处!");
                }
                CeShiCommControl.PrintLine();//换行前进一打印点
                CeShiCommControl.WriteLine("收款自助机名称：" + print.OnlyNumber, CeShiCommControl.HorPos.Mid);
                // The paper is fed 5 points before the cut.
                CeShiCommControl.NewRow(5);//实际换行前进5打印点
                CeShiCommControl.CutPaper();
            }

        }

        #region 消息提示框


        private void ShowMessageBox(string shTxt)
        {
            // Runs the call on the page's dispatcher and waits; the ShowText control is shown with
            // Show, so it does not block the page.
            this.Dispatcher.Invoke(new Action(() => new UserControls.ShowText(shTxt).Show()));
        }

        #endregion

        /// <summary>
        /// 确认按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButRen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // While boDeng is true, the button is ignored.
                if (boDeng)
                {
                    return;
                }
                string dRece = ReceivableAmount.Content.ToString();
                string dReceAlt = AmountReceived.Content.ToString();
                // A visible cash image means cash payment is in progress; otherwise the page just
                // navigates away.
                if (ImgXianJin.Visibility == Visibility.Visible)
                {
                    decimal totalGiveMoney = Convert.ToDecimal((Paper20 * 20) + (Paper10 * 10) + (Paper5 * 5) + Yuan + Jiao * 0.5);

                    // If the user does not confirm, nothing else happens and the page stays as it
                    // is.
                    St = new OpinionText("所缴金额抵扣部分停车费，是否取消缴费？");
                    var hwndSource = PresentationSource.FromDependencyObject(this) as HwndSource;

                    if (hwndSource != null)
                    {
                        var wih = new System.Windows.Interop.WindowInteropHelper(St) { Owner = hwndSource.Handle };
                    }
                    var result = St.ShowDialog();
                    if (result != null && result.Value)
                    {
                        // Marks the dialog's Title with "1", the same marker the non-cash branch
                        // uses, if boDeng became true while the dialog was open.
                        if (boDeng)
                        {
                            St.Title = "1";

                        }
                        // The labels are read again after the pause, so amounts updated while the
                        // dialog was open are used.
                        Thread.Sleep(200);
                        dRece = ReceivableAmount.Content.ToString();
                        dReceAlt = AmountReceived.Content.ToString();
                        Log(dRece + "实收" + dReceAlt + "转换" + Convert.ToDecimal(dRece) + "," + Convert.ToDecimal(dReceAlt) + " 等于" + boDeng.ToString() + "找零" + boZhao.ToString());
                        // If the amount received already covers the amount due (e.g. due 10,
                        // received 10), the method returns without navigating.
                        if (Convert.ToDecimal(dRece) <= Convert.ToDecimal(dReceAlt))
                        {
                            Log(dRece + "实收" + dReceAlt + " 等于" + boDeng.ToString() + "找零" + boZhao.ToString());

                            return;
                        }
                        // A partial payment leaves the page with a message that it has been
                        // credited, going back or, if there is no history, to Default.xaml.
                        if (Convert.ToDecimal(dReceAlt) > 0)
                        {

                            CloseSub();
                            ShowMessageBox("所缴金额，已抵扣部分停车费");
                            Thread.Sleep(200);
                            if (_ns.CanGoBack)
                            {
                                _ns.GoBack();
                            }
                            else
                            {
                                _ns.RemoveBackEntry();
                                var uris = string.Format("\\Default.xaml");
                                _ns.Navigate(new Uri(uris, UriKind.Relative));
                            }
                            return;
                        }
                        // When nothing was received, PayDispe runs and the user is sent to
                        // ChoicePayment. The plate is GB2312-encoded as {0} and _calcendtime is
                        // passed as {1}; removing the back entry keeps Back from returning to this
                        // page.
                        PayDispe();

                        //跳转到缴费页面继续缴费
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            var p = HttpHelper.UrlEncode(PlateNo, "GB2312");
                            var currentNavService = NavigationService.GetNavigationService(this);
                            var je = currentNavService.RemoveBackEntry();
                            var uri = string.Format("/Payment/ChoicePayment.xaml?strTime={1}&&plateNo={0}", p, _calcendtime);
                            _ns.Navigate(new Uri(uri, UriKind.Relative));


                        }));
                        return;
                    }
                }
                else
                {

                    if (St != null)
                    {
                        St.Title = "1";
                    }

                    // Uses the back stack when it can, or else clears the back entry and loads
                    // Default.xaml.
                    if (_ns.CanGoBack)
                    {
                        _ns.GoBack();
                    }
                    else
                    {
                        _ns.RemoveBackEntry();
                        var uris = string.Format("\\Default.xaml");
                        _ns.Navigate(new Uri(uris, UriKind.Relative));
                    }
                }
            }

            catch (Exception ex)
            {
                // Any failure, such as a label that does not parse as a decimal, is logged and the
                // page returns to Default.xaml.
                Log("缴费关闭异常" + ex.Message);
                _ns.RemoveBackEntry();
                var uris = string.Format("\\Default.xaml");
                _ns.Navigate(new Uri(uris, UriKind.Relative));

            }
        }
    }
}
