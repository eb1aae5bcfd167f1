/*
 * A maintenance window for a self-service cash kiosk. It loads the stored note counts (20, 10 and
 * 5 yuan) and coin hopper counts (1 yuan and 0.5 yuan) for the workstation named by the "wsNo"
 * setting. The operator enters how many of each to withdraw. The window drives coin payouts
 * through NoteGiveChange commands, using address 3 for 1-yuan coins and address 4 for 0.5-yuan
 * coins. On finish it prints a receipt, saves a log row and updated device counts, and falls back
 * to a text file when the database calls fail. CoinsChange keeps per-call counts in
 * _yuanCount/_jiaoCount and adds them to running totals in _yuanHe/_jiaoHe, which PrintAndSave
 * later reads. Window_Loaded must run before anything that reads _modelDevice.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using TordeNia.Common.Log;
using TordeNia.Touch.Models;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.Models;
using TordeNia.Touch.UI.UserControls;
using Newtonsoft.Json;
using System.Globalization;
using System.Windows.Interop;

namespace TordeNia.Touch.UI.Maintain
{
    /// <summary>
    /// GetMoney.xaml 的交互逻辑
    /// </summary>
    public partial class GetMoney : Window
    {
        /// <summary>
        /// Number of 0.5-yuan coins the hopper reported in the most recent CoinsChange call. It is
        /// reset to 0 at the start of each call, and callers compare it with 250 to decide whether
        /// another round is needed.
        /// </summary>
        private int _jiaoCount;
        /// <summary>
        /// Running total of 0.5-yuan coins paid during the current payout or empty. The payout and
        /// empty handlers zero it, CoinsChange adds to it, and PrintAndSave records it as the
        /// amount withdrawn.
        /// </summary>
        private int _jiaoHe;
        /// <summary>
        /// Device record found in Window_Loaded. PrintAndSave reads its counts for the receipt,
        /// then overwrites them with the remaining counts before UpdateDevice.
        /// </summary>
        private Model_SelfServiceDevice _modelDevice;
        /// <summary>
        /// Shared logger used only through the static Log helper.
        /// </summary>
        private static readonly ILog log = new ServiceFactory().CreateLog();
        /// <summary>
        /// Set only after the empty handler finishes. CoinsChange clears it at its start, so any
        /// later payout turns it off again. PrintAndSave and SetPrint use it to report the
        /// remaining coins as zero.
        /// </summary>
        private bool _qing;
        /// <summary>
        /// Number of 1-yuan coins the hopper reported in the most recent CoinsChange call. It is 0
        /// when that call skipped the 1-yuan hopper.
        /// </summary>
        private int _yuanCount;
        /// <summary>
        /// Running total of 1-yuan coins paid during the current payout or empty, built up across
        /// CoinsChange rounds.
        /// </summary>
        private int _yuanHe;
        /// <summary>
        /// 1-yuan count shown before an empty, captured because the empty zeroes txtCoinsYuan. When
        /// _qing is set, PrintAndSave subtracts _yuanHe from it.
        /// </summary>
        private int _coinYuanTotal;
        /// <summary>
        /// 0.5-yuan counterpart of _coinYuanTotal, captured for the same reason.
        /// </summary>
        private int _coinJiaoTotal;

        public GetMoney()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the stored-count boxes from the device record. If no device matches the configured
        /// number, every box stays at zero and _modelDevice stays null.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Zeroing first means a failed lookup leaves zeros rather than whatever the boxes held
            // before.
            ResetMoney();
            string workNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
            _modelDevice = new ServiceFactory().CreateDataService().FindSelfDevice(workNo);
            if (_modelDevice == null)
            {
                ShowMessageBox("自助机编号配置错误");
                return;
            }
            // A null note count is shown as "0" rather than as empty text.
            txtCaseYuan20.Text = _modelDevice.Cash_In_20 == null ? "0" : _modelDevice.Cash_In_20.ToString();
            txtCaseYuan10.Text = _modelDevice.Cash_In_10 == null ? "0" : _modelDevice.Cash_In_10.ToString();
            txtCaseYuan5.Text = _modelDevice.Cash_In_5 == null ? "0" : _modelDevice.Cash_In_5.ToString();
            // Nullable arithmetic gives null when any count is null, and its ToString is "", so
            // the check shows "0" in that case. Example: 3×20 + 2×10 + 1×5 = 85.
            txtCaseCodeCon.Text = (((_modelDevice.Cash_In_20 * 20) + (_modelDevice.Cash_In_10 * 10)) + (_modelDevice.Cash_In_5 * 5)).ToString() == "" ? "0" : (((_modelDevice.Cash_In_20 * 20) + (_modelDevice.Cash_In_10 * 10)) + (_modelDevice.Cash_In_5 * 5)).ToString();
            // The coin counts are shown as stored; a null count's ToString leaves the box empty.
            txtCoinsJiao.Text = _modelDevice.Coin_Out_05.ToString();
            txtCoinsYuan.Text = _modelDevice.Coin_Out_1.ToString();
            // Coin value is half-yuan count × 0.5 plus one-yuan count; for example, 40 and 30 give
            // 20 + 30 = 50.
            txtCoins.Text = ((_modelDevice.Coin_Out_05*0.5) + _modelDevice.Coin_Out_1).ToString();
        }

        /// <summary>
        /// Runs on each key release in the 20-yuan withdraw box. It clamps the entry to the stored
        /// count and recomputes the note withdraw value. Non-numeric text throws, and the empty
        /// catch leaves the total unchanged.
        /// </summary>
        private void txtCaseYuanQu20_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Example: stored 4 and typed 5 shows the message and resets the entry to 0 before
                // the total is recomputed.
                if (Convert.ToInt32(txtCaseYuanQu20.Text) > Convert.ToInt32(txtCaseYuan20.Text))
                {
                    ShowMessageBox("数值不能大于现有金额!");
                    txtCaseYuanQu20.Text = "0";
                }
                // Value is the sum of count × face value; for example, 2, 1 and 0 notes give 40 +
                // 10 + 0 = 50.
                txtCaseCodeConQu.Text = ((((Convert.ToInt32(txtCaseYuanQu20.Text) * 20) + (Convert.ToInt32(txtCaseYuanQu10.Text) * 10)) + (Convert.ToInt32(txtCaseYuanQu5.Text) * 5))).ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same clamp and recomputation for the 10-yuan withdraw box.
        /// </summary>
        private void txtCaseYuanQu10_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (Convert.ToInt32(txtCaseYuanQu10.Text) > Convert.ToInt32(txtCaseYuan10.Text))
                {
                    ShowMessageBox("数值不能大于现有金额!");
                    txtCaseYuanQu10.Text = "0";
                }
                txtCaseCodeConQu.Text = ((((Convert.ToInt32(txtCaseYuanQu20.Text)*20) + (Convert.ToInt32(txtCaseYuanQu10.Text)*10)) + (Convert.ToInt32(txtCaseYuanQu5.Text)*5)).ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same clamp and recomputation for the 5-yuan withdraw box.
        /// </summary>
        private void txtCaseYuanQu5_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (Convert.ToInt32(txtCaseYuanQu5.Text) > Convert.ToInt32(txtCaseYuan5.Text))
                {
                    ShowMessageBox("数值不能大于现有金额!");
                    txtCaseYuanQu5.Text = "0";
                }
                txtCaseCodeConQu.Text = ((((Convert.ToInt32(txtCaseYuanQu20.Text) * 20) + (Convert.ToInt32(txtCaseYuanQu10.Text) * 10)) + (Convert.ToInt32(txtCaseYuanQu5.Text) * 5))).ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clamps the 1-yuan coin withdraw count to the stored count and recomputes the coin
        /// withdraw value.
        /// </summary>
        private void txtCoinsYuanQu_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (Convert.ToInt32(txtCoinsYuanQu.Text) > Convert.ToInt32(txtCoinsYuan.Text))
                {
                    ShowMessageBox("数值不能大于现有金额!");
                    txtCoinsYuanQu.Text = "0";
                }
                // Invariant culture keeps a dot as the decimal mark; for example, 3 half-yuan and
                // 2 one-yuan give "3.5".
                txtCoinsQu.Text = ((Convert.ToInt32(txtCoinsJiaoQu.Text) * 0.5) + Convert.ToInt32(txtCoinsYuanQu.Text)).ToString(CultureInfo.InvariantCulture);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same clamp and recomputation for the 0.5-yuan coin withdraw box.
        /// </summary>
        private void txtCoinsJiaoQu_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (Convert.ToInt32(txtCoinsJiaoQu.Text) > Convert.ToInt32(txtCoinsJiao.Text))
                {
                    ShowMessageBox("数值不能大于现有金额!");
                    txtCoinsJiaoQu.Text = "0";
                }
                txtCoinsQu.Text = ((Convert.ToInt32(txtCoinsJiaoQu.Text) * 0.5) + Convert.ToInt32(txtCoinsYuanQu.Text)).ToString(CultureInfo.InvariantCulture);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 取现金
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCaseQu_Click(object sender, RoutedEventArgs e)
        {
            // A note total of 0 means there is nothing to take.
            if (Convert.ToInt32(txtCaseCodeCon.Text) == 0)
              {
                    ShowMessageBox("合计金额为0，没有能取出的纸币！");
                    return;
                }
            // No hardware is driven for notes; confirming only fills the withdraw boxes.
            if(!ShowConfirmBox(string.Format("当前有{0}元纸币，是否全部取出？", txtCaseCodeCon.Text)))
                return;

            // Copying the stored counts into the withdraw boxes makes PrintAndSave record the full
            // note withdrawal.
            txtCaseYuanQu20.Text = txtCaseYuan20.Text;
            txtCaseYuanQu10.Text = txtCaseYuan10.Text;
            txtCaseYuanQu5.Text = txtCaseYuan5.Text;
            txtCaseCodeConQu.Text = txtCaseCodeCon.Text;
        }

        /// <summary>
        /// 退一元硬币
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCaseTuiBi_Click(object sender, RoutedEventArgs e)
      {
            // The check is on text, so only a value written exactly as "0" is blocked here.
            if (string.Equals(txtCoinsQu.Text, "0"))
            {
                ShowMessageBox("请先输入要取出的硬币数额！");
                return;
            }
            // Text set without a key release skips the KeyUp clamps, so the counts are checked
            // again before any coins move.
            if (Convert.ToInt32(txtCoinsJiaoQu.Text) > Convert.ToInt32(txtCoinsJiao.Text) || Convert.ToInt32(txtCoinsYuanQu.Text) > Convert.ToInt32(txtCoinsYuan.Text))
            {
                ShowMessageBox("硬币取出金额不能大于现有金额！");
                txtCoinsYuanQu.Text = "0";
                txtCoinsJiaoQu.Text = "0";
                txtCoinsQu.Text = "0";
                return;
            }
            string message = string.Format("一元硬币{0}枚，五角硬币{1}枚，合计{2}元，确定退币？",
                                        Convert.ToInt32(txtCoinsYuanQu.Text),
                                        Convert.ToInt32(txtCoinsJiaoQu.Text),txtCoinsQu.Text);
            // Cancelling zeroes the coin withdraw boxes so a later finish does not record an
            // unpaid request.
            if (!ShowConfirmBox(message))
            {
                txtCoinsYuanQu.Text = "0";
                txtCoinsJiaoQu.Text = "0";
                txtCoinsQu.Text = "0";
                return;
            }
            try
            {
                // The totals are zeroed so the summary and the saved record cover only this
                // payout.
                _yuanHe = 0;
                _jiaoHe = 0;

                //退币溜不能循环退，只能单次，如果看一个大于零判断 计算次数
                int icount = 0;
                int yuanCon = 0;
                int jiaoCon = 0;
                int yiEnable = 0;
                int Nenable = 0;
                yuanCon = Convert.ToInt32(txtCoinsYuanQu.Text);
                jiaoCon = Convert.ToInt32(txtCoinsJiaoQu.Text);

                // The payout is split into rounds of at most 250 coins per hopper, and icount
                // counts the extra rounds. Example: 600 one-yuan coins give icount 2; 300 gives 1;
                // 100 gives 0.
                if (yuanCon >= 250.0 || jiaoCon >= 250.0)
                {
                    icount = icount + 1;
                }
                if (yuanCon >= 500.0 || jiaoCon >= 500.0)
                {
                    icount = icount + 1;
                }

                // First-round amounts are capped at 250; for example, 600 becomes 250 and 100
                // stays 100.
                yiEnable = yuanCon >= 250.0 ? 250 : yuanCon;
                Nenable = jiaoCon >= 250.0 ? 250 : jiaoCon;
                // Runs icount + 1 rounds, so one to three CoinsChange calls.
                for (int n = 0; n <= icount; n++)
                {
                    // This is true exactly when icount is at least 1, because any count of 250 or
                    // more caps at 250.
                    if (yiEnable == 250 || Nenable == 250)
                    {
                        //2次退币250
                        if (icount == 1 && n == 1)
                        {
                            // Second and last round of two. Example: 300 one-yuan coins, where
                            // round one reported 250, now asks for 50. If the hopper reported
                            // fewer than 250, that hopper gets 0 and is skipped.
                            int yuancons2 = 0;
                            int jiaoconss2 = 0;
                            if (_yuanCount == 250)
                                yuancons2 = yuanCon - 250;
                            if (_jiaoCount == 250)
                                jiaoconss2 = jiaoCon - 250;
                            // Blocks the UI thread for 4 s before the next round.
                            Thread.Sleep(4000);
                            if (!CoinsChange(yuancons2, jiaoconss2))
                                return ;
                        }
                        //三次退币250
                        else if (icount == 2 && n == 2)
                        {
                            // In the third of three rounds a hopper gets the amount above 500 only
                            // if its last reported count is exactly 250; otherwise it gets 0.
                            int yuancons2 = 0;
                            int jiaoconss2 = 0;
                            if (_yuanCount == 250)
                                yuancons2 = yuanCon - 500;
                            if (_jiaoCount == 250)
                                jiaoconss2 = jiaoCon - 500;
                            // Example: 600 one-yuan coins are paid as 250, 250 and then 100 in
                            // this round.
                            Thread.Sleep(4000);
                            if (!CoinsChange(yuancons2, jiaoconss2))
                                return;
                        }
                        else
                        {
                            // The first round asks for up to 250 per hopper. The middle round of a
                            // three-round payout asks for the rest up to 250, only from a hopper
                            // whose last reported count is exactly 250.
                            int yuancons2 = yiEnable;
                            int jiaoconss2 = Nenable;
                            if (n == 1)
                            {
                                // Example: 520 one-yuan and 100 half-yuan coins. Round one asks
                                // for 250 and 100. This middle round asks for min(270, 250) = 250
                                // one-yuan coins and 0 half-yuan, since that hopper reported 100.
                                // The last round then asks for 20 one-yuan coins.
                                yuancons2 = _yuanCount == 250 ? Math.Min(yuanCon - 250, 250) : 0;
                                jiaoconss2 = _jiaoCount == 250 ? Math.Min(jiaoCon - 250, 250) : 0;
                            }
                            // CoinsChange returns false only when the 1-yuan hopper is not ready.
                            // The method then returns with the buttons still enabled, and coins
                            // already paid stay counted in _yuanHe/_jiaoHe.
                            if (!CoinsChange(yuancons2, jiaoconss2))
                                return;
                        }
                    }

                    //正常退币
                    else
                    {
                        // Single round when both amounts are under 250.
                        if (!CoinsChange(yiEnable, Nenable))
                            return;
                    }
               
                }
                // Disabling both coin buttons stops a repeat payout. BtnOver reads IsEnabled to
                // tell whether a payout finished.
                btnCaseTuiBi.IsEnabled = false;
                btnCaseQingkong.IsEnabled = false;
                // The withdraw boxes now show what the hoppers reported as paid, not what was
                // requested, and PrintAndSave reads them as the amounts withdrawn.
                txtCoinsYuanQu.Text = _yuanHe.ToString();
                txtCoinsJiaoQu.Text = _jiaoHe.ToString();
                // Example: 250 one-yuan and 3 half-yuan coins give "251.5".
                txtCoinsQu.Text = ((Convert.ToInt32(_jiaoHe.ToString()) * 0.5) + Convert.ToInt32(_yuanHe.ToString())).ToString(CultureInfo.InvariantCulture);
                ShowMessageBox("已退一元硬币 " + _yuanHe + "枚，五角硬币" + _jiaoHe + "枚,共" + ((_yuanHe* 1) + (_jiaoHe* 0.5)) + "元");
            }
            catch(Exception ex)
            {
                // This mainly catches parsing failures, since CoinsChange handles its own
                // exceptions.
                Log("退币异常：" + ex.StackTrace);
                ShowMessageBox("输入格式有误！");
                txtCoinsYuanQu.Text = "0";
                // txtCoinsQu is recomputed by the TextChanged handlers when these boxes change.
                txtCoinsJiaoQu.Text = "0";
            }
        }

        /// <summary>
        /// 单张找零
        /// </summary>
        /// <param name="quantity"></param>
        /// <param name="coinsType"></param>
        private void CoinsSinglechange(int quantity, int coinsType)
        {
            // Dispenses coins one command at a time, quantity times. The enable and ChangeMima
            // commands go to address 3, while the dispense and close commands go to coinsType.
            // Each reading is added to _yuanCount.
            for (int i = 1; i <= quantity; i++)
            {
                // 使能
                NoteGiveChange.ChangeEnable(3);
                // 密码
                NoteGiveChange.ChangeMima(3);
                // 发币
                NoteGiveChange.ChangeFaBi(Convert.ToInt32(Math.Truncate(Convert.ToDouble(1))), coinsType);

                byte[] valueArrayPre = new byte[14];
                byte[] valueArrayAfter = new byte[14];
                bool jixu = true;
                int ints = 0;
                while (jixu)
                {
                    ints = ints + 1;
                    // Stops after at most 56 polls. At two 200 ms waits per poll, that is over 22
                    // s per coin.
                    if (ints > 55)
                        jixu = false;
                    Thread.Sleep(200);
                    valueArrayPre = NoteGiveChange.ChangeZhuanTai(3);
                    Thread.Sleep(200);
                    valueArrayAfter = NoteGiveChange.ChangeZhuanTai(3);
                    // The payout is treated as settled when status bytes 9–12 are equal in two
                    // reads 200 ms apart.
                    if (valueArrayPre[9] == valueArrayAfter[9] && valueArrayPre[10] == valueArrayAfter[10] &&
                        valueArrayPre[11] == valueArrayAfter[11] && valueArrayPre[12] == valueArrayAfter[12])
                    {
                        jixu = false;
                        // Byte 11 is read as a decimal count; ToUpper has no effect on digits.
                        int li = Convert.ToInt32(valueArrayAfter[11].ToString().ToUpper());
                        _yuanCount = _yuanCount + li;
                        NoteGiveChange.ChangeCloseCoins(coinsType);
                        Log("找零一元" + li + "枚");
                    }
                }
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCaseQingkong_Click(object sender, RoutedEventArgs e)
        {
            // Empties both hoppers by asking for 250 coins from each, in up to three rounds.
            if (!ShowConfirmBox("确定清空？"))
                return;
            _yuanHe = 0;
            _jiaoHe = 0;
            try
            {
                bool tuibistatus = false;
                // Round 0 always runs. Rounds 1 and 2 run only if the previous call reported
                // exactly 250 from either hopper. Example: a hopper holding 400 coins pays 250,
                // then 150, and round 2 is skipped. At most 750 coins per hopper are paid this
                // way.
                for (int i = 0; i < 3; i++)
                {
                    if (i > 0)
                    {
                        if (_yuanCount == 250 || _jiaoCount == 250)
                        {
                            Thread.Sleep(500);
                            tuibistatus = CoinsChange(250, 250);
                        }
                    }
                    else
                    {
                        Thread.Sleep(500);
                        tuibistatus = CoinsChange(250, 250);
                    }
                }

                // tuibistatus reflects only the last round actually run.
                if (tuibistatus)
                {
                    // _qing must be set after the rounds, because every CoinsChange call clears
                    // it.
                    _qing = true;
                    btnCaseTuiBi.IsEnabled = false;
                    btnCaseQingkong.IsEnabled = false;
                    // The stored counts are captured before the boxes are zeroed, since
                    // PrintAndSave needs them to compute the remaining coins.
                    _coinYuanTotal = Convert.ToInt32(txtCoinsYuan.Text);
                    _coinJiaoTotal = Convert.ToInt32(txtCoinsJiao.Text);
                    txtCoinsYuan.Text = "0";
                    txtCoinsJiao.Text = "0";
                    txtCoins.Text = "0";
                    txtCoinsYuanQu.Text = "0";
                    txtCoinsJiaoQu.Text = "0";
                    ShowMessageBox("已退一元硬币 " + _yuanHe + "枚，五角硬币" + _jiaoHe + "枚,共" + ((_yuanHe * 1) + (_jiaoHe * 0.5)) + "元");
                }
            }
            catch(Exception ex)
            {
                // Failures here are only logged; no message is shown and the buttons stay enabled.
                Log("清空异常" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Keeps the coin withdraw value in step with any change, including changes made by code.
        /// It formats with the current culture, unlike the KeyUp handlers.
        /// </summary>
        private void txtCoinsYuanQu_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                txtCoinsQu.Text = ((Convert.ToInt32(txtCoinsJiaoQu.Text) * 0.5) + Convert.ToInt32(txtCoinsYuanQu.Text)).ToString();
            }
            catch(Exception)
            {
                // This box is reset even when the unparsable text is in the other box.
                txtCoinsYuanQu.Text = "0";
                return;
            }
        }

        /// <summary>
        /// Counterpart of the 1-yuan handler for the 0.5-yuan withdraw box.
        /// </summary>
        private void txtCoinsJiaoQu_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                txtCoinsQu.Text = ((Convert.ToInt32(txtCoinsJiaoQu.Text) * 0.5) + Convert.ToInt32(txtCoinsYuanQu.Text)).ToString();
            }
            catch(Exception)
            {
                // This box is reset even when the unparsable text is in the other box.
                txtCoinsJiaoQu.Text = "0";
                return ;
            }
        }

        /// <summary>
        /// 打印测试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOver_OnClick(object sender, RoutedEventArgs e)
        {
            //结束请按结束按钮
            if (btnCaseTuiBi.IsEnabled)
            {
                // While the payout button is still enabled, no payout or empty has completed.
                // Setting the coin withdraw boxes to the counts actually paid keeps unpaid
                // requests out of the record.
                txtCoinsYuanQu.Text = _yuanHe.ToString();
                txtCoinsJiaoQu.Text = _jiaoHe.ToString();
                // PrintAndSave recomputes txtCoinsQu anyway, so this value is not the one it uses.
                txtCoinsQu.Text = "0";
            }

            // The result is ignored, so the window closes even when saving returns false.
            PrintAndSave();

            Close();
       }

        /// <summary>
        /// 硬币退币
        /// </summary>
        /// <param name="yuanCon"></param>
        /// <param name="jiaoCon"></param>
        /// <returns></returns>
        private bool CoinsChange(int yuanCon, int jiaoCon)
        {
            // Pays yuanCon coins from address 3, then jiaoCon from address 4; a zero amount skips
            // that hopper. For each hopper it sends the command sequence, polls status until bytes
            // 9–12 stay equal, reads byte 11 as the paid count, and closes the hopper. It returns
            // false only when the 1-yuan hopper fails its poll. Exceptions are logged and still
            // return true.
            try
            {
                // Clearing _qing means a payout after an empty puts PrintAndSave back on the
                // normal path.
                _qing = false;
                // Zeroing the counts makes a skipped or timed-out hopper report 0. Callers read
                // that as "no further round".
                _yuanCount = 0;
                _jiaoCount = 0;
                // Only the 1-yuan hopper gets a readiness poll and a reset.
                if (Convert.ToDouble(yuanCon) >= 1)
                {
                    //测试硬币找零箱状态
                    byte[] bytes = NoteGiveChange.ChangePoll(3);
                    if (bytes != null)
                    {
                        // Only a 10-byte reply counts as ready; null or any other length aborts.
                        if (bytes.Length == 10)
                        {
                           
                        }
                        else
                        {
                            ShowMessageBox("硬币找零钱未启动，请检查设备！");
                            return false;
                        }
                    }
                    else
                    {
                        ShowMessageBox("硬币找零钱未启动，请检查设备！");
                        return false;
                    }
                    

                    // CoinsQuency is set to 0 before every command and status read in this method.
                    NoteGiveChange.CoinsQuency = 0;
                    // 复位
                    NoteGiveChange.ChangeReset(3);
                    NoteGiveChange.CoinsQuency = 0;
                    // 使能
                    NoteGiveChange.ChangeEnable(3);
                    NoteGiveChange.CoinsQuency = 0;
                    // 转台
                    NoteGiveChange.ChangeZhuanTai(3);
                    NoteGiveChange.CoinsQuency = 0;
                    // 密码
                    NoteGiveChange.ChangeMima(3);
                    NoteGiveChange.CoinsQuency = 0;
                    // 发币
                    NoteGiveChange.ChangeFaBi(Convert.ToInt32(Math.Truncate(Convert.ToDouble(yuanCon))), 3);
                    //发币后开始查轮询状态

                    byte[] valueArrayPre = new byte[12];
                    byte[] valueArrayAfter = new byte[12];
                    bool jixu = true;
                    int ints = 0;
                    // Counts settled pairs; the 1-yuan loop needs 10 of them, the 0.5-yuan loop 5.
                    int yongxints = 0;
                    while (jixu)
                    {
                        ints = ints + 1;
                        // Gives up after 500 iterations, about 200 s of waits. If that happens,
                        // _yuanCount stays 0.
                        if (ints < 500)
                        {

                        }
                        else
                        {
                            jixu = false;
                        }
                        Thread.Sleep(200);
                        NoteGiveChange.CoinsQuency = 0;
                        valueArrayPre = NoteGiveChange.ChangeZhuanTai(3);
                        // A null or short reply skips to the next iteration, but that iteration
                        // still counts toward the limit.
                        if (valueArrayPre == null)
                        {
                            continue;
                        }
                        if (valueArrayPre.Length < 14)
                        {
                            continue;
                        }
                        Thread.Sleep(200);
                        NoteGiveChange.CoinsQuency = 0;
                        valueArrayAfter = NoteGiveChange.ChangeZhuanTai(3);
                        if (valueArrayAfter == null)
                        {
                            continue;
                        }
                        if (valueArrayAfter.Length < 14)
                        {
                            continue;
                        }
                        // The settled-pair counter is never reset by a change in between, so the
                        // tenth matching pair in total ends the loop.
                        if (valueArrayPre[9] == valueArrayAfter[9] && valueArrayPre[10] == valueArrayAfter[10] &&
                            valueArrayPre[11] == valueArrayAfter[11] && valueArrayPre[12] == valueArrayAfter[12])
                        {
                            yongxints = yongxints + 1;
                            if (yongxints < 10)
                            {
                                continue;
                            }
                            else
                            {
                                jixu = false;
                            }
                            // Byte 11 of the last reply is taken as the number of coins paid.
                            _yuanCount = Convert.ToInt32(valueArrayAfter[11].ToString().ToUpper());
                            NoteGiveChange.ChangeCloseCoins(3);
                            Log("维护操作：退币一元硬币" + _yuanCount + "枚");
                        }
                    }

                }

                // The 0.5-yuan hopper goes straight to enable, with no readiness poll or reset.
                if (Convert.ToDouble(jiaoCon) >= 1)
                {

                    NoteGiveChange.CoinsQuency = 0;
                    // 使能
                    NoteGiveChange.ChangeEnable(4);
                    NoteGiveChange.CoinsQuency = 0;
                    // 转台
                    NoteGiveChange.ChangeZhuanTai(4);
                    NoteGiveChange.CoinsQuency = 0;
                    // 密码
                    NoteGiveChange.ChangeMima(4);
                    NoteGiveChange.CoinsQuency = 0;
                    // 发币
                    NoteGiveChange.ChangeFaBi(Convert.ToInt32(jiaoCon), 4);
                    byte[] valueArrayPreO = new byte[14];
                    byte[] valueArrayAfterO = new byte[14];
                    bool jixu1 = true;
                    int ints1 = 0;
                    int yongxints = 0;
                    while (jixu1)
                    {
                        ints1 = ints1 + 1;
                        // Uses > 500, so this loop can run one iteration more than the 1-yuan
                        // loop.
                        if (ints1 > 500)
                            jixu1 = false;
                        Thread.Sleep(200);
                        NoteGiveChange.CoinsQuency = 0;
                        valueArrayPreO = NoteGiveChange.ChangeZhuanTai(4);
                        if (valueArrayPreO == null)
                        {
                            continue;
                        }
                        if (valueArrayPreO.Length < 14)
                        {
                            continue;
                        }
                        Thread.Sleep(200);
                        NoteGiveChange.CoinsQuency = 0;
                        valueArrayAfterO = NoteGiveChange.ChangeZhuanTai(4);
                        if (valueArrayAfterO == null)
                        {
                            continue;
                        }
                        if (valueArrayAfterO.Length < 14)
                        {
                            continue;
                        }
                        if (valueArrayPreO[9] == valueArrayAfterO[9] && valueArrayPreO[10] == valueArrayAfterO[10] && valueArrayPreO[11] == valueArrayAfterO[11] && valueArrayPreO[12] == valueArrayAfterO[12])
                        {

                            yongxints = yongxints + 1;
                            if (yongxints < 5)
                            {
                                continue;
                            }
                            else
                            {
                                jixu1 = false;
                            }
                            // Byte 11 of the last reply is taken as the number of 0.5-yuan coins
                            // paid.
                            _jiaoCount = Convert.ToInt32(valueArrayAfterO[11].ToString().ToUpper());
                            // 关闭找零管道
                            NoteGiveChange.ChangeCloseCoins(4);
                            Log("维护：退币五角硬币" + _jiaoCount + "枚");
                        }
                    }
                }

                // Both branches add the reported counts. For example, a request of 250 reported as
                // 180 adds 180.
                if ((_yuanCount == yuanCon) && (_jiaoCount == jiaoCon))
                {
                    _yuanHe = _yuanHe + _yuanCount;
                    _jiaoHe = _jiaoHe + _jiaoCount;
                }
                else
                {
                    _yuanHe = _yuanHe + _yuanCount;
                    _jiaoHe = _jiaoHe + _jiaoCount;
                }
            }
            catch(Exception ex)
            {
                // Callers still get true after an exception and continue their rounds.
                Log("退币异常"+ex.Message);
            }
            return true;
        }

        /// <summary>
        /// 打印记录，保存记录
        /// </summary>
        /// <returns></returns>
        private bool PrintAndSave()
        {
            // Validates the withdraw boxes, builds the log record, then calls SetPrint to log and
            // print the receipt. It updates _modelDevice with the remaining counts and saves both
            // records. Invalid input or any exception resets the boxes and returns false.
            try
            {
                // 取出的纸币和金额
                txtCaseCodeConQu.Text = (Convert.ToInt32(txtCaseYuanQu20.Text) + Convert.ToInt32(txtCaseYuanQu10.Text) + Convert.ToInt32(txtCaseYuanQu5.Text)).ToString(CultureInfo.InvariantCulture);
                txtCoinsQu.Text = (Convert.ToInt32(txtCoinsYuanQu.Text) + Convert.ToInt32(txtCoinsJiaoQu.Text)).ToString(CultureInfo.InvariantCulture);
                // 判断输入格式是否正确
                int yuan20 = 0;
                int yuan20Qu = 0;
                int yuan10 = 0;
                int yuan10Qu = 0;
                int yuan5 = 0;
                // Mapping: yuan20 takes the 20-yuan box, yuan20Qu the 10-yuan box, yuan10 the
                // 5-yuan box, yuan10Qu the 1-yuan coin box, and yuan5 the 0.5-yuan coin box.
                if (int.TryParse(txtCaseYuanQu20.Text, out yuan20) &&
                    int.TryParse(txtCaseYuanQu10.Text, out yuan20Qu) &&
                    int.TryParse(txtCaseYuanQu5.Text, out yuan10) && int.TryParse(txtCoinsYuanQu.Text, out yuan10Qu) &&
                    int.TryParse(txtCoinsJiaoQu.Text, out yuan5))
                {
                    // Negative counts are rejected even though they parse.
                    if (yuan20 < 0 || yuan20Qu < 0 || yuan10 < 0 || yuan10Qu < 0 || yuan5 < 0)
                    {
                        string sint = string.Format("{0}-{1}-{2}-{3}-{4}", yuan20, yuan20Qu, yuan10, yuan10Qu, yuan5);
                        Log(sint + "数目小于零，输入格式错误！");
                        ShowMessageBox("输入格式错误！");
                        ResetMoney();
                        return false;
                    }
                }
                else
                {
                    Log("输入格式错误！");
                    Dispatcher.Invoke(new Action(() =>
                    {
                        ShowMessageBox("输入格式错误！");
                        ResetMoney();
                    }));
                    return false;
                }

                Model_Park_SelfServiceLog logModel = new Model_Park_SelfServiceLog();

                //打印记录
                logModel.Cash_In_20 = _modelDevice.Cash_In_20 ?? 0;
                logModel.Cash_In_20_2 = Convert.ToInt16(Convert.ToInt32(txtCaseYuan20.Text) - Convert.ToInt32(txtCaseYuanQu20.Text));
                logModel.Cash_In_10 = _modelDevice.Cash_In_10 ?? 0;
                logModel.Cash_In_10_2 = Convert.ToInt16(Convert.ToInt32(txtCaseYuan10.Text) - Convert.ToInt32(txtCaseYuanQu10.Text));
                logModel.Cash_In_5 = _modelDevice.Cash_In_5 ?? 0;
                logModel.Cash_In_5_2 = Convert.ToInt16(Convert.ToInt32(txtCaseYuan5.Text) - Convert.ToInt32(txtCaseYuanQu5.Text));
                logModel.Coin_Out_1 = _modelDevice.Coin_Out_1 ?? 0;
                logModel.Coin_Out_05 = _modelDevice.Coin_Out_05 ?? 0;
                // After an empty the stored boxes read 0, so the remaining coins come from the
                // captured totals; for example, 400 captured minus 400 paid gives 0.
                if (_qing)
                {
                    logModel.Coin_Out_1_2 = Convert.ToInt16(_coinYuanTotal - _yuanHe);
                    logModel.Coin_Out_05_2 = Convert.ToInt16(_coinJiaoTotal - _jiaoHe);
                }
                else
                {
                    // Otherwise the remaining coins are the shown count minus the coins paid.
                    logModel.Coin_Out_1_2 = Convert.ToInt16(Convert.ToInt32(txtCoinsYuan.Text) - _yuanHe);
                    logModel.Coin_Out_05_2 = Convert.ToInt16(Convert.ToInt32(txtCoinsJiao.Text) - _jiaoHe);
                }
                logModel.InOut = 1;
                string wsNo = ConfigurationManager.AppSettings["wsNo"];
                // Note figures come from the boxes. Coin "before" counts come from the device
                // record and coin "withdrawn" counts from the paid totals.
                List<PrintModel> printModel = SetPrint(Convert.ToInt32(txtCaseYuan20.Text), yuan20, Convert.ToInt32(txtCaseYuan10.Text), yuan20Qu, Convert.ToInt32(txtCaseYuan5.Text), yuan10, Convert.ToInt32(_modelDevice.Coin_Out_1), _yuanHe, Convert.ToInt32(_modelDevice.Coin_Out_05), _jiaoHe, wsNo,_qing);
                logModel.PrintStr = printModel.Count != 0 ? JsonConvert.SerializeObject(printModel) : string.Empty;
                //更新数据
                _modelDevice.Cash_In_20 = Convert.ToInt16(Convert.ToInt32(txtCaseYuan20.Text) - Convert.ToInt32(yuan20));
                _modelDevice.Cash_In_10 = Convert.ToInt16(Convert.ToInt32(txtCaseYuan10.Text) - Convert.ToInt32(yuan20Qu));
                _modelDevice.Cash_In_5 = Convert.ToInt16(Convert.ToInt32(txtCaseYuan5.Text) - Convert.ToInt32(yuan10));
                _modelDevice.Coin_Out_1 = Convert.ToInt16(Convert.ToInt32(txtCoinsYuan.Text) - Convert.ToInt32(txtCoinsYuanQu.Text));
                _modelDevice.Coin_Out_05 = Convert.ToInt16(Convert.ToInt32(txtCoinsJiao.Text) - Convert.ToInt32(txtCoinsJiaoQu.Text));


                // Both calls always run. The file fallback is written only when both return false.
                bool resInsert = new ServiceFactory().CreateDataService().insertPark_Log(logModel);
                bool res = new ServiceFactory().CreateDataService().UpdateDevice(_modelDevice);
                if (!resInsert && !res)
                {
                    // The first write creates the file and later writes append. Each record is two
                    // lines: an SQL insert, with quotes doubled by EscapeSql, and a
                    // "SelfServiceDevice_UpdateDevice_cun" line of key=value pairs. A missing
                    // UpDate folder makes FileStream throw, and the method then returns false.
                    if (!File.Exists(@"UpDate/UDate.txt"))
                    {
                        FileStream fs;
                        fs = new FileStream(@"UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                        StreamWriter m_streamWriter = new StreamWriter(fs);
                        m_streamWriter.WriteLine("insert into Park_SelfServiceLog (WorkStationNo,OpDateTime ," +
                                                 "Cash_In_20 ,Cash_In_10,Cash_In_5 ,Cash_In_20_2,Cash_In_10_2,Cash_In_5_2,Coin_Out_1,Coin_Out_05,Coin_Out_1_2,Coin_Out_05_2, PrintStr) values ('" +
                                                 EscapeSql(_modelDevice.WorkStationNo) + "','" + DateTime.Now + "','" + logModel.Cash_In_20 + "','" + logModel.Cash_In_10 + "','" + logModel.Cash_In_5 + "','" + logModel.Cash_In_20_2 + "','" +
                                                 logModel.Cash_In_10_2 + "','" + logModel.Cash_In_5_2 + "','" + _modelDevice.Coin_Out_1 + "','" + _modelDevice.Coin_Out_05 + "','" + logModel.Coin_Out_1_2 + "','" + logModel.Coin_Out_05_2 + "','" + EscapeSql(logModel.PrintStr) + "')");
                        m_streamWriter.Close();
                        fs.Close();
                        FileStream fs2;
                        fs2 = new FileStream(@"UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                        StreamWriter m_streamWriter2 = new StreamWriter(fs2);
                        m_streamWriter2.WriteLine("SelfServiceDevice_UpdateDevice_cun" + ",Coin_Out_05=" + _jiaoHe + ",Coin_Out_1=" + _yuanHe + ",Cash_In_20=" + _modelDevice.Cash_In_20 + ",Cash_In_10=" + _modelDevice.Cash_In_10 + ",Cash_In_5=" + _modelDevice.Cash_In_5);
                        m_streamWriter2.Close();
                        fs2.Close();
                    }
                    else
                    {
                        // The file already exists, so both lines are appended.
                        FileStream fs;
                        fs = new FileStream(@"UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                        StreamWriter m_streamWriter = new StreamWriter(fs);
                        m_streamWriter.WriteLine("insert into Park_SelfServiceLog (WorkStationNo,OpDateTime ," +
                                                 "Cash_In_20 ,Cash_In_10,Cash_In_5 ,Cash_In_20_2,Cash_In_10_2,Cash_In_5_2,Coin_Out_1,Coin_Out_05,Coin_Out_1_2,Coin_Out_05_2, PrintStr) values ('" +
                                                 EscapeSql(_modelDevice.WorkStationNo) + "','" + DateTime.Now + "','" + logModel.Cash_In_20 + "','" + logModel.Cash_In_10 + "','" + logModel.Cash_In_5 + "','" + logModel.Cash_In_20_2 + "','" +
                                                 logModel.Cash_In_10_2 + "','" + logModel.Cash_In_5_2 + "','" + _modelDevice.Coin_Out_1 + "','" + _modelDevice.Coin_Out_05 + "','" + logModel.Coin_Out_1_2 + "','" + logModel.Coin_Out_05_2 + "','" + EscapeSql(logModel.PrintStr) + "')");
                        m_streamWriter.Close();
                        fs.Close();
                        FileStream fs2;
                        fs2 = new FileStream(@"UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                        StreamWriter m_streamWriter2 = new StreamWriter(fs2);
                        m_streamWriter2.WriteLine("SelfServiceDevice_UpdateDevice_cun" + ",Coin_Out_05=" + _jiaoHe + ",Coin_Out_1=" + _yuanHe + ",Cash_In_20=" + _modelDevice.Cash_In_20 + ",Cash_In_10=" + _modelDevice.Cash_In_10 + ",Cash_In_5=" + _modelDevice.Cash_In_5);
                        m_streamWriter2.Close();
                        fs2.Close();
                    }
                }
            }
            catch(Exception ex)
            {
                // Only the stack trace is logged, not the exception message.
                Log(ex.StackTrace);
                ShowMessageBox("输入格式错误！");
                ResetMoney();
                return false;
            }

            return true;

        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; for example,
        /// a'b becomes a''b. Null gives an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 组合打印
        /// </summary>
        /// <param name="yuan20"></param>
        /// <param name="yuan20Qu"></param>
        /// <param name="yuan10"></param>
        /// <param name="yuan10Qu"></param>
        /// <param name="yuan5"></param>
        /// <param name="yuan5Qu"></param>
        /// <param name="strJiao"></param>
        /// <param name="strYuan"></param>
        /// <param name="strJiaoQu"></param>
        /// <param name="strYuanQu"></param>
        /// <param name="vans"></param>
        private List<PrintModel> SetPrint(int yuan20, int yuan20Qu, int yuan10, int yuan10Qu, int yuan5, int yuan5Qu,
                                 int strYuan, int strYuanQu, int strJiao, int strJiaoQu, string vans,bool qingK)
        {
            // Logs the note and coin summaries and builds the receipt lines. It prints them only
            // if the printer reports success, and returns the list either way so PrintAndSave can
            // store it. Each "Qu" argument is the count withdrawn; its partner is the count
            // before.
            Log("取钱纸币，维护操作：20元 原有：" + yuan20 + "张，取出：" + yuan20Qu + "张，现有：" + (yuan20 - yuan20Qu) + "张，" +
                "10元 原有：" +yuan10 + "张，取出：" + yuan10Qu + "张，现有：" + (yuan10 - yuan10Qu) + "张，" +
                "5元  原有：" + yuan5 + "张，取出：" + yuan5Qu + "张，现有：" + (yuan5 - yuan5Qu) + "张");
            // After an empty, the remaining coins are reported as 0 whatever the counts say.
            if (qingK == true)
            {
                Log("取钱硬币，维护操作：1元  原有：" + strYuan + "枚，取出：" + strYuanQu + "枚，现有：0枚，5角  原有：" + strJiao + "枚，取出：" + strJiaoQu + "枚，现有：0枚");
            }
            else
            {
                Log("取钱硬币，维护操作：1元  原有：" + strYuan + "枚，取出：" + strYuanQu + "枚，现有：" +(strYuan-strYuanQu)+ "枚,5角  原有：" + strJiao + "枚，取出：" +
                    strJiaoQu + "枚，现有：" + (strJiao - strJiaoQu) + "枚");
            }
            // Note value before the withdrawal; for example, 10×20 + 5×10 + 2×5 = 260.
            int danG = Convert.ToInt32(yuan20*20 + yuan10*10 + yuan5*5);
            int danQ = Convert.ToInt32(yuan20Qu * 20 + yuan10Qu * 10 +yuan5Qu * 5);
            // Coin value before the withdrawal; for example, 100 one-yuan and 40 half-yuan coins
            // give 120.
            var danG1 = Convert.ToDouble(1 * strYuan + 0.5 * strJiao);
            var danQ1 = Convert.ToDouble(1 * strYuanQu + 0.5 * strJiaoQu);
            //设计打印格式！
            IDataService idata = new ServiceFactory().CreateDataService();
            // The receipt title comes from the "ParkTitle" setting.
            string sTitle = idata.GetTouchAppSetting("ParkTitle");
            List<PrintModel> printList = new List<PrintModel>();
            printList.Add(new PrintModel(sTitle, CeShiCommControl.HorPos.Center));
            printList.Add(new PrintModel("纸币存储箱：", CeShiCommControl.HorPos.Center));
            printList.Add(new PrintModel("20元 原有：" + yuan20 + "张，取出：" + yuan20Qu + "张，现有：" + (yuan20 - yuan20Qu) + "张",
                        CeShiCommControl.HorPos.Left));
            printList.Add(new PrintModel("10元 原有：" + yuan10 + "张，取出：" + yuan10Qu + "张，现有：" + (yuan10 - yuan10Qu) + "张", CeShiCommControl.HorPos.Left));
            printList.Add(new PrintModel("5元  原有：" + yuan5 + "张，取出：" + yuan5Qu + "张，现有：" + (yuan5 - yuan5Qu) + "张",
                        CeShiCommControl.HorPos.Left));
            printList.Add(new PrintModel("金额 原有：" + danG + "元，取出： " + danQ + "元，现有：" + (danG - danQ) + "元", CeShiCommControl.HorPos.Left));
            printList.Add(new PrintModel("硬币找零箱：", CeShiCommControl.HorPos.Center));
            if (qingK == true)
            {
                printList.Add(new PrintModel("1元  原有：" + strYuan + "枚，取出：" + strYuanQu + "枚，现有：0枚",
                        CeShiCommControl.HorPos.Left));
                printList.Add(new PrintModel("5角  原有：" + strJiao + "枚，取出：" + strJiaoQu + "枚，现有：0枚",
                        CeShiCommControl.HorPos.Left));
                printList.Add(new PrintModel("金额 原有：" + danG1 + "元，取出：" + danQ1 + "，现有：0元",
                        CeShiCommControl.HorPos.Left));
            }
            else
            {
                printList.Add(new PrintModel("1元  原有：" + strYuan + "枚，取出：" + strYuanQu + "枚，现有："+(strYuan-strYuanQu)+"枚",
                        CeShiCommControl.HorPos.Left));
                printList.Add(new PrintModel("5角  原有：" + strJiao + "枚，取出：" + strJiaoQu + "枚，现有：" + (strJiao - strJiaoQu) + "枚",
                        CeShiCommControl.HorPos.Left));
                printList.Add(new PrintModel("金额 原有：" + danG1 + "元，取出：" + danQ1 + "，现有：" + (danG1 - danQ1) + "元",
                        CeShiCommControl.HorPos.Left));
            }
            printList.Add(new PrintModel("==============================================",
                      CeShiCommControl.HorPos.Left));
            // The reserve is the reserve 1-yuan count plus half the reserve 0.5-yuan count.
            string yubei = (_modelDevice.ReserveMoneyOne + _modelDevice.ReserveMoneyFiveAngle * 0.5).ToString(CultureInfo.InvariantCulture);
            // Income is the total before the withdrawal minus the reserve; for example, 260 + 120
            // − 100 = 280.
            printList.Add(new PrintModel("合计：" + (danG + danG1) + "元，备用金：" + yubei + "，收入：" + ((danG + danG1) - Convert.ToDouble(yubei)) + "元",
                      CeShiCommControl.HorPos.Left));
            printList.Add(new PrintModel("操作时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                       CeShiCommControl.HorPos.Left));
            printList.Add(new PrintModel("==============================================",
                       CeShiCommControl.HorPos.Left));
            printList.Add(new PrintModel("收款自助机名称：" + _modelDevice.WorkName,
                        CeShiCommControl.HorPos.Center));
            // If the printer is not ready, nothing is printed, but the lines are still returned
            // and saved.
            if (CeShiCommControl.CheckPrinterState() != CeShiCommControl.StateCode.Success)
            {
                return printList;
            }
            foreach (PrintModel model in printList)
            {
                CeShiCommControl.WriteLine(model.Text, model.Position);
            }
            // Feeds five rows so the last line clears the cutter before the cut.
            CeShiCommControl.NewRow(5);
            CeShiCommControl.CutPaper();
            return printList;
        }

        /// <summary>
        /// Zeros every amount box this window uses, on load and after invalid input. The coin
        /// withdraw boxes fire TextChanged, which recomputes txtCoinsQu.
        /// </summary>
        private void ResetMoney()
        {
            txtCaseYuan20.Text = "0";
            txtCaseYuan10.Text = "0";
            txtCaseYuan5.Text = "0";
            txtCaseCodeCon.Text = "0";
            txtCaseYuanQu20.Text = "0";
            txtCaseYuanQu10.Text = "0";
            txtCaseYuanQu5.Text = "0";
            txtCaseCodeConQu.Text = "0";

            txtCoinsYuan.Text = "0";
            txtCoinsJiao.Text = "0";
            txtCoins.Text = "0";
            txtCoinsYuanQu.Text = "0";
            txtCoinsJiaoQu.Text = "0";
            txtCoinsQu.Text = "0";
        }


        /// <summary>
        /// Shows a modal OpinionText dialog owned by this window so it stays in front. A true or
        /// null result counts as confirmation; only an explicit false means cancel.
        /// </summary>
        private bool ShowConfirmBox(string content)
        {
            var oTextWindow = new OpinionText( content);
            var windowOwner = PresentationSource.FromDependencyObject(this) as HwndSource;
            // The owner is set only when this window already has a native handle.
            if (windowOwner != null)
            {
                var windowInteropHelper = new WindowInteropHelper(oTextWindow);
                windowInteropHelper.Owner = windowOwner.Handle;
            }
            var isOk = oTextWindow.ShowDialog();
            return isOk != false;
        }

        /// <summary>
        /// Shows a modal ShowText dialog owned by this window. Dispatcher.Invoke blocks until it is
        /// closed, and it runs inline when called on the UI thread.
        /// </summary>
        private void ShowMessageBox(string content)
        {
            Dispatcher.Invoke(new Action(() =>
                                             {
                                                 var oTextWindow = new ShowText(content);
                                                 var windowOwner = PresentationSource.FromDependencyObject(this) as HwndSource;
                                                 if (windowOwner != null)
                                                 {
                                                     var windowInteropHelper = new WindowInteropHelper(oTextWindow);
                                                     windowInteropHelper.Owner = windowOwner.Handle;
                                                 }
                                                 oTextWindow.ShowDialog();   
                                             }));
        }

        private static void Log(string arg)
        {
            // The timestamp is written directly before the message, with no separator, and a CRLF
            // ends the line; for example, "2000-01-01 00:00:00.000找零…".
            string message = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(message);
        }
    }
}
