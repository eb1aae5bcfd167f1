/*
 * Runs the cash stage of a parking-fee payment on a kiosk page. PaperJiaofei turns on the CCNET
 * bill acceptor and polls it every 200 ms. Each 5, 10 or 20 note it reads adds to PaperCon, to the
 * on-screen received amount and to the device's cash-in counters, until Coins plus PaperCon
 * reaches the receivable label. Polling waits in a 500 ms loop for that acceptor loop to end (bo
 * false), then settles the payment: it gives change for overpayment, commits an exact payment to
 * the remote centre, or closes an underpaid session. The two loops talk only through shared page
 * fields (bo, UpPaper, UpCoins, XunH, PollOff and the amount counters), and every UI control is
 * read or written through Dispatcher.Invoke.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CCNET;
using TordeNia.Touch.Common;
using System.Threading;
using TordeNia.Touch.Services;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Models;
using System.Configuration;
using System.Media;
using Transitionals.Controls;
using Newtonsoft.Json.Linq;
using System.IO;
namespace TordeNia.Touch.UI.Payment
{ 
    public partial class SeparateCashPayment : Page
    {
        #region 轮循
        /// <summary>
        /// Settlement loop; obj is not read. It keeps running while PollOff is true, and every
        /// branch that finishes a payment clears PollOff or returns, so it settles a payment at
        /// most once.
        /// </summary>
        private void Polling(object obj)
        {
            // Raised before the loop so the while condition starts true; the settlement branches
            // below set it false to end the loop.
            PollOff = true;
        
            while (PollOff)
            {
                // Waits 500 ms between checks, so settlement can start up to half a second after
                // the acceptor loop stops.
                Thread.Sleep(500);
                try
                {           
                // Settlement begins only when PaperJiaofei has left its loop (bo false), XunH is
                // false, and both the note and coin device-counter updates have finished (UpPaper
                // and UpCoins true). Until then each pass only sleeps.
                if (!bo && !XunH && UpPaper && UpCoins)//当纸币器不再工作并且没有点击取消并且数据上传成功之后
                {
                    Log("进入自动找零方法" + (Coins + PaperCon).ToString());
                    // Set before dispensing starts so other code on the page can see that the
                    // change step has begun.
                    boZhao = true;
                    //********************找零部分**********************
                    NoteGiveChange.CloseInhibit(10);
                    string yingShou = "";
                    // The receivable is read from the label on the UI thread and kept as text. It
                    // is converted separately in each later comparison; a non-numeric label throws
                    // and falls into the catch below.
                    ReceivableAmount.Dispatcher.Invoke(new Action(() => { yingShou=ReceivableAmount.Content.ToString(); }));
                    ShouldFindAmount.Dispatcher.Invoke(new Action(() =>
                        {
                        }));
                    // A zero receivable ends the loop without touching the devices or navigating
                    // anywhere.
                    if (Convert.ToDouble(yingShou) == 0)
                    {
                        Log("应收为0");
                        PollOff = false;    
                        return;
                    }
                    else 
                    {
                        Log("进入自动找零方法实收" + (Coins + PaperCon) + "应收"+Convert.ToDecimal(yingShou));
                    }
                    // Worked case: Coins 0, PaperCon 30 (a 20 and a 10), receivable 27. 30 >= 27
                    // takes this branch, and the greater-than test below then sends 3 to
                    // CoinsChange. With PaperCon 20 the total falls short and control goes to the
                    // final else.
                    if (Coins + PaperCon >= Convert.ToDecimal(yingShou))
                    {
                        //*********更新支付数据***********
                        Log("准备找零实收" + (Coins + PaperCon) + "应收" + Convert.ToDecimal(yingShou));
                        
                        if (Convert.ToDecimal(yingShou) == 0)
                        {
                            Coins = 0; Paper5 = 0; Paper10 = 0; Paper20 = 0; Yuan = 0; Jiao = 0; JiaoCount = 0; YuanCount = 0;
                            Log("应收为0");
                            PollOff = false;
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                string uri = string.Format("\\Default.xaml");
                                _ns.Navigate(new Uri(uri, UriKind.Relative));
                            }));
                        }
                            // Set on every paid-in-full path, before the overpaid or exact split.
                            boDeng = true;//表示纸币器抢先工作，零钱器则不工作
                        // Strictly greater means change is owed; otherwise the amounts are equal
                        // and the payment is committed in the else branch.
                        if (Coins + PaperCon > Convert.ToDecimal(yingShou))
                        {
                            // Six zero bytes as the bill-type mask switch the acceptor off, so no
                            // further notes are taken while change is paid.
                            CCNET.Answer aera_a_b = PaperSerial.Icnet.RunCommand(CCNETCommand.EnableBillTypes, new byte[6]);
                            bo = false;
                            ShouldFindAmount.Dispatcher.Invoke(new Action(() =>
                            {
                                // The change shown is total received minus receivable, e.g. 30 -
                                // 27 = 3.
                                ShouldFindAmount.Content = (Coins + PaperCon - Convert.ToDecimal(yingShou)).ToString();
                            }));
                            // The same difference goes to CoinsChange with an empty second
                            // argument, before the counters are cleared and the page leaves.
                            CoinsChange(Convert.ToDecimal(Coins + PaperCon - Convert.ToDecimal(yingShou)), "");
                            Coins = 0; 
                            Log("888");
                            PollOff = false;
                            // After change is paid the page returns to Default.xaml; this branch
                            // does not commit the charge to the centre or store a local record.
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                string uri = string.Format("\\Default.xaml");
                                _ns.Navigate(new Uri(uri, UriKind.Relative));
                            }));
                           
                            return;
                        }
                        else//刚好相等
                        {
                            
                            // Exact payment: the charge is committed remotely, a local record is
                            // stored, and navigation depends on the commit result.
                            Log("刚好相等");                           
                            //**************接口提交支付信息***********
                            string ip_address =System.Configuration.ConfigurationManager.AppSettings["wsNo"];                                                  
                            // The kiosk's own device row is looked up by the wsNo setting; without
                            // it a message is shown and this pass returns.
                            Model_SelfServiceDevice model_Device = new ServiceFactory().CreateDataService().FindSelfDevice(ip_address);
                            if (model_Device == null)
                            {
                                ShowMessageBox("自助机编号配置错误");
                                return;
                            }
                            // The record is built from the receivable label, the note and coin
                            // counters and _payRocord. PayType is fixed at 2 on this path.
                            Park_SelfchargeRecord park_Record = new Park_SelfchargeRecord();
                            //***订单
                            txtCardNu.Dispatcher.Invoke(new Action(() =>
                            {
                                park_Record.CardNo = txtCardNu.Content.ToString();
                            }));
                            park_Record.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                            park_Record.ChargeTime = DateTime.Now;
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                park_Record.FeeAmount = Convert.ToDouble(ReceivableAmount.Content);
                            }));
                            park_Record.PayType = 2;
                            park_Record.InCash20 = Paper20;
                            park_Record.InCash10 = Paper10;
                            park_Record.InCash5 = Paper5;
                            park_Record.InCoin1 = Yuan;
                            park_Record.InCoin2 = Jiao;
                            park_Record.Park_InDatadetailAutoID = _payRocord.cardInId;
                            // The remote commit happens only when an order record exists.
                            // Otherwise flag keeps its default and the record is still stored
                            // below.
                            if (_payRocord != null)
                            {                               
                                park_Record.RecordOrder = _payRocord.orderNo;
                                //缴费
                                JsonPacket resultSource=CaCenterUtil.CommitParkChargeInfo(ChargeUrl, sign, _payRocord.credentialtype, _payRocord.credential, _payRocord.calcendtime, _payRocord.numno, _payRocord.carno, _payRocord.entertime, _payRocord.parkcost, Convert.ToDecimal(yingShou), _payRocord.payType, _payRocord.orderNo, _payRocord.thirdPayId, DateTime.Now,"0","0");//返回值

                                if (resultSource != null)//订单提交成功
                                {
                                    ResJsonPacket result = resultSource as ResJsonPacket;
                                    // The packet is cast to ResJsonPacket and its Status decides
                                    // success. A null packet or a false Status both give flag 2.
                                    if (result.Status)
                                    {
                                        ////3语音提示交费成功
                                        string payCostSucc = "voice/交费成功.wav";
                                        System.Media.SoundPlayer player = new System.Media.SoundPlayer(payCostSucc);
                                        player.Play();
                                        Thread.Sleep(500);
                                        // flag 1 marks a remote commit that succeeded; later it
                                        // keeps this path from also navigating to Default.xaml.
                                        park_Record.flag = 1;
                                        Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交成功");
                                        Log("bbb");
                                        // Clearing PollOff here stops the loop once this pass
                                        // ends, even though code below this block still runs.
                                        PollOff = false;//结束轮循
                                        JObject pay = (JObject)(resultSource.Data);

                                        this.Dispatcher.Invoke(new Action(() =>
                                              {

                                                  string uri = string.Format("/Payment/PaySeparate.xaml");
                                                  // The Data object returned by the centre is passed
                                                  // as navigation state to PaySeparate.xaml.
                                                  _ns.Navigate(new Uri(uri, UriKind.Relative), pay);
                                              }));
                                    }
                                    else//订单提交异常
                                    {
                                        // flag 2 records that the commit failed; the local record
                                        // below is still written.
                                        park_Record.flag = 2;
                                        Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败");
                                    }
                                }
                                else//订单提交失败
                                {
                                    park_Record.flag = 2;
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "订单缴费提交失败");
                                }
                                
                            }
                            bool insertResult;
                            //提交给备份表
                            insertResult = new ServiceFactory().CreateDataService().insertPark_Record(park_Record);
                            if (!insertResult)
                            {
                                // When the local insert fails, the record is saved as an SQL
                                // insert line in UpDate/UDate.txt. The file is created on first
                                // use and appended to after that.
                                if (!System.IO.File.Exists("UpDate/UDate.txt"))
                                {

                                    FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                    StreamWriter write = new StreamWriter(fs);
                                    // Text fields pass through SqlText; numbers, the timestamp and
                                    // the flag are written straight into the statement.
                                    write.WriteLine("insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)values('" + SqlText(park_Record.CardNo) + "','" + SqlText(park_Record.WorkStationNo) + "','" + park_Record.ChargeTime + "','" + park_Record.FeeAmount + "','" + park_Record.ActAmount + "','" + park_Record.DipenseAmount + "','" + park_Record.ActDispenseAmount + "','" + park_Record.PayType + "','" + park_Record.flag + "','" + park_Record.InCash20 + "','" + park_Record.InCash10 + "','" + park_Record.InCash5 + "','" + park_Record.InCoin1 + "','" + park_Record.InCoin2 + "','" + park_Record.OutCoin1 + "','" + park_Record.OutCoin2 + "','" + SqlText(_payRocord.cardInId) + "','" + SqlText(_payRocord.orderNo) + "')");
                                    write.Close();
                                    fs.Close();

                                }
                                else
                                {
                                    FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                    StreamWriter write = new StreamWriter(fs);
                                    write.WriteLine("insert into  Park_SelfChargeRecord(CardNo,WorkStationNo,ChargeTime,FeeAmount,ActAmount,DipenseAmount,ActDispenseAmount,PayType,flag,InCash20,InCash10,InCash5,InCoin1,InCoin2,OutCoin1,OutCoin2,Park_InDatadetailAutoID,RecordOrder)values('" + SqlText(park_Record.CardNo) + "','" + SqlText(park_Record.WorkStationNo) + "','" + park_Record.ChargeTime + "','" + park_Record.FeeAmount + "','" + park_Record.ActAmount + "','" + park_Record.DipenseAmount + "','" + park_Record.ActDispenseAmount + "','" + park_Record.PayType + "','" + park_Record.flag + "','" + park_Record.InCash20 + "','" + park_Record.InCash10 + "','" + park_Record.InCash5 + "','" + park_Record.InCoin1 + "','" + park_Record.InCoin2 + "','" + park_Record.OutCoin1 + "','" + park_Record.OutCoin2 + "','" + SqlText(_payRocord.cardInId) + "','" + SqlText(_payRocord.orderNo) + "')");
                                    write.Close();
                                    fs.Close();
                                }
                            }
                            // Clears all note and coin counters so the next session starts from
                            // zero.
                            Coins = 0; Paper5 = 0; Paper10 = 0; Paper20 = 0; Yuan = 0; Jiao = 0; JiaoCount = 0; YuanCount = 0;
                            Log("999,返回主页面");
                            PollOff = false;
                            // After a successful commit the page has already gone to PaySeparate,
                            // so only flag values other than 1 return to Default.xaml.
                            if (park_Record.flag != 1)
                            {
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    string uri = string.Format("\\Default.xaml");
                                    _ns.Navigate(new Uri(uri, UriKind.Relative));
                                }));
                            }
                            
                        }
                      
                    }
                    else//小于应收
                    {
                        // Underpaid: the acceptor loop stopped before the total reached the
                        // receivable. This also happens when a device-counter update fails and
                        // ends that loop early.
                        Log("大于等于没进入找零方法" );
                        Log("实收" + (Coins + PaperCon) +"应收"+Convert.ToDecimal(yingShou));
                       
                        
                        // The session is closed and the customer is told the cash has been set
                        // against part of the fee; no change is given.
                        CloseSub();
                        ShowMessageBox("所缴金额，已抵扣部分停车费");
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            string uri = string.Format("\\Default.xaml");
                            _ns.Navigate(new Uri(uri, UriKind.Relative));
                        }));
                        return;
                    }
                    
                }
                }
                catch (Exception ex)
                {
                    // Any exception while settling logs the message, prints the current state as a
                    // slip, shows a message and returns home; PollOff is not cleared here.
                    Log("找零"+ex.Message);
                    PrintCurrentState();
                    ShowMessageBox("找零设备异常，凭着打印小票\r\n请联系客服！");
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        string uri = string.Format("\\Default.xaml");//异常了就直接返回到首页
                        _ns.Navigate(new Uri(uri, UriKind.Relative));
                    }));
                    return;
                }
            
            
            }
            
        }
        #endregion

        #region 纸币器
        /// <summary>
        /// Note-taking loop. It runs until the total reaches the receivable or a device-counter
        /// update fails, and its exit (bo false) is the signal Polling waits for.
        /// </summary>
        public void PaperJiaofei()
        {
            try
            {
                // Clears this session's note total and note counts; Coins is not touched here.
                PaperCon = 0;//清零

                Paper5 = 0;
                Paper10 = 0;
                Paper20 = 0;
                // bo is the loop flag that Polling watches; true means notes are still being
                // taken.
                bo = true;

                // If PaperBol is false, the acceptor is never enabled. An event is stored with
                // Type1 3 and Type2 20 and a message is shown, and bo stays true.
                if (!PaperSerial.PaperBol)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        Model_Park_SelfServiceEvent model_Event = new Model_Park_SelfServiceEvent();
                        model_Event.Source = "纸币识别器";
                        model_Event.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                        model_Event.Type1 = 3;
                        model_Event.Type2 = 20;
                        model_Event.Description = "纸币器未启动";
                        model_Event.CDateTime = DateTime.Now;

                        bool eventSaved = new ServiceFactory().CreateDataService().insertPark_Event(model_Event);
                     	ShowMessageBox("纸币器未启动！");
                    }));
                    
                }
                    
                else
                {
                    // Raised here as well, so Polling's loop condition holds while notes are
                    // taken.
                    PollOff = true;
                    // The non-zero mask turns acceptance on; the all-zero mask used elsewhere
                    // turns it off.
                    CCNET.Answer aera_a_b = PaperSerial.Icnet.RunCommand(CCNETCommand.EnableBillTypes, new byte[] { 255, 255, 156, 0x00, 0x00, 0x00 });//启动识别器
                   
                    string ip_address = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                    Log("设置纸币器类型");
                    // Each pass sleeps 200 ms, polls once, credits at most one note, then checks
                    // whether the total now covers the receivable.
                    while (bo)
                    {
                        Thread.Sleep(200);                    
                        CCNET.Answer aera_Return = PaperSerial.Icnet.RunCommand(CCNETCommand.Poll, CCNET_Sub_Command.Query);//查询方式
                        // Only status 0x81 in the first data byte counts as a note taken; any
                        // other status credits nothing, and the pass goes straight to the total
                        // check.
                        if (aera_Return.Data[0] == 0x81)//可接受   
                        {
                            // The device row is fetched again for every note so its counter can be
                            // raised and saved. If the row is missing, the method returns with bo
                            // still true.
                            Model_SelfServiceDevice device = new ServiceFactory().CreateDataService().FindSelfDevice(ip_address);
                            if (device == null)
                            {
                              
                                ShowMessageBox("自助机编号配置错误");
                                return;
                            }
                            // The second data byte picks the note: 0x02 is 5, 0x03 is 10 and 0x04
                            // is 20, as the inline comments say. Other values credit nothing.
                            if (aera_Return.Data[1] == 0x02)//5元
                            {
                                // UpPaper is false while the device update for this note is
                                // pending, which keeps Polling from settling in the meantime.
                                UpPaper = false;
                                Paper5 = Paper5 + 1;
                                if (_payRocord != null)
                                {
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "存入 一张五元纸币");
                                }
                                else
                                {
                                    Log("存入 一张五元纸币");
                                }

                                if (device != null)
                                {
                                    // A null counter becomes 1; otherwise it goes up by one. The
                                    // result is cast to short?.
                                    device.Cash_In_5 = (short?)(device.Cash_In_5 == null ? 1 : (device.Cash_In_5 + 1));
                                    UpPaper=new ServiceFactory().CreateDataService().UpdateDevice(device);
                                }
                              
                                // If saving the counter fails, the loop is stopped (bo false), one
                                // line is appended to UpDate/UDate.txt to record the note, and
                                // UpPaper is set back to true. After that, Polling can settle with
                                // whatever total has been reached.
                                if(!UpPaper)
                                {
                                    bo = false;
                                    if (!System.IO.File.Exists("UpDate/UDate.txt"))
                                    {

                                        FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                        StreamWriter write = new StreamWriter(fs);
                                        write.WriteLine("SelfServiceDevice_UpdateDevice,Cash_In_5=" + 1);
                                        write.Close();
                                        fs.Close();
                                    }
                                    else
                                    {
                                        FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                        StreamWriter write = new StreamWriter(fs);
                                        write.WriteLine("SelfServiceDevice_UpdateDevice,Cash_In_5=" + 1);
                                        write.Close();
                                        fs.Close();

                                    }
                                    UpPaper = true;
                                }
                                
                                // The received label is raised by the note value on the UI thread,
                                // apart from PaperCon.
                                this.AmountReceived.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 5).ToString();
                                }));
                                // For 5 and 20 notes PaperCon is raised after the device update;
                                // for 10 notes it is raised before.
                                PaperCon = PaperCon + 5;
                               
                            }

                            else if (aera_Return.Data[1] == 0x03)//十元
                            {
                                // Ten-yuan note: same steps as the five-yuan case, but the
                                // Cash_In_10 counter is used.
                                if (_payRocord != null)
                                {
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "存入 一张十元纸币");
                                }
                                else
                                {
                                    Log("存入 一张十元纸币");
                                }
                                UpPaper = false;
                                Paper10 = Paper10 + 1;
                                PaperCon = PaperCon + 10;
                                if (device != null)
                                {
                                    device.Cash_In_10 = (short?)(device.Cash_In_10 == null ? 1 : (device.Cash_In_10 + 1));
                                    UpPaper=new ServiceFactory().CreateDataService().UpdateDevice(device);
                                }
                                if(!UpPaper)
                                {
                                    bo = false;
                                    if (!System.IO.File.Exists("UpDate/UDate.txt"))
                                    {

                                        FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                        StreamWriter write = new StreamWriter(fs);
                                        write.WriteLine("SelfServiceDevice_UpdateDevice,Cash_In_10=" + 1);
                                        write.Close();
                                        fs.Close();
                                    }
                                    else
                                    {
                                        FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                        StreamWriter write = new StreamWriter(fs);
                                        write.WriteLine("SelfServiceDevice_UpdateDevice,Cash_In_10=" + 1);
                                        write.Close();
                                        fs.Close();

                                    }
                                    UpPaper = true;
                                }
                                
                                this.AmountReceived.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDecimal(AmountReceived.Content) + 10).ToString();
                                }));

                            }

                            else if (aera_Return.Data[1] == 0x04)//二十元
                            {
                                // Twenty-yuan note: same steps, but the Cash_In_20 counter is
                                // used.
                                if (_payRocord != null)
                                {
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "存入 一张二十元纸币");
                                }
                                else
                                {
                                    Log("存入 一张二十元纸币");
                                }
                                UpPaper = false;
                                Paper20 = Paper20 + 1;
                                if (device != null)
                                {
                                    device.Cash_In_20 = (short?)(device.Cash_In_20 == null ? 1 : (device.Cash_In_20 + 1));
                                    UpPaper=new ServiceFactory().CreateDataService().UpdateDevice(device);
                                }
                                
                                if(!UpPaper)
                                {
                                    bo = false;
                                    if (!System.IO.File.Exists("UpDate/UDate.txt"))
                                    {

                                        FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                        StreamWriter write = new StreamWriter(fs);
                                        write.WriteLine("SelfServiceDevice_UpdateDevice,Cash_In_20=" + 1);
                                        write.Close();
                                        fs.Close();
                                    }
                                    else
                                    {
                                        FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                        StreamWriter write = new StreamWriter(fs);
                                        write.WriteLine("SelfServiceDevice_UpdateDevice,Cash_In_20=" + 1);
                                        write.Close();
                                        fs.Close();

                                    }
                                    UpPaper = true;
                                }
                                
                                this.AmountReceived.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDecimal(AmountReceived.Content) + 20).ToString();
                                }));
                                PaperCon = PaperCon + 20;
                            }
                          
                        }
                       
                        // Runs after every poll, whether or not a note was taken. For example,
                        // with Coins 2, PaperCon 25 and receivable 27, the total of 27 meets the
                        // receivable and the acceptor is stopped.
                        ReceivableAmount.Dispatcher.Invoke(new Action(() =>
                            {
                                if (Coins + PaperCon >= Convert.ToDecimal(ReceivableAmount.Content))
                                {
                                    // Six zero bytes switch acceptance off before the loop flag is
                                    // cleared.
                                    CCNET.Answer stopAnswer = PaperSerial.Icnet.RunCommand(CCNETCommand.EnableBillTypes, new byte[6]);
                                    bo = false;
                                    // Clearing bo and setting UpPaper true together meet Polling's
                                    // entry test, provided UpCoins is true and XunH is false.
                                    UpPaper = true;
                                }
                            }));
                        

                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception in the acceptor loop logs the message and, on the UI thread,
                // prints the state, shows a message and returns to Default.xaml.
                Log("纸币设备异常："+ex.Message);
                this.Dispatcher.Invoke(new Action(() =>
                {
                    PrintCurrentState();
                    ShowMessageBox("纸币设备异常，凭着打印小票\r\n请联系客服！！");
                    string uri = string.Format("\\Default.xaml");//异常了就直接返回到首页
                    _ns.Navigate(new Uri(uri, UriKind.Relative));
                }));
                
            }          
        }
        #endregion
    }
}
