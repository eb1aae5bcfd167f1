/*
 * Closes cash intake on the separate-cash payment page and then settles what the customer
 * inserted. CloseSub sends a bill-type command to the note acceptor, inhibits the note changer and
 * waits briefly for the coin and note counts to settle. It then stops the display timer and
 * branches on the "IsSingle" touch setting. With "1", it commits the inserted cash as the parking
 * charge, stores a self-service record and coin balances, and falls back to text lines in
 * UpDate/UDate.txt when a store fails. With any other value, it checks the order, may charge the
 * member, and treats the cash as money to refund: amounts above 20 are recorded and the page goes
 * back to Default.xaml, while other amounts go through CoinsChange.
 */
#region
using System;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using CCNET;
using Newtonsoft.Json.Linq;
using Transitionals;
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Services;
using System.Configuration;

#endregion

namespace TordeNia.Touch.UI.Payment
{
    /// <summary>
    ///     分币器支付页面
    /// </summary>
    public partial class SeparateCashPayment : Page
    {
        /// <summary>
        /// Prepares text for the single-quoted SQL literals written to the fallback file by
        /// doubling every single quote, so O'Neil becomes O''Neil; null comes back as null, which
        /// string concatenation then writes as nothing.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        ///     关闭投币器
        /// </summary>
        private void CloseSub()
        {
            // Any exception thrown anywhere below, by a device, a service or a conversion, is
            // caught at the end and only logged, so the later steps for that call are skipped.
            try
            {
                // A new byte array is all zeros, so the bill-type command goes out with six zero
                // bytes.
                var c = new byte[6];
                var tac = PaperSerial.Icnet.RunCommand(CCNETCommand.ENABLE_BILL_TYPES, c);

                // Clears bo and inhibits the note changer before the waits below, so the counts
                // read afterwards are final.
                this.bo = false;
                NoteGiveChange.CloseInhibit(10);
                //数纸币
                int j = 0;

                //处理优先纸币器
                if (this.Yuan > 0 || this.Jiao > 0)
                {
                    // Polls every 100 ms: j reaches 10 after ten sleeps and the loop breaks before
                    // checking the flag again, so UpCoins is checked nine times and the wait lasts
                    // about one second if the flag never sets.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(100);
                        j++;
                        if (j >= 10)
                        {
                            break;
                        }
                        // UpCoins ends the wait early as soon as it turns true.
                        if (this.UpCoins)
                        {
                            break;
                        }
                    }
                }
              
                //处理纸币
                if (this.Paper5 > 0 || this.Paper10 > 0 || this.Paper20 > 0)
                {
                    // j is reset so the note wait gets its own budget of about one second, the
                    // same as the coin wait.
                    j = 0;
                    while (true)
                    {
                        System.Threading.Thread.Sleep(100);
                        j++;
                        if (j >= 10)
                        {
                            break;
                        }
                        if (this.UpPaper)
                        {
                            break;
                        }
                    }
                }
     

                // The timer is only touched when it exists. Removing the Tick handler as well as
                // stopping the timer keeps disTimer_Tick from running if the timer is started
                // again.
                if (_disTimer != null)
                {
                    _disTimer.Stop();
                    _disTimer.Tick -= new System.EventHandler(disTimer_Tick);
                }
               // Gives the devices another half second before XunH is cleared and the totals are
               // read.
               System.Threading.Thread.Sleep(500);
                this.XunH = false;
                    
                var ser = new ServiceFactory().CreateDataService();
               // Only the exact string "1" selects the commit branch; null or any other value
               // takes the refund branch below.
               string isNo = ser.GetTouchAppSetting("IsSingle");
               if (isNo == "1")
               {

                   System.Threading.Thread.Sleep(100);
                   // Notes and whole coins count at face value and each Jiao coin counts as 0.5,
                   // so the sum is a double before it becomes a decimal. Example: one 10 note, 2
                   // Yuan and 3 Jiao give 10 + 2 + 1.5 = 13.5.
                   decimal allMoney = Convert.ToDecimal(this.Paper20 * 20 + this.Paper10 * 10 + this.Paper5 * 5 + this.Yuan + this.Jiao*0.5);

                   // With nothing inserted, this branch does no further work and the method ends.
                   if (allMoney > 0)
                   {
                       //debug 编号
                       Log("11");
                       PollOff = false;    

                       // Sends the inserted total, not the parking cost, as the paid amount,
                       // together with the order fields and the current time.
                       ResJsonPacket packMsg = CaCenterUtil.CommitParkChargeInfo(ChargeUrl, sign, _payRocord.credentialtype,
                            _payRocord.credential, _payRocord.calcendtime, _payRocord.numno, _payRocord.carno,
                            _payRocord.entertime, _payRocord.parkcost,
                            Convert.ToDecimal(allMoney), _payRocord.payType, _payRocord.orderNo, _payRocord.thirdPayId,
                            DateTime.Now, "1", "0");

                       // A null packet is logged as a failure, but the method still goes on to
                       // record the machine's own entry.
                       if (packMsg != null)
                       {
                           Log("充抵停车费成功：" + "车牌号：" + _payRocord.carno + "，充抵金额：" + allMoney + "，订单号：" +
                                    _payRocord.orderNo);
                       }
                       else
                           Log("充抵停车费失败：" + "车牌号：" + _payRocord.carno + "，充抵金额：" + allMoney + "，订单号：" +
                                    _payRocord.orderNo);
                       Log("12");
                       PollOff = false;
                       #region  入库自助机记录


                       string wsNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];

                         // Loads the device row for the workstation number in the app settings;
                         // its coin counters are updated further down.
                         var Model_Device = new ServiceFactory().CreateDataService().FindSelfDevice(wsNo); //读取自助机面板出币量


                        // Without the device row, nothing is recorded for this payment and the
                        // coin counters stay unchanged; the method stops after showing the
                        // message.
                        if (Model_Device == null) //查询失败：
                        {
                            this.ShowMessageBox("自助机编号配置错误");
                            return;
                        }
                        Park_SelfchargeRecord _park_Record = new Park_SelfchargeRecord();//记录自助机入账记录

                        // Invoke blocks until the delegate has run on the control's dispatcher, so
                        // CardNo is set before the record is saved.
                        txtCardNu.Dispatcher.Invoke(new Action(delegate
                        {
                          

                            _park_Record.CardNo = _payRocord.credential;
                           
                        }));
                        _park_Record.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                        _park_Record.ChargeTime = DateTime.Now;
                        this.Dispatcher.Invoke(new Action(delegate
                        {

                            
                            // The parking cost is rounded to an int for FeeAmount, while ActAmount
                            // keeps the inserted total, for example 13.5. No change is dispensed
                            // here, so both dispense amounts are 0.
                            _park_Record.FeeAmount = Convert.ToInt32(_payRocord.parkcost);
                            _park_Record.ActAmount = Convert.ToDouble(allMoney);
                            _park_Record.DipenseAmount = 0;
                            _park_Record.ActDispenseAmount = 0;
                           
                        }));
                        _park_Record.PayType = 2;
                        // flag 1 marks this record as a completed charge; the refund path below
                        // writes the same record shape with flag 0.
                        _park_Record.flag = 1;

                        // Stores the count of each note and coin type inserted, next to the
                        // YuanCount and JiaoCount values that are also subtracted from the device
                        // counters below.
                        _park_Record.InCash20 = Paper20;
                        _park_Record.InCash10 = Paper10;
                        _park_Record.InCash5 = Paper5;
                        _park_Record.InCoin1 = Yuan;
                        _park_Record.InCoin2 = Jiao;

                        _park_Record.OutCoin1 = YuanCount;
                        _park_Record.OutCoin2 = JiaoCount;
                        _park_Record.Park_InDatadetailAutoID = _payRocord.cardInId;
                        if (_payRocord != null)
                        {
                            _park_Record.RecordOrder = _payRocord.orderNo;
                        }
                        // If the insert reports false, the same values are kept as one SQL insert
                        // line in UpDate/UDate.txt. Text values pass through EscapeSqlText, and
                        // ChargeTime is written in the current culture's DateTime format.
                        bool Model_d = new ServiceFactory().CreateDataService().insertPark_Record(_park_Record);
                        if (!Model_d)//插入失败存以下路径
                        {
                            // The two branches write the same line. Create starts the file when it
                            // does not exist, and Append adds to the end of an existing one, so
                            // earlier lines are kept.
                            if (!System.IO.File.Exists("UpDate/UDate.txt"))
                            {

                                System.IO.FileStream fs = new System.IO.FileStream("UpDate/UDate.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                                System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);

                                sw.WriteLine(
                                    "insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)values('" +
                                    EscapeSqlText(_park_Record.CardNo) + "','" + EscapeSqlText(_park_Record.WorkStationNo) + "','" +
                                    _park_Record.ChargeTime + "','" + _park_Record.FeeAmount + "','" +
                                    _park_Record.ActAmount + "','" + _park_Record.DipenseAmount + "','" +
                                    _park_Record.ActDispenseAmount + "','" + _park_Record.PayType + "','" +
                                    _park_Record.flag + "','" + _park_Record.InCash20 + "','" +
                                    _park_Record.InCash10 + "','" + _park_Record.InCash5 + "','" +
                                    _park_Record.InCoin1 + "','" + _park_Record.InCoin2 + "','" +
                                    _park_Record.OutCoin1 + "','" + _park_Record.OutCoin2 + "','" +
                                    _payRocord.cardInId + "','" + EscapeSqlText(_payRocord.orderNo) + "')");//开始写入
                                // The writer is closed before the stream, which flushes the line
                                // to disk.
                                sw.Close();
                                fs.Close();
                            }
                            else
                            {
                                System.IO.FileStream fs = new System.IO.FileStream("UpDate/UDate.txt", System.IO.FileMode.Append, System.IO.FileAccess.Write);
                                System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
                                sw.WriteLine(
                                    "insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)values('" +
                                    EscapeSqlText(_park_Record.CardNo) + "','" + EscapeSqlText(_park_Record.WorkStationNo) + "','" +
                                    _park_Record.ChargeTime + "','" + _park_Record.FeeAmount + "','" +
                                    _park_Record.ActAmount + "','" + _park_Record.DipenseAmount + "','" +
                                    _park_Record.ActDispenseAmount + "','" + _park_Record.PayType + "','" +
                                    _park_Record.flag + "','" + _park_Record.InCash20 + "','" +
                                    _park_Record.InCash10 + "','" + _park_Record.InCash5 + "','" +
                                    _park_Record.InCoin1 + "','" + _park_Record.InCoin2 + "','" +
                                    _park_Record.OutCoin1 + "','" + _park_Record.OutCoin2 + "','" +
                                    _payRocord.cardInId + "','" + EscapeSqlText(_payRocord.orderNo) + "')");//开始写入
                                sw.Close();
                                fs.Close();
                            }

                        }

                        #endregion


                        //扣净后自助机硬币数量
                        Boolean a1 = false;

                        if (Model_Device != null)
                        {
                            // Subtracts the coins paid out from the device counters; a counter
                            // that is null is set to the paid-out count instead. Example:
                            // Coin_Out_1 = 50 and YuanCount = 3 give 47, and null with 3 gives 3.
                            // The result is cast to short.
                            Model_Device.Coin_Out_1 = (short)(Model_Device.Coin_Out_1 != null ? Model_Device.Coin_Out_1 - this.YuanCount : this.YuanCount);
                            Model_Device.Coin_Out_05 = (short)(Model_Device.Coin_Out_05 != null ? Model_Device.Coin_Out_05 - this.JiaoCount : this.JiaoCount);



                            a1 = new ServiceFactory().CreateDataService().UpdateDevice(Model_Device); //实时更写

                        }
                        // a1 stays false unless UpdateDevice succeeds. On failure, only the two
                        // paid-out counts are written to the same fallback file, as a
                        // comma-separated line.
                        if (!a1)//插入失败存以下路径
                        {
                            Log("实时更新失败");
                            if (!System.IO.File.Exists("UpDate/UDate.txt"))
                            {

                                System.IO.FileStream fs = new System.IO.FileStream("UpDate/UDate.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                                System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);

                                sw.WriteLine(
                                    "SelfServiceDevice_UpdateDevice,Coin_Out_1=" + YuanCount + ",Coin_Out_05=" + JiaoCount);
                                sw.Close();
                                fs.Close();
                            }
                            else
                            {
                                System.IO.FileStream fs = new System.IO.FileStream("UpDate/UDate.txt", System.IO.FileMode.Append, System.IO.FileAccess.Write);
                                System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);

                                sw.WriteLine(
                                    "SelfServiceDevice_UpdateDevice,Coin_Out_1=" + YuanCount + ",Coin_Out_05=" + JiaoCount);
                                sw.Close();
                                fs.Close();
                            }
                        }
                      

                       
                       // The commit branch ends here and never reaches the refund logic.
                       return;
                     
                   }
               }
               else
               {

                   Action action = null;
                   
                   // Without a payment record the order check is skipped, and the cash is still
                   // handled as money to refund.
                   if (this._payRocord != null)
                   {
                       // Packet Status is read without a null check; if the call returns null, the
                       // exception goes to the catch below and the refund steps do not run.
                       ResJsonPacket packMsg = CaCenterUtil.UnifiedParkOrder(ChargeUrl, sign, _payRocord.orderNo);
                       if (packMsg.Status)
                       {
                           var m = (JObject)packMsg.Data;
                           // Reads the "status" field of the returned data as text and compares it
                           // with the two literal codes below; any other value skips ChargeMember.
                           string status = m["status"].ToString();



                           if (status == "0" || status == "2")
                           {
                               ResJsonPacket packMsgCharge = CaCenterUtil.ChargeMember(ChargeUrl, sign, _payRocord.orderNo, _payRocord.credentialtype.ToString(),
                                    _payRocord.credential);
                           }
                       }

                   }

                   // Uses the same total as the commit branch, with Jiao counted as 0.5, here as
                   // the amount to give back.
                   System.Threading.Thread.Sleep(100);

                   decimal refundAmount = Convert.ToDecimal(this.Paper20 * 20 + this.Paper10 * 10 + this.Paper5 * 5 + this.Yuan + this.Jiao*0.5);

                   #region  数指定量正确的退回
                   if (refundAmount > 0)
                   {
                       Log("16");
                       PollOff = false;
                       // Sends an "OrderCalculationCard" live message with CalcEndType -1 and
                       // AutoNo 0 on the dispatcher of ShouldFindAmount.
                       this.ShouldFindAmount.Dispatcher.Invoke(action = delegate
                       {

                           LiveMessage mesContent = new LiveMessage("OrderCalculationCard");

                           mesContent.Message.Add("CalcEndType", -1);
                           
                           mesContent.Message.Add("AutoNo",0);
                           LiveMessageDispatcher.Instance.SendMessage(mesContent);
                       });


                       #region  缴费不足退币

                       // Takes this path only when both the inserted total and the amount shown in
                       // ShouldFindAmount exceed 20; otherwise the cash goes back through
                       // CoinsChange. The Content is converted with Convert.ToInt32, so a
                       // non-numeric value throws and ends in the catch. Example: 25 inserted with
                       // 30 shown is recorded here, while 15 inserted is returned as coins.
                       if (refundAmount > 20 && Convert.ToInt32(this.ShouldFindAmount.Dispatcher.Invoke(new Func<object>(() => this.ShouldFindAmount.Content))) > 20)
                       {
                               //播放非正常交费的语音
                               String MyAppPath2 = "voice/交费失败.wav";
                               // SoundPlayer.Play plays asynchronously, and the 200 ms sleep only
                               // delays the next step.
                               System.Media.SoundPlayer my = new System.Media.SoundPlayer(MyAppPath2);//实例化一个SoundPlayer对象 
                               my.Play();//播放
                               System.Threading.Thread.Sleep(200);

                             
                               #region  入库自助机记录


                               string wsNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];

                               var Model_Device = new ServiceFactory().CreateDataService().FindSelfDevice(wsNo); //读取自助机面板出币量


                               // As in the commit branch, a missing device row shows the message
                               // and ends the method before anything is recorded or navigated.
                               if (Model_Device == null) //查询失败：
                               {
                                   this.ShowMessageBox("自助机编号配置错误");
                                   return;
                               }
                               Park_SelfchargeRecord _park_Record = new Park_SelfchargeRecord();//记录自助机入账记录

                               txtCardNu.Dispatcher.Invoke(new Action(delegate
                               {


                                   _park_Record.CardNo = _payRocord.credential;

                               }));
                               _park_Record.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                               _park_Record.ChargeTime = DateTime.Now;
                               this.Dispatcher.Invoke(new Action(delegate
                               {


                                   _park_Record.FeeAmount = Convert.ToInt32(_payRocord.parkcost);
                                   // ActAmount holds the refundable total, and flag 0 separates
                                   // this record from a completed charge.
                                   _park_Record.ActAmount = Convert.ToDouble(refundAmount);
                                   _park_Record.DipenseAmount = 0;
                                   _park_Record.ActDispenseAmount = 0;

                               }));
                               _park_Record.PayType = 2;
                               _park_Record.flag = 0;

                               _park_Record.InCash20 = Paper20;
                               _park_Record.InCash10 = Paper10;
                               _park_Record.InCash5 = Paper5;
                               _park_Record.InCoin1 = Yuan;
                               _park_Record.InCoin2 = Jiao;

                               _park_Record.OutCoin1 = YuanCount;
                               _park_Record.OutCoin2 = JiaoCount;
                               _park_Record.Park_InDatadetailAutoID = _payRocord.cardInId;
                               if (_payRocord != null)
                               {
                                   _park_Record.RecordOrder = _payRocord.orderNo;
                               }
                               // Uses the same insert and fallback-line logic as the commit
                               // branch, with the values of this record.
                               bool Model_d = new ServiceFactory().CreateDataService().insertPark_Record(_park_Record);
                               if (!Model_d)//插入失败存以下路径
                               {
                                   if (!System.IO.File.Exists("UpDate/UDate.txt"))
                                   {

                                       System.IO.FileStream fs = new System.IO.FileStream("UpDate/UDate.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                                       System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);

                                       sw.WriteLine(
                                           "insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)values('" +
                                           EscapeSqlText(_park_Record.CardNo) + "','" + EscapeSqlText(_park_Record.WorkStationNo) + "','" +
                                           _park_Record.ChargeTime + "','" + _park_Record.FeeAmount + "','" +
                                           _park_Record.ActAmount + "','" + _park_Record.DipenseAmount + "','" +
                                           _park_Record.ActDispenseAmount + "','" + _park_Record.PayType + "','" +
                                           _park_Record.flag + "','" + _park_Record.InCash20 + "','" +
                                           _park_Record.InCash10 + "','" + _park_Record.InCash5 + "','" +
                                           _park_Record.InCoin1 + "','" + _park_Record.InCoin2 + "','" +
                                           _park_Record.OutCoin1 + "','" + _park_Record.OutCoin2 + "','" +
                                           _payRocord.cardInId + "','" + EscapeSqlText(_payRocord.orderNo) + "')");//开始写入
                                       sw.Close();
                                       fs.Close();
                                   }
                                   else
                                   {
                                       System.IO.FileStream fs = new System.IO.FileStream("UpDate/UDate.txt", System.IO.FileMode.Append, System.IO.FileAccess.Write);
                                       System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
                                       sw.WriteLine(
                                           "insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)values('" +
                                           EscapeSqlText(_park_Record.CardNo) + "','" + EscapeSqlText(_park_Record.WorkStationNo) + "','" +
                                           _park_Record.ChargeTime + "','" + _park_Record.FeeAmount + "','" +
                                           _park_Record.ActAmount + "','" + _park_Record.DipenseAmount + "','" +
                                           _park_Record.ActDispenseAmount + "','" + _park_Record.PayType + "','" +
                                           _park_Record.flag + "','" + _park_Record.InCash20 + "','" +
                                           _park_Record.InCash10 + "','" + _park_Record.InCash5 + "','" +
                                           _park_Record.InCoin1 + "','" + _park_Record.InCoin2 + "','" +
                                           _park_Record.OutCoin1 + "','" + _park_Record.OutCoin2 + "','" +
                                           _payRocord.cardInId + "','" + EscapeSqlText(_payRocord.orderNo) + "')");//开始写入
                                       sw.Close();
                                       fs.Close();
                                   }

                               }

                               #endregion


                               //扣净后自助机硬币数量
                               Boolean a1 = false;

                               if (Model_Device != null)
                               {
                                   // Applies the same counter arithmetic and null handling as the
                                   // commit branch before UpdateDevice.
                                   Model_Device.Coin_Out_1 = (short)(Model_Device.Coin_Out_1 != null ? Model_Device.Coin_Out_1 - this.YuanCount : this.YuanCount);
                                   Model_Device.Coin_Out_05 = (short)(Model_Device.Coin_Out_05 != null ? Model_Device.Coin_Out_05 - this.JiaoCount : this.JiaoCount);



                                   a1 = new ServiceFactory().CreateDataService().UpdateDevice(Model_Device); //实时更写

                               }
                               if (!a1)//插入失败存以下路径
                               {
                                   Log("实时更新失败");
                                   if (!System.IO.File.Exists("UpDate/UDate.txt"))
                                   {

                                       System.IO.FileStream fs = new System.IO.FileStream("UpDate/UDate.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                                       System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);

                                       sw.WriteLine(
                                           "SelfServiceDevice_UpdateDevice,Coin_Out_1=" + YuanCount + ",Coin_Out_05=" + JiaoCount);
                                       sw.Close();
                                       fs.Close();
                                   }
                                   else
                                   {
                                       System.IO.FileStream fs = new System.IO.FileStream("UpDate/UDate.txt", System.IO.FileMode.Append, System.IO.FileAccess.Write);
                                       System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);

                                       sw.WriteLine(
                                           "SelfServiceDevice_UpdateDevice,Coin_Out_1=" + YuanCount + ",Coin_Out_05=" + JiaoCount);
                                       sw.Close();
                                       fs.Close();
                                   }
                               }

                               // Shows the "shortMoney.gif" image on the UI thread before the page
                               // is left.
                               this.Dispatcher.Invoke(new Action(delegate
                               {


                                   showPic.Visibility = Visibility.Visible;
                                   showPic.SetImage("shortMoney.gif", 0);


                               }));


                               if (isNo == "1")
                               {
                                   if (this._payRocord != null)
                                   {
                                       Park_SelfRefund _park_SelfRefund = new Park_SelfRefund();
                                       _park_SelfRefund.CardNo = _park_Record.CardNo;
                                       _park_SelfRefund.RefundState = 1;
                                       _park_SelfRefund.RefundOrder = this._payRocord.orderNo;
                                       _park_SelfRefund.RefundMoney = Convert.ToDecimal(refundAmount);
                                       bool Refundr = new ServiceFactory().CreateDataService().insertPark_Refund(_park_SelfRefund);
                                   }
                               }
                               // The timer and its handler are released again here, before the
                               // page navigates away.
                               _disTimer.Stop();
                               _disTimer.Tick -= disTimer_Tick;
                               // The back entry is removed before navigating, so the navigation
                               // service cannot return to this payment page; Default.xaml is then
                               // loaded by a relative URI.
                               this.Dispatcher.Invoke(new Action(delegate
                               {
                                   _ns.RemoveBackEntry();


                                   string u = string.Format("\\Default.xaml");
                                   this._ns.Navigate(new Uri(u, UriKind.Relative));
                               }));



                               // Returning here means CoinsChange is not called for amounts
                               // handled by this path.
                               return;
                       }

                       #endregion

                       // When boZhao is true, no coins are returned for this amount.
                       if (!boZhao)
                       {
                           // Gives the inserted total back as change, together with the failure
                           // message shown to the customer.
                           CoinsChange(refundAmount, "缴费失败，已退币！");
                       }
                   }

               #endregion
               }
            }
            catch (Exception ex)
            {

                // Only the message is logged, under a prefix that names closing the payment page;
                // no state set earlier in the method is undone.
                Log("关闭缴费页面" + ex.Message);
            }
             
        }
    }
}
