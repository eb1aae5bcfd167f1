/*
 * Finishes a cash payment on the self-service page. The two commit methods build a PrintClass
 * snapshot from the on-screen labels and then branch on the refund text. When it is set, they mark
 * the record failed, play a failure sound, ask the charge center to reverse the current order and
 * show a refund message. When it is empty, they play a success sound and submit the order through
 * CaCenterUtil.CommitParkChargeInfo, setting park_Record.flag to 1 or 2 from the result. The
 * record is then inserted through the data service, and a false result there appends a SQL insert
 * line to UpDate/UDate.txt. The Fill methods copy label values into a record, cancel_deal handles
 * a failed change payout, and every path reads the shared _payRocord order.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using TordeNia.Touch.UI.UserControls;
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using Newtonsoft.Json.Linq;
using TordeNia.Touch.WinSound;
using System.IO;
using System.Threading;
using System.Configuration;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UI.Payment
{
    public partial class SeparateCashPayment : Page  
    {
        /// <summary>
        /// 会员交费结果处理
        /// </summary>
        void CommitMemberCharge(Park_SelfchargeRecord park_Record, string _strText, bool Up, Model_SelfServiceDevice Model_Device)
        {
            // Snapshot of what the screen shows at commit time; every label read below must have
            // non-null Content, or ToString throws NullReferenceException.
            PrintClass prc = new PrintClass();
            prc.CardNumber = txtCardNu.Content.ToString();
            prc.CarNumber = txtCarNum.Content.ToString();
            prc.StartTime = dateStart.Content.ToString();
            // Charge time is formatted with milliseconds and is independent of the ChargeTime set
            // on the record itself.
            prc.ChargeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            prc.BrForPrice = txtQianMoney.Content.ToString();
            prc.ShopPrice = MerchantDiscount.Content.ToString();
            prc.MemberPrice = txtMember.Content.ToString();
            prc.ReceiptsPrice = txtReceipt.Content.ToString();
            // The labels map to print fields by position: ReceivableAmount goes to FoldPrice,
            // AmountReceived to ReceivablesPrice, ShouldFindAmount to ShouldPrice and AmountFound
            // to RealPrice.
            prc.FoldPrice = ReceivableAmount.Content.ToString();
            prc.ReceivablesPrice = AmountReceived.Content.ToString();
            prc.ShouldPrice = ShouldFindAmount.Content.ToString();
            prc.RealPrice = AmountFound.Content.ToString();
            prc.OnlyNumber = Model_Device.WorkName;
            // The coin-tray flag is false on both commit paths and is set true only in
            // cancel_deal.
            prc.IsFoCoins = false;
            string filePath;
            System.Media.SoundPlayer palyer;
            // _strText：小票展示的实际退款文本
            if (!string.IsNullOrEmpty(_strText))
            {
                // Flag 0 marks the record as a failed attempt; it stays 0 for the insert below.
                park_Record.flag = 0;
                prc.StrShowText = _strText;
                PriDayin(prc, "缴费失败，是否打印小票？", "");
                // Up chooses the failure sound: false plays the network-exception refund sound,
                // true plays the plain payment-failed sound.
                if (!Up)
                {
                    filePath = "voice/网络异常退回金额.wav";
                    // SoundPlayer.Play returns at once and plays on another thread; the Sleep then
                    // blocks this thread for 300 ms before the reversal call.
                    palyer = new System.Media.SoundPlayer(filePath);
                    palyer.Play();
                    Thread.Sleep(300);
                }
                else
                {
                    filePath = "voice/交费失败.wav";
                    palyer = new System.Media.SoundPlayer(filePath);
                    palyer.Play();
                    Thread.Sleep(300);
                }
                // The reversal call is made only when a current order is set.
                if (_payRocord != null)
                {
                    // Only a true Status is logged; a false Status produces no log and the flow
                    // carries on to the insert and message.
                    var backBill = CaCenterUtil.ChargeMember(ChargeUrl, sign, _payRocord.orderNo, _payRocord.credentialtype.ToString(), _payRocord.credential);
                    if (backBill.Status)
                        SeparateCashPayment.Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "缴费失败，会员冲正成功！");
                }
                bool inserted = new ServiceFactory().CreateDataService().insertPark_Record(park_Record);
                // Shown after the record insert, so the message appears whether or not the insert
                // succeeded.
                ShowMessageBox("缴费失败，退币成功！");
            }
            else
            {
                // On the member path the success sound plays even when there is no current order
                // to submit.
                filePath = "voice/交费成功.wav";
                palyer = new System.Media.SoundPlayer(filePath);
                palyer.Play();
                Thread.Sleep(500);
                // Without a current order nothing is submitted, and park_Record.flag keeps
                // whatever value the caller gave it.
                if (_payRocord != null)
                {
                    // Submits the order's own fields plus FeeAmount2 converted to decimal as the
                    // amount paid; FeeAmount2 must already be filled by a Fill method.
                    var backChargeInfo = CaCenterUtil.CommitParkChargeInfo(ChargeUrl, sign,
                        _payRocord.credentialtype, _payRocord.credential, _payRocord.calcendtime,
                        _payRocord.numno, _payRocord.carno, _payRocord.entertime,
                        _payRocord.parkcost, Convert.ToDecimal(park_Record.FeeAmount2), _payRocord.payType,
                        _payRocord.orderNo, _payRocord.thirdPayId, DateTime.Now, "0", "0");

                    if (backChargeInfo != null)
                    {
                        if (backChargeInfo.Status)
                        {
                            // Data must be a JObject carrying FreeLeaveMinutes, otherwise the cast
                            // or res["FreeLeaveMinutes"].ToString() throws.
                            JObject res = (JObject)backChargeInfo.Data;
                            park_Record.flag = 1;
                            Thread.Sleep(500);
                            SeparateCashPayment.Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交成功！");
                            var freeMinutes = res["FreeLeaveMinutes"].ToString();
                            // TaxFlag chooses between the ticket-or-invoice path and a receipt
                            // prompt; for example FreeLeaveMinutes 15 gives the prompt "payment
                            // succeeded, please leave within 15 minutes, print a receipt?".
                            if (Model_Device.TaxFlag)
                            {
                                SmallTicketOrInvoice(prc.CarNumber, Convert.ToDecimal(prc.FoldPrice), _payRocord.orderNo, prc, freeMinutes);
                            }
                            else
                            {
                                PriDayin(prc, "缴费成功，请在" + freeMinutes + "分钟内离场，是否打印小票？", freeMinutes);
                            }
                        }
                        else
                        {
                            // Flag 2 marks an order the charge center refused; a null result below
                            // gets the same flag.
                            park_Record.flag = 2;
                            Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败！");
                        }
                    }
                    else
                    {
                        park_Record.flag = 2;
                        Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败！");
                    }
                    Log("c");

                    // PollOff is cleared after every submit attempt, whatever its outcome.
                    PollOff = false;
                }

                //把数据插入数据库
                if (!new ServiceFactory().CreateDataService().insertPark_Record(park_Record))
                {
                    WriteOfflineRecord(park_Record);
                }
            }
        }

        /// <summary>
        /// 交费结果处理
        /// </summary>
        void CommitCharge(Park_SelfchargeRecord park_Record, string _strText, Model_SelfServiceDevice Model_Device)
        {
            // Same snapshot as in CommitMemberCharge; here there is no Up argument, so only one
            // failure sound is used.
            PrintClass prc = new PrintClass();
            prc.CardNumber = txtCardNu.Content.ToString();
            prc.CarNumber = txtCarNum.Content.ToString();
            prc.StartTime = dateStart.Content.ToString();
            prc.ChargeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            prc.BrForPrice = txtQianMoney.Content.ToString();
            prc.ShopPrice = MerchantDiscount.Content.ToString();
            prc.MemberPrice = txtMember.Content.ToString();
            prc.ReceiptsPrice = txtReceipt.Content.ToString();
            prc.FoldPrice = ReceivableAmount.Content.ToString();
            prc.ReceivablesPrice = AmountReceived.Content.ToString();
            prc.ShouldPrice = ShouldFindAmount.Content.ToString();
            prc.RealPrice = AmountFound.Content.ToString();
            prc.OnlyNumber = Model_Device.WorkName;
            prc.IsFoCoins = false;
            string filePath;
            System.Media.SoundPlayer palyer;
            // Unlike the member version, this failure path also logs a user-exit event, and both
            // branches end in the insert with offline fallback at the bottom.
            if (!string.IsNullOrEmpty(_strText))
            {
                park_Record.flag = 0;
                prc.StrShowText = _strText;
                PriDayin(prc, "缴费失败，是否打印小票？", "");

                // Uses the same Source, Type1/Type2 pair and description text as cancel_deal, so
                // both exits are logged alike.
                Model_Park_SelfServiceEvent evet = new Model_Park_SelfServiceEvent();
                evet.Source = "用户";
                evet.WorkStationNo = ConfigurationManager.AppSettings["wsNo"];
                evet.Type1 = 2;
                evet.Type2 = 5;
                // Amounts come from prc, so they are the label texts as captured above, not the
                // record's parsed numbers.
                evet.Description = "车牌号：" + txtCarNum.Content + "交费未完成，用户退出.应收金额：" + prc.FoldPrice + ",实收金额：" + prc.ReceivablesPrice + ",应找金额：" + prc.ShouldPrice + ",实找金额：" + prc.RealPrice;
                evet.CDateTime = DateTime.Now;
                bool eventInserted = (new ServiceFactory()).CreateDataService().insertPark_Event(evet);

                filePath = "voice/交费失败.wav";
                palyer = new System.Media.SoundPlayer(filePath);
                palyer.Play();
                // As in the member path, the Sleep blocks this thread for 300 ms while the sound
                // plays on another thread.
                Thread.Sleep(300);
                // As in the member path, the reversal call is made only when a current order is set.
                if (_payRocord != null)
                {
                    // Only a true Status is logged; the refund message below shows regardless.
                    var backBill = CaCenterUtil.ChargeMember(ChargeUrl, sign, _payRocord.orderNo, _payRocord.credentialtype.ToString(), _payRocord.credential);
                    if (backBill.Status)
                        SeparateCashPayment.Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "会员冲正成功");
                }
                ShowMessageBox("缴费失败，退币成功！");
            }
            else
            {
                // Here the success sound and its 600 ms wait happen only when an order exists.
                if (_payRocord != null)
                {
                    filePath = "voice/交费成功.wav";
                    palyer = new System.Media.SoundPlayer(filePath);
                    palyer.Play();
                    Thread.Sleep(600);
                    var backChargeInfo = CaCenterUtil.CommitParkChargeInfo(ChargeUrl, sign,
                        _payRocord.credentialtype, _payRocord.credential, _payRocord.calcendtime,
                        _payRocord.numno, _payRocord.carno, _payRocord.entertime,
                        _payRocord.parkcost, Convert.ToDecimal(park_Record.FeeAmount2), _payRocord.payType,
                        _payRocord.orderNo, _payRocord.thirdPayId, DateTime.Now, "0", "0");

                    if (backChargeInfo != null)
                    {
                        if (backChargeInfo.Status)
                        {
                            JObject res = (JObject)backChargeInfo.Data;
                            // As in the member path, a missing FreeLeaveMinutes key makes ToString
                            // throw before the flag is set.
                            var freeMinutes = res["FreeLeaveMinutes"].ToString();
                            if (Model_Device.TaxFlag)
                            {
                                SmallTicketOrInvoice(prc.CarNumber, Convert.ToDecimal(prc.FoldPrice), _payRocord.orderNo, prc, freeMinutes);
                            }
                            else
                            {
                                PriDayin(prc, "缴费成功，请在" + freeMinutes + "分钟内离场，是否打印小票？", freeMinutes);
                            }
                            // The flag is set to 1 after the print prompt returns, whereas the
                            // member path sets it before.
                            park_Record.flag = 1;
                            SeparateCashPayment.Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交成功");
                        }
                        else
                        {
                            park_Record.flag = 2;
                            SeparateCashPayment.Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败");
                        }
                    }
                    else
                    {
                        park_Record.flag = 2;
                        // Log text differs from the false-Status branch only by the "1" after the
                        // plate label, which tells the null-result case apart in logs.
                        SeparateCashPayment.Log("车牌号1：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败");
                    }
                    SeparateCashPayment.Log("d");
                    // PollOff is cleared after every submit attempt, whatever its outcome.
                    PollOff = false;
                }
                else
                {
                    // With no current order a non-failed payment is still saved, but with flag 0.
                    park_Record.flag = 0;
                }
            }

            //把数据插入数据库
            if (!new ServiceFactory().CreateDataService().insertPark_Record(park_Record))
            {
                WriteOfflineRecord(park_Record);
            }
        }

        /// <summary>
        /// 数据库写入失败时，将记录保存到离线文件
        /// </summary>
        void WriteOfflineRecord(Park_SelfchargeRecord park_Record)
        {
            // Both branches write one line per record and differ only in FileMode; the relative
            // path resolves against the process working directory, and the UpDate folder must
            // exist or the FileStream constructor throws.
            if (!File.Exists("UpDate/UDate.txt"))
            {
                FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                // BuildOfflineInsert reads the flag and amounts as they are at this moment, so
                // callers must finish setting the record before calling.
                sw.WriteLine(BuildOfflineInsert(park_Record));
                sw.Close();
                fs.Close();
            }
            else
            {
                // Append places the new statement after earlier ones, so the file holds one insert
                // per failed save in order.
                FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine(BuildOfflineInsert(park_Record));
                sw.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Builds one insert statement with every value in single quotes. CardNo, WorkStationNo,
        /// the order's cardInId and orderNo go through SqlText; the times and amounts are
        /// concatenated with ToString in the current culture. When there is no current order, null
        /// is passed to SqlText for the last two columns.
        /// </summary>
        string BuildOfflineInsert(Park_SelfchargeRecord park_Record)
        {
            return "insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)values('" + SqlText(park_Record.CardNo)
                + "','" + SqlText(park_Record.WorkStationNo) + "','" + park_Record.ChargeTime + "','" + park_Record.FeeAmount + "','" + park_Record.ActAmount + "','" + park_Record.DipenseAmount + "','" + park_Record.ActDispenseAmount + "','" + park_Record.PayType + "','" + park_Record.flag + "','"
                + park_Record.InCash20 + "','" + park_Record.InCash10 + "','" + park_Record.InCash5 + "','" + park_Record.InCoin1 + "','" + park_Record.InCoin2 + "','" + park_Record.OutCoin1 + "','" + park_Record.OutCoin2 + "','" + SqlText(_payRocord != null ? (object)_payRocord.cardInId : null) + "','" + SqlText(_payRocord != null ? (object)_payRocord.orderNo : null) + "')";
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="shTxt"></param>
        void showtext(string shTxt)
        {
            // ShowDialog blocks until the dialog closes; the owner is set only when the page is
            // hosted in an HwndSource.
            TordeNia.Touch.UI.UserControls.ShowText showtext = new TordeNia.Touch.UI.UserControls.ShowText(shTxt);
            var source = PresentationSource.FromDependencyObject(this) as System.Windows.Interop.HwndSource;
            if (source != null)
            {
                // WindowInteropHelper writes the host window handle as the dialog's owner, so the
                // helper object itself is not needed afterwards.
                var helper = new System.Windows.Interop.WindowInteropHelper(showtext)
                {
                    Owner = source.Handle
                };
            }
            showtext.ShowDialog();
        }

        /// <summary>
        /// 显示应找金额
        /// </summary>
        void ShowShouldFindAmount(decimal amount)
        {
            ShouldFindAmount.Content = amount.ToString();
        }

        /// <summary>
        /// 填写卡号
        /// </summary>
        void FillRecordCard(Park_SelfchargeRecord park_Record)
        {
            // Card number and card ID both take the same label text.
            park_Record.CardNo = txtCardNu.Content.ToString();
            park_Record.CardID = txtCardNu.Content.ToString();
        }

        /// <summary>
        /// 填写金额（不含应找）
        /// </summary>
        void FillRecordAmounts(Park_SelfchargeRecord park_Record)
        {
            // Receivable, FeeAmount and ActAmount all take the gross AmountReceived; DipenseAmount
            // is left untouched, which is the only difference from FillRecordAmountsWithDispense.
            park_Record.Aeceivable2 = Convert.ToDecimal(txtQianMoney.Content.ToString());
            park_Record.FeeAmount2 = Convert.ToDouble(ReceivableAmount.Content.ToString());
            park_Record.Aeceivable = Convert.ToDecimal(AmountReceived.Content.ToString());
            park_Record.FeeAmount = Convert.ToDouble(AmountReceived.Content.ToString());
            park_Record.ActAmount = Convert.ToDouble(AmountReceived.Content.ToString());
            park_Record.ActDispenseAmount = Convert.ToDouble(AmountFound.Content.ToString());
            park_Record.ScoreDiscount = Convert.ToDecimal(txtMember.Content.ToString());
        }

        /// <summary>
        /// 填写金额（含应找）
        /// </summary>
        void FillRecordAmountsWithDispense(Park_SelfchargeRecord park_Record)
        {
            // Same as FillRecordAmounts plus DipenseAmount from the change-due label; each Convert
            // throws FormatException if a label holds non-numeric text.
            park_Record.Aeceivable2 = Convert.ToDecimal(txtQianMoney.Content.ToString());
            park_Record.FeeAmount2 = Convert.ToDouble(ReceivableAmount.Content.ToString());
            park_Record.Aeceivable = Convert.ToDecimal(AmountReceived.Content.ToString());
            park_Record.FeeAmount = Convert.ToDouble(AmountReceived.Content.ToString());
            park_Record.ActAmount = Convert.ToDouble(AmountReceived.Content.ToString());
            park_Record.DipenseAmount = Convert.ToDouble(ShouldFindAmount.Content.ToString());
            park_Record.ActDispenseAmount = Convert.ToDouble(AmountFound.Content.ToString());
            park_Record.ScoreDiscount = Convert.ToDecimal(txtMember.Content.ToString());
        }

        /// <summary>
        /// 离线更新
        /// </summary>
        void FillData(Park_SelfchargeRecord park_Record)
        {
            // Unlike the other Fill methods, this also stamps WorkStationNo from app settings and
            // ChargeTime as now.
            park_Record.CardNo = txtCardNu.Content.ToString();
            park_Record.CardID = txtCardNu.Content.ToString();
            park_Record.WorkStationNo = ConfigurationManager.AppSettings["wsNo"];
            park_Record.ChargeTime = DateTime.Now;
            park_Record.Aeceivable2 = Convert.ToDecimal(txtQianMoney.Content.ToString());//应收
            park_Record.FeeAmount2 = Convert.ToDouble(ReceivableAmount.Content.ToString());//应付
            // Stores the net amount kept: received 50 with 12 change due gives 38; ActAmount below
            // keeps the gross 50.
            park_Record.Aeceivable = Convert.ToDecimal(AmountReceived.Content.ToString()) - Convert.ToDecimal(ShouldFindAmount.Content.ToString());
            park_Record.FeeAmount = Convert.ToDouble(AmountReceived.Content.ToString()) - Convert.ToDouble(ShouldFindAmount.Content.ToString()); //实收- 应找
            park_Record.ActAmount = Convert.ToDouble(AmountReceived.Content.ToString());//实收
            park_Record.DipenseAmount = Convert.ToDouble(ShouldFindAmount.Content.ToString());//应找
            park_Record.ActDispenseAmount = Convert.ToDouble(AmountFound.Content.ToString());//实找
            park_Record.ScoreDiscount = Convert.ToDecimal(txtMember.Content.ToString());//扣分

        }

        /// <summary>
        /// 取消交易的方法
        /// </summary>
        void cancel_deal(Park_SelfchargeRecord park_Record, double douStr, double ZhaoL, Model_SelfServiceDevice Model_Device)
        {
            // Snapshot for the cancel receipt; unlike the commit paths, IsFoCoins is true and the
            // receipt goes straight to SetPrint without a prompt.
            PrintClass prc = new PrintClass();
            prc.CardNumber = txtCardNu.Content.ToString();
            prc.CarNumber = txtCarNum.Content.ToString();
            prc.StartTime = dateStart.Content.ToString();
            prc.ChargeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            prc.BrForPrice = txtQianMoney.Content.ToString();
            prc.ShopPrice = MerchantDiscount.Content.ToString();
            prc.MemberPrice = txtMember.Content.ToString();
            prc.ReceiptsPrice = txtReceipt.Content.ToString();
            prc.FoldPrice = ReceivableAmount.Content.ToString();
            prc.ReceivablesPrice = AmountReceived.Content.ToString();
            prc.ShouldPrice = ShouldFindAmount.Content.ToString();
            prc.RealPrice = AmountFound.Content.ToString();
            prc.OnlyNumber = Model_Device.WorkName;
            prc.IsFoCoins = true;//当零钱集币盘
            SetPrint(prc);
            // Waits half a second after starting the print before logging the event.
            Thread.Sleep(500);

            // Event fields match the CommitCharge failure event, so both exits share one event
            // type.
            Model_Park_SelfServiceEvent evet = new Model_Park_SelfServiceEvent();
            evet.Source = "用户";
            evet.WorkStationNo = ConfigurationManager.AppSettings["wsNo"];
            evet.Type1 = 2;
            evet.Type2 = 5;
            evet.Description = "车牌号：" + txtCarNum.Content + "交费未完成，用户退出.应收金额：" + prc.FoldPrice + ",实收金额：" + prc.ReceivablesPrice + ",应找金额：" + prc.ShouldPrice + ",实找金额：" + prc.RealPrice;
            evet.CDateTime = DateTime.Now;
            bool PriPrint = (new ServiceFactory()).CreateDataService().insertPark_Event(evet);

            // The message is shown before any refund row is written, so it appears even when there
            // is no current order.
            ShowMessageBox("找零失败，凭着打印小票\r\n请联系客服!");

            //交款未完成，记录退款
            if (_payRocord != null)
            {
                Park_SelfRefund refund = new Park_SelfRefund();
                refund.CardNo = park_Record.CardNo;
                refund.RefundState = 1;
                refund.RefundOrder = _payRocord.orderNo;
                // The refund is the paid amount minus the change already given, converted from
                // double to decimal; for example douStr 50 and ZhaoL 20 give 30.
                refund.RefundMoney = Convert.ToDecimal(douStr - ZhaoL);
                bool ifrefund = new ServiceFactory().CreateDataService().insertPark_Refund(refund);
            }

        }
    }
}
