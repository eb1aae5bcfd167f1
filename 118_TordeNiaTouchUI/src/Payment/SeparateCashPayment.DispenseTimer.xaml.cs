/*
 * Finishes a cash payment on a countdown timer and settles whatever cash was inserted. Each tick
 * shows the remaining seconds and then decrements the count. At 3 the bill acceptor is stopped and
 * coin payout is inhibited, followed by short bounded waits so coins and notes still in motion can
 * be counted. At 0 the note and coin counters are totalled; the IsSingle setting then decides
 * between crediting the total against the parking order and treating it as a failed payment, which
 * is refunded or paid back as coins. Both paths store a charge record and the device's coin stock,
 * fall back to lines in UpDate/UDate.txt when the database calls fail, and return to Default.xaml.
 * Unloading the page runs PayDispe, which stops the timer and the cash devices again.
 */
#region using directives

using System;
using System.Configuration;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using CCNET;
using TordeNia.Common.Log;
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Services;
using TordeNia.Touch.WinSound;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MessageBox = System.Windows.MessageBox;
using Model_SelfServiceDevice = TordeNia.Touch.Models.Model_SelfServiceDevice;
using Timer = System.Threading.Timer;

#endregion
namespace TordeNia.Touch.UI.Payment
{
    /// <summary> 
    ///   现金缴费页面
    /// </summary>
    public partial class SeparateCashPayment
    {
        /// <summary>
        /// 定时方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void disTimer_Tick(object sender, EventArgs e)
        {
            // The whole tick runs inside this try. Any failure in the hardware shutdown, the
            // server calls, the record writes or the fallback file ends in a log entry, a state
            // receipt from PrintCurrentState, a message box and navigation back to Default.xaml.
            try
            {
                // At 3 the cash devices are shut down, so the last ticks give pending coins and
                // notes time to be counted before the total is taken at 0. When this block does
                // not return, execution continues to the label update and decrement at the bottom.
                if (CountSecond == 3)
                {
                    //发送纸币器停止命令（发送该命令后纸币器将停止送进纸币，处于停用状态，但该状态不被保存，下次上电或复位后将恢复正常工作状态了）
                    if (ImgXianJin.Visibility == Visibility.Hidden)
                    {
                        // With the cash image hidden, the device shutdown is skipped and the
                        // counter jumps to 2. Because the method returns here, this tick neither
                        // refreshes the label nor decrements, and the next tick displays 2.
                        CountSecond = 2;
                        return;
                    }
                    // The returned Answer is not inspected. The same stop command is sent again
                    // from PayDispe when the page unloads.
                    Answer answer = PaperSerial.Icnet.RunCommand(CCNETCommand.Stop, new byte[6]);
                    bo = false;
                    //禁能出币
                    NoteGiveChange.CloseInhibit(10);
                    #region 判断是否结束出币入纸币，用来为出找零积累时间
                    // CountVoice counts 100 ms sleeps. Each of the two loops below sleeps at most
                    // ten times, about one second, and leaves earlier once its flag is true.
                    int CountVoice = 0;
                    if (Yuan > 0 || Jiao > 0)
                    {
                        // Trace: the flag is checked after sleeps 1 to 9. On the tenth sleep
                        // CountVoice reaches 10 and the loop breaks without checking, so UpCoins
                        // can only shorten the wait and never lengthen it.
                        while (true)
                        {
                            Thread.Sleep(100);
                            CountVoice++;
                            if (CountVoice < 10)
                            {
                                if (UpCoins == true)
                                    break;
                                continue;
                            }
                            break;
                        }
                    }
                    // Runs the same bounded wait for notes, but only if at least one 5, 10 or 20
                    // note was counted. It ends early when UpPaper is true.
                    if (Paper5 > 0 || Paper10 > 0 || Paper20 > 0)
                    {
                        CountVoice = 0;
                        while (true)
                        {
                            Thread.Sleep(100);
                            CountVoice++;
                            if (CountVoice < 10)
                            {
                                if (UpPaper == true)
                                    break;
                                continue;
                            }
                            break;
                        }
                    }
                    // This fixed 300 ms pause follows both waits, so with coins and notes present
                    // this tick can block for roughly 2.3 seconds.
                    Thread.Sleep(300);
                    #endregion
                }
                // At 0 the session is settled. The timer is stopped and its handler detached
                // first, so no further tick can enter while the slow server calls and file writes
                // below run.
                if (CountSecond == 0)
                {
                    Thread.Sleep(400);
                    XunH = false;

                    _disTimer.Stop();
                    _disTimer.Tick -= disTimer_Tick;

                    //判断是否为纯缴费机
                    IDataService Service = new ServiceFactory().CreateDataService();
                    // An IsSingle value of "1" selects the branch that credits the cash against
                    // the parking fee and asks the user to keep paying. Any other value, null
                    // included, takes the cash-only branch below.
                    string str = Service.GetTouchAppSetting("IsSingle");
                    if (str == "1")
                    {
                        //纯缴费机
                        Thread.Sleep(100);
                        // Notes count at face value, Yuan coins at 1 and Jiao coins at 0.5, so the
                        // 0.5 term makes the sum a double before it is converted. Example: one 20
                        // note, one 5 note, two Yuan and three Jiao give 20 + 5 + 2 + 1.5 = 28.5.
                        // A total of 0 skips the whole block and falls through to the shared
                        // navigation home.
                        decimal money = Convert.ToDecimal(Paper20 * 20 + Paper10 * 10 + Paper5 * 5 + Yuan + Jiao * 0.5);
                        if (money > 0)
                        {
                            Park_SelfchargeRecord park_Record = new Park_SelfchargeRecord();

                            Log("333");
                            PollOff = false;

                            // The inserted cash total is sent as the paid amount together with the
                            // current time and the order's credential, times, car data and fee. It
                            // is not compared against parkcost.
                            ResJsonPacket res=CaCenterUtil.CommitParkChargeInfo(ChargeUrl,sign,_payRocord.credentialtype,_payRocord.credential,_payRocord.calcendtime,
                                _payRocord.numno,_payRocord.carno,_payRocord.entertime,_payRocord.parkcost,Convert.ToDecimal(money),
                                _payRocord.payType, _payRocord.orderNo,_payRocord.thirdPayId,DateTime.Now,"1","0");
                            // The server outcome becomes the record flag: 1 when the response
                            // reports success, 2 when a response arrives with a failure status,
                            // and 0 when no response object came back at all.
                            if (res != null)
                            {
                                if (res.Status) //充抵成功
                                {
                                    park_Record.flag = 1;
                                    Log("提交充抵停车费成功：车牌号：" + _payRocord.carno+ "，充抵金额：" + money.ToString() + "，订单号：" + _payRocord.orderNo);
                                }
                                else
                                {
                                    park_Record.flag = 2; //提交充抵款失败
                                    Log("提交充抵停车费失败：车牌号：" + _payRocord.carno + "，充抵金额：" + money.ToString() + "，订单号：" + _payRocord.orderNo);
                                }
                            }
                            else
                            {
                                park_Record.flag = 0; //充抵款失败
                                Log("充抵停车费失败：车牌号：" + _payRocord.carno + "，充抵金额：" + money.ToString() + "，订单号：" + _payRocord.orderNo);
                            }

                            // This stops the page's player field, not the local SoundPlayer used
                            // in the cash-only branch.
                            if (player != null) player.Stop();

                            Log("4444");
                            PollOff = false;
                            // The device row found by the configured wsNo supplies the coin stock
                            // figures for the update below. If it is not found, the message is
                            // shown and the method returns with the timer already stopped and no
                            // navigation.
                            var wsNo = ConfigurationManager.AppSettings["wsNo"];
                            Model_SelfServiceDevice Model_Device = new ServiceFactory().CreateDataService().FindSelfDevice(wsNo);
                            if (Model_Device == null)
                            {
                                ShowMessageBox("自助机编号配置错误");
                                return;
                            }
                            // Labels are set through their dispatchers, so each assignment is
                            // marshalled onto the control's thread whichever thread runs this
                            // handler.
                            txtCardNu.Dispatcher.Invoke(new Action(delegate
                            {
                                txtCardNu.Content = Convert.ToString(0);
                            }));
                            park_Record.WorkStationNo = ConfigurationManager.AppSettings["wsNo"];
                            park_Record.ChargeTime = DateTime.Now;
                            this.Dispatcher.Invoke(new Action(delegate
                            {
                                ShouldFindAmount.Content = Convert.ToString(0);
                            }));
                            park_Record.PayType = 2;//现金
                            // The InCash and InCoin fields take the counts of inserted notes and
                            // coins. OutCoin takes the counts of coins paid out, all copied from
                            // the page's counters.
                            park_Record.InCash20 = Paper20;
                            park_Record.InCash10 = Paper10;
                            park_Record.InCash5 = Paper5;
                            park_Record.InCoin1 = Yuan;
                            park_Record.InCoin2 = Jiao;
                            park_Record.OutCoin1 = YuanCount;//出币数量
                            park_Record.OutCoin2 = JiaoCount;
                            park_Record.Park_InDatadetailAutoID = _payRocord.cardInId;
                            if (_payRocord != null)
                            {
                                park_Record.RecordOrder = _payRocord.orderNo;
                            }
                            #region 记录上传信息
                            // When the database insert fails, the record is written as one line of
                            // SQL INSERT text to UpDate/UDate.txt instead. The path is relative to
                            // the current directory, and a missing UpDate folder makes the
                            // FileStream throw into the outer catch.
                            bool falgs = new ServiceFactory().CreateDataService().insertPark_Record(park_Record);
                            if (falgs == false)
                            {
                                if (!File.Exists(@"UpDate/UDate.txt"))
                                {
                                    FileStream fs = new FileStream(@"UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                    StreamWriter m_streamWriter = new StreamWriter(fs);
                                    // Values are concatenated between single quotes in column
                                    // order. The last two come from _payRocord, and CardNo,
                                    // FeeAmount, ActAmount, DipenseAmount and ActDispenseAmount
                                    // are not assigned in this method, so they carry the record's
                                    // defaults.
                                    m_streamWriter.WriteLine("insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)values('" + park_Record.CardNo +
                                                             "','" + park_Record.WorkStationNo + "','" + park_Record.ChargeTime + "','" +
                                                             park_Record.FeeAmount + "','" + park_Record.ActAmount + "','" + park_Record.DipenseAmount + "','" + park_Record.ActDispenseAmount + "','" + park_Record.PayType + "','" +
                                                             park_Record.flag + "','" + park_Record.InCash20 + "','" + park_Record.InCash10 + "','" +
                                                             park_Record.InCash5 + "','" + park_Record.InCoin1 + "','" + park_Record.InCoin2 + "','" + park_Record.OutCoin1 + "','" +
                                                             park_Record.OutCoin2 + "','" + _payRocord.cardInId + "','" + _payRocord.orderNo + "')");
                                    m_streamWriter.Close();
                                    fs.Close();
                                }
                                else
                                {
                                    // The append branch writes the identical line. The only
                                    // difference from the create branch is whether the file
                                    // already existed.
                                    FileStream fs = new FileStream(@"UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                    StreamWriter m_streamWriter = new StreamWriter(fs);
                                    m_streamWriter.WriteLine("insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)values('" + park_Record.CardNo +
                                                             "','" + park_Record.WorkStationNo + "','" + park_Record.ChargeTime + "','" +
                                                             park_Record.FeeAmount + "','" + park_Record.ActAmount + "','" + park_Record.DipenseAmount + "','" + park_Record.ActDispenseAmount + "','" + park_Record.PayType + "','" +
                                                             park_Record.flag + "','" + park_Record.InCash20 + "','" + park_Record.InCash10 + "','" +
                                                             park_Record.InCash5 + "','" + park_Record.InCoin1 + "','" + park_Record.InCoin2 + "','" + park_Record.OutCoin1 + "','" +
                                                             park_Record.OutCoin2 + "','" + _payRocord.cardInId + "','" + _payRocord.orderNo + "')");
                                    m_streamWriter.Close();
                                    fs.Close();
                                }
                            }
                            #endregion
                            #region 实时更新找零数据
                            {
                                bool falge = false;
                                if (Model_Device != null)
                                {
                                    // Coin stock is reduced by the coins paid out in this session.
                                    // For example, Coin_Out_1 of 200 with YuanCount 3 becomes 197,
                                    // and a null stored value is replaced by the count itself; the
                                    // result is narrowed to short.
                                    Model_Device.Coin_Out_1 = (short)(Model_Device.Coin_Out_1 != null ? Model_Device.Coin_Out_1 - YuanCount : YuanCount);
                                    Model_Device.Coin_Out_05 = (short)(Model_Device.Coin_Out_05 != null ? Model_Device.Coin_Out_05 - JiaoCount : JiaoCount);
                                    falge = new ServiceFactory().CreateDataService().UpdateDevice(Model_Device);
                                }
                                // A failed device update is logged and recorded in the same
                                // fallback file. The line names the operation and holds the two
                                // dispensed counts, not the new stock totals.
                                if (falge == false)
                                {
                                    Log("实时更新失败");
                                    if (!File.Exists(@"UpDate/UDate.txt"))
                                    {
                                        FileStream fs = new FileStream(@"UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                        StreamWriter m_streamWriter = new StreamWriter(fs);
                                        m_streamWriter.WriteLine("SelfServiceDevice_UpdateDevice," + "Coin_Out_1=" + YuanCount + "," + "Coin_Out_05=" + JiaoCount);
                                        m_streamWriter.Close();
                                        fs.Close();
                                    }
                                    else
                                    {
                                        FileStream fs = new FileStream(@"UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                        StreamWriter m_streamWriter = new StreamWriter(fs);
                                        m_streamWriter.WriteLine("SelfServiceDevice_UpdateDevice," + "Coin_Out_1=" + YuanCount + "," + "Coin_Out_05=" + JiaoCount);
                                        m_streamWriter.Close();
                                        fs.Close();
                                    }
                                }
                            }
                            #endregion
                            // After the message the timer is stopped and detached again. The most
                            // recent back-history entry is removed before navigating to
                            // Default.xaml, and the return skips the shared navigation at the end.
                            ShowMessageBox("所缴费金额，已抵扣部分停车费，请继续缴费");
                            _disTimer.Stop();
                            _disTimer.Tick -= disTimer_Tick;
                            _ns.RemoveBackEntry();
                            string name1 = String.Format(@"\Default.xaml");
                            _ns.Navigate(new Uri(name1, UriKind.Relative));
                            return;
                        }
                    }
                    else
                    {
                        //纯硬币纸币处理
                        if (_payRocord != null)
                        {
                            // The cash-only branch first queries the order. When the query
                            // succeeds and the order status is "0" or "2", ChargeMember is called
                            // with the order number and credential before the cash is handled.
                            ResJsonPacket orderRes = CaCenterUtil.UnifiedParkOrder(ChargeUrl, sign,_payRocord.orderNo);
                            if(orderRes.Status)
                            {
                                JObject orderData = (JObject)orderRes.Data;
                                string orderStatus = orderData["status"].ToString();
                                if (orderStatus == "0" || orderStatus == "2")
                                {
                                    ResJsonPacket resPay = CaCenterUtil.ChargeMember(ChargeUrl, sign, _payRocord.orderNo, _payRocord.credentialtype.ToString(), _payRocord.credential);
                                    if (resPay.Status)
                                    {
                                    }
                                }
                            }
                        }

                        Thread.Sleep(100);
                        // The total uses the same formula as the standalone branch, so 20 + 5 + 2
                        // + 1.5 again gives 28.5.
                        decimal money = Convert.ToDecimal(Paper20 * 20 + Paper10 * 10 + Paper5 * 5 + Yuan + Jiao * 0.5);
                        if (money > 0)
                        {
                            Log("5555");
                            PollOff = false;
                            // The total is shown in ShouldFindAmount, and the test below reads it
                            // back from the label.
                            ShouldFindAmount.Dispatcher.Invoke(new Action(() =>
                            {
                                ShouldFindAmount.Content = money;
                            }));
                            // Both the total and the label, converted by Convert.ToInt32 (which
                            // rounds halves to the even integer), must exceed 20. Example: 25
                            // passes and takes the failure-and-refund path. 20.5 gives money > 20,
                            // but the label rounds to 20, so it goes to coin change just as 15
                            // would.
                            if (money > 20 && Convert.ToInt32(ShouldFindAmount.Content) > 20)
                            {
                                // SoundPlayer.Play returns without waiting for the sound to
                                // finish, so the 300 ms sleep only gives playback a head start.
                                string name1 = "voice/交费失败.wav";
                                SoundPlayer player = new SoundPlayer(name1);
                                player.Play();
                                Thread.Sleep(300);
                                var wsNo = ConfigurationManager.AppSettings["wsNo"];
                                Model_SelfServiceDevice Model_Device = new ServiceFactory().CreateDataService().FindSelfDevice(wsNo);
                                if (Model_Device == null)
                                {
                                    ShowMessageBox("自助机编号配置错误");
                                    return;
                                }
                                Park_SelfchargeRecord park_Record = new Park_SelfchargeRecord();
                                txtCardNu.Dispatcher.Invoke(new Action(delegate
                                {
                                    txtCardNu.Content = Convert.ToString(0);
                                }));
                                park_Record.WorkStationNo = ConfigurationManager.AppSettings["wsNo"];
                                park_Record.ChargeTime = DateTime.Now;
                                this.Dispatcher.Invoke(new Action(delegate
                                {
                                    ShouldFindAmount.Content = Convert.ToString(0);
                                }));
                                // Flag 0 marks this record as a failed payment. PayType is not set
                                // in this branch, unlike in the standalone one.
                                park_Record.flag = 0;
                                park_Record.InCash20 = Paper20;
                                park_Record.InCash10 = Paper10;
                                park_Record.InCash5 = Paper5;
                                park_Record.InCoin1 = Yuan;
                                park_Record.InCoin2 = Jiao;
                                park_Record.OutCoin1 = YuanCount;//出币数量
                                park_Record.OutCoin2 = JiaoCount;
                                park_Record.Park_InDatadetailAutoID = _payRocord.cardInId;
                                if (_payRocord != null)
                                {
                                    park_Record.RecordOrder = _payRocord.orderNo;
                                }
                                #region 记录上传信息
                                bool falgs = new ServiceFactory().CreateDataService().insertPark_Record(park_Record);
                                if (falgs == false)
                                {
                                    if (!File.Exists(@"UpDate/UDate.txt"))
                                    {
                                        FileStream fs = new FileStream(@"UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                        StreamWriter m_streamWriter = new StreamWriter(fs);
                                        m_streamWriter.WriteLine("insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)values('" + park_Record.CardNo +
                                                                 "','" + park_Record.WorkStationNo + "','" + park_Record.ChargeTime + "','" +
                                                                 park_Record.FeeAmount + "','" + park_Record.ActAmount + "','" + park_Record.DipenseAmount + "','" + park_Record.ActDispenseAmount + "','" + park_Record.PayType + "','" +
                                                                 park_Record.flag + "','" + park_Record.InCash20 + "','" + park_Record.InCash10 + "','" +
                                                                 park_Record.InCash5 + "','" + park_Record.InCoin1 + "','" + park_Record.InCoin2 + "','" + park_Record.OutCoin1 + "','" +
                                                                 park_Record.OutCoin2 + "','" + _payRocord.cardInId + "','" + _payRocord.orderNo + "')");
                                        m_streamWriter.Close();
                                        fs.Close();
                                    }
                                    else
                                    {
                                        FileStream fs = new FileStream(@"UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                        StreamWriter m_streamWriter = new StreamWriter(fs);
                                        m_streamWriter.WriteLine("insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)values('" + park_Record.CardNo +
                                                                 "','" + park_Record.WorkStationNo + "','" + park_Record.ChargeTime + "','" +
                                                                 park_Record.FeeAmount + "','" + park_Record.ActAmount + "','" + park_Record.DipenseAmount + "','" + park_Record.ActDispenseAmount + "','" + park_Record.PayType + "','" +
                                                                 park_Record.flag + "','" + park_Record.InCash20 + "','" + park_Record.InCash10 + "','" +
                                                                 park_Record.InCash5 + "','" + park_Record.InCoin1 + "','" + park_Record.InCoin2 + "','" + park_Record.OutCoin1 + "','" +
                                                                 park_Record.OutCoin2 + "','" + _payRocord.cardInId + "','" + _payRocord.orderNo + "')");
                                        m_streamWriter.Close();
                                        fs.Close();
                                    }
                                }
                                #endregion
                                #region 实时更新找零数据
                                {
                                    bool falge = false;
                                    if (Model_Device != null)
                                    {
                                        Model_Device.Coin_Out_1 = (short)(Model_Device.Coin_Out_1 != null ? Model_Device.Coin_Out_1 - YuanCount : YuanCount);
                                        Model_Device.Coin_Out_05 = (short)(Model_Device.Coin_Out_05 != null ? Model_Device.Coin_Out_05 - JiaoCount : JiaoCount);
                                        falge = new ServiceFactory().CreateDataService().UpdateDevice(Model_Device);
                                    }
                                    if (falge == false)
                                    {
                                        Log("实时更新失败");
                                        if (!File.Exists(@"UpDate/UDate.txt"))
                                        {
                                            FileStream fs = new FileStream(@"UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                            StreamWriter m_streamWriter = new StreamWriter(fs);
                                            m_streamWriter.WriteLine("SelfServiceDevice_UpdateDevice," + "Coin_Out_1=" + YuanCount + "," + "Coin_Out_05=" + JiaoCount);
                                            m_streamWriter.Close();
                                            fs.Close();
                                        }
                                        else
                                        {
                                            FileStream fs = new FileStream(@"UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                            StreamWriter m_streamWriter = new StreamWriter(fs);
                                            m_streamWriter.WriteLine("SelfServiceDevice_UpdateDevice," + "Coin_Out_1=" + YuanCount + "," + "Coin_Out_05=" + JiaoCount);
                                            m_streamWriter.Close();
                                            fs.Close();
                                        }
                                    }
                                }
                                #endregion
                                // Hiding the cash image also makes the 3-second step skip the
                                // device shutdown on any later tick.
                                this.Dispatcher.Invoke(new Action(delegate
                                {
                                    ImgXianJin.Visibility = Visibility.Hidden;

                                }));
                                // A refund record is added only when IsSingle is exactly "0", with
                                // RefundMoney set to the full inserted total. Other values besides
                                // "1" skip it.
                                if (str == "0")
                                {
                                    if (_payRocord != null)
                                    {
                                        Park_SelfRefund park_fund = new Park_SelfRefund();
                                        park_fund.CardNo = park_Record.CardNo;
                                        park_fund.RefundState = 1;
                                        park_fund.RefundOrder = _payRocord.orderNo;
                                        park_fund.RefundMoney = Convert.ToDecimal(money);
                                        bool falg = new ServiceFactory().CreateDataService().insertPark_Refund(park_fund);
                                    }
                                }
                                _disTimer.Stop();
                                _disTimer.Tick -= disTimer_Tick;
                                _ns.RemoveBackEntry();
                                name1 = String.Format(@"\Default.xaml");
                                _ns.Navigate(new Uri(name1, UriKind.Relative));
                                return;
                            }
                            else
                            {
                                // Totals of 20 or less are paid back as coins through CoinsChange
                                // with the failure message, unless boZhao is set. Execution then
                                // falls through to the shared navigation.
                                if (!boZhao)
                                    CoinsChange(money, "缴费失败，已退币！");
                            }
                        }
                    }
                    // Reached when the standalone branch had no cash, or when the cash-only branch
                    // paid change or had nothing to return. Either way the user goes back to
                    // Default.xaml.
                    _ns.RemoveBackEntry();
                    string name2 = String.Format(@"\Default.xaml");
                    _ns.Navigate(new Uri(name2, UriKind.Relative));
                }
                else
                {
                    // CheckAccess selects direct assignment when already on the label's thread.
                    // The label shows the value before the decrement, so a tick at 5 displays 5
                    // and leaves 4.
                    if (laTime.Dispatcher.CheckAccess())
                    {
                        laTime.Content = CountSecond.ToString();
                    }
                    else
                    {
                        // The posted lambda reads CountSecond when it runs, which can be after the
                        // decrement below, so in that case the displayed value is the decremented
                        // one.
                        laTime.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                                      new Action(
                                                          () =>
                                                          laTime.Content =
                                                          CountSecond.ToString(CultureInfo.InvariantCulture)));
                    }
                    CountSecond--;
                }
            }
            catch (Exception ex)
            {
                // The handler is not detached here, so a tick that fails before reaching 0 leaves
                // the timer running.
                Log("缴费定时关闭异常：" + ex.Message);
                PrintCurrentState();
                ShowMessageBox("缴费异常，凭着打印小票\r\n请联系客服！");

                this.Dispatcher.Invoke(new Action(() =>
                {
                    _ns.Navigate(new Uri(String.Format(@"\Default.xaml"), UriKind.Relative));
                }));
            }

        }

        /// <summary>
        /// The message follows a local timestamp with no separator and ends in CRLF. The format
        /// repeats the millisecond field, so a time prints like 10:15:05.123.123.
        /// </summary>
        private static void Log(string arg)
        {
            var args = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff.fff"));
            log.Write(args);
        }
       /// <summary>
       /// Leaving the page by any route runs PayDispe, so the timer and cash devices are stopped
       /// even when the countdown never reached 0.
       /// </summary>
       private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            PayDispe();
        }

        /// <summary>
        /// Stops the timer if one exists, clears the XunH, bo and PollOff flags, and sends the same
        /// acceptor stop and CloseInhibit(10) used at 3 seconds. Exceptions are only logged, so
        /// page unload never throws from here.
        /// </summary>
        private void PayDispe()
        {
            try
            {
                if (_disTimer != null)
                {
                    _disTimer.Stop();
                    _disTimer.Tick -= disTimer_Tick;
                }
                XunH = false;
                bo = false;
                PollOff = false;
                Log("资源回收");
                Answer answer = PaperSerial.Icnet.RunCommand(CCNETCommand.Stop, new byte[6]);

                NoteGiveChange.CloseInhibit(10);
            }
            catch (Exception ex)
            {
                Log("缴费页面垃圾" + ex.Message);
            }

        }

        /// <summary>
        /// Runs a full collection, then waits for pending finalizers, then collects again so
        /// objects released by those finalizers are reclaimed as well.
        /// </summary>
        private void OnGarbageCollection()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
