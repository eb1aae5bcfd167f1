/*
 * Runs a coin-payment session on a payment page. PayCash resets and polls the coin device through
 * NoteGiveChange. If the device answers, PayCash plays a voice prompt, shows the cash controls and
 * loops, polling every 50 ms and turning changes in the 21-byte credit reply into coin credits.
 * Each credited coin raises the running totals, the on-screen received amount and a counter in the
 * self-service device record, which is re-read on every poll and written back once per coin. If
 * the device does not answer, the bill acceptor is inhibited and the page returns to payment
 * choice, while any exception prints a receipt through PrintCurrentState and returns to the
 * default page.
 */
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Services;
using CCNET;
using System;
using System.Configuration;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace TordeNia.Touch.UI.Payment
{
    public partial class SeparateCashPayment : Page
    {
        /// <summary>
        /// Blocks with Thread.Sleep and routes every control change through Dispatcher.Invoke,
        /// which runs the action on the page's UI thread and waits for it to finish. Called on the
        /// UI thread itself, the polling loop would freeze the page.
        /// </summary>
        private void PayCash()
        {
            // Any exception from the device calls, the data service, the file writes or label
            // parsing lands in the catch below, which ends the session through the
            // receipt-and-home path.
            try
            {
                // Coins is the decimal total for this session, rising by 1 for each one-yuan coin
                // and by 0.5 for each half-yuan coin. Coins, Yuan and Jiao all restart from zero
                // each time PayCash runs, so totals never carry over between calls.
                Coins = new decimal(0);
                // XunH keeps the polling loop running. Within this method it is cleared only when
                // a poll reply is not 21 bytes long or when a device update in the single-step
                // branch fails.
                XunH = true;
                //加币机
                Yuan = 0;
                Jiao = 0;
                //识别器复位
                NoteGiveChange.NoteReset(5);
                //查询设备状态
                byte[] PollStu = NoteGiveChange.PoLL();
                // A null reply, or one of five bytes or fewer, counts as no connection. Any longer
                // reply lets the session continue whatever its contents.
                if (PollStu == null || PollStu.Length <= 5)
                {
                    ShowMessageBox("硬币器识别器连接失败！");
                    // This cleanup runs synchronously on the UI thread. It hides the cash image
                    // and loading indicator, sends Cash_Inhibit with six zero data bytes to the
                    // CCNET acceptor from PaperSerial.Icnet, clears bo, and returns to the payment
                    // choice page.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        ImgXianJin.Visibility = Visibility.Hidden;
                        _loading.Visibility = Visibility.Hidden;
                        ImgXianJin.Visibility = Visibility.Hidden;
                        Iccnet CapSer = PaperSerial.Icnet;
                        CCNET.CCNETCommand _command = CCNETCommand.Cash_Inhibit;
                        byte[] _data = new byte[6];
                        CCNET.Answer _answer = CapSer.RunCommand(_command, _data);
                        bo = false;
                        string pl = HttpHelper.UrlEncode(PlateNo, "GB2312");
                        _ns.RemoveBackEntry();
                        // Placeholder {1} takes _calcendtime and {0} takes the encoded plate, so
                        // the query reads strTime=<end time>&&plateNo=<plate> even though the
                        // plate is passed first.
                        string Ui = string.Format("/Payment/ChoicePayment.xaml?strTime={1}&&plateNo={0}", pl, this._calcendtime);
                        _ns.Navigate(new Uri(Ui, UriKind.Relative));
                    }));
                    // Returning here skips PollOff, the voice prompt and the polling loop
                    // entirely.
                    return;
                }
                // PollOff becomes true only once the start-up poll has passed the length check
                // above.
                PollOff = true;
                Log("硬币识别器启动成功,订单号" + _payRocord.orderNo);
                //播放语音：请投入足额金额
                if (player != null)
                {
                    // Stops a prompt still playing from an earlier call before the player field is
                    // replaced.
                    player.Stop();
                }
                // The wave file is resolved against the process working directory.
                // SoundPlayer.Play returns at once and plays on another thread, so the 300 ms
                // sleep below is the only pause before the controls appear.
                string path = "voice/请按提示投入足额金额.wav";
                player = new SoundPlayer(path);
                player.Play();
                System.Threading.Thread.Sleep(300);
                // Shows ButRen and the cash image and hides the loading indicator before the
                // device preparation below, so the payment screen is visible while those commands
                // run.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    ButRen.Visibility = Visibility.Visible;
                    ImgXianJin.Visibility = Visibility.Visible;
                    _loading.Visibility = Visibility.Hidden;
                }));
                // These three commands are sent in this order, after the reset and start-up poll
                // and before the first credit poll.
                byte[] results = NoteGiveChange.SelfCheck();
                byte[] KTResults = NoteGiveChange.Solenoid();
                byte[] ranHouStatus = NoteGiveChange.Inhibit(10);
                // wsNo picks this kiosk's device record. It is read once here and used to fetch
                // the record afresh on every poll.
                string wsNo2 = ConfigurationManager.AppSettings["wsNo"];
                // PollResultLast starts as 21 zero bytes, so on the first poll the difference at
                // byte 9 equals that byte's own value. A first reply with byte 9 equal to 1
                // already credits one coin.
                byte[] PollResultLast = new byte[21];
                // Each pass sleeps 50 ms, polls, reloads the device record and compares byte 9
                // with the previous reply. A difference of 1 reads byte 10 alone, 2 reads bytes 10
                // and 12, and 3 reads bytes 10, 12 and 14.
                while (XunH)
                {
                    // Sleeping before the poll, not after, keeps consecutive CreditPolling calls
                    // at least 50 ms apart even when a pass does no other work.
                    System.Threading.Thread.Sleep(50);
                    //轮训纸硬币状态,21个值,请求速度最快在50ms以上
                    byte[] PollResult = NoteGiveChange.CreditPolling();
                    // A reply of any other length ends the loop and the method, setting UpCoins
                    // and UpPaper true on the way out. A null reply throws on Length and goes to
                    // the catch path instead.
                    if (PollResult.Length != 21)
                    {
                        XunH = false;
                        UpCoins = true;
                        UpPaper = true;
                        return;
                    }
                    if (PollResult.Length == 21)
                    {
                        // The record is fetched anew on each pass, so each coin increments the
                        // counter as currently stored by the data service.
                        Model_SelfServiceDevice deviceinfo2 = new ServiceFactory().CreateDataService().FindSelfDevice(wsNo2);
                        if (deviceinfo2 == null)
                        {
                            // A missing record shows a message and returns from PayCash without
                            // clearing XunH or changing UpCoins.
                            ShowMessageBox("自助机编号配置错误");
                            return;
                        }
                        this.Dispatcher.Invoke(new Action(() =>
                    {
                    ReceivableAmount.Content = ReceivableAmount.Content;
                    }));

                        // The subtraction is done on ints. If byte 9 drops, for example from 6 to
                        // 2, the difference is negative and no coin is credited. A difference of 0
                        // or above 3 credits nothing either, but PollResultLast is still replaced.
                        if (PollResult[9] - PollResultLast[9] == 1)
                        {
                            // In this single-step branch, byte 10 equal to 1 is credited as one
                            // yuan and 2 or 3 as half a yuan. The two- and three-step branches
                            // accept only 3 for half a yuan.
                            if (PollResult[10] == 1)//一元
                            {
                                // UpCoins stays false from here until UpdateDevice returns, and
                                // then holds that call's result.
                                UpCoins = false;
                                Yuan += 1;
                                // Example: with Coins at 2.5, a one-yuan coin makes Coins 3.5 and
                                // Yuan rises by one. The AmountReceived label goes from "2.5" to
                                // "3.5".
                                Coins += 1;
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 1.0).ToString();
                                }));
                                if (_payRocord != null)
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "存入 一个一元硬币");
                                else
                                    Log("存入 一个一元硬币");

                                // A null Coin_Out_1 becomes 1 and any other value rises by one, so
                                // 7 becomes 8. The result is stored back as a short.
                                deviceinfo2.Coin_Out_1 = (short)(deviceinfo2.Coin_Out_1.HasValue ? deviceinfo2.Coin_Out_1 + 1 : 1);
                                // Each coin is written to the data service at once, with one
                                // UpdateDevice call per coin.
                                UpCoins = new ServiceFactory().CreateDataService().UpdateDevice(deviceinfo2);
                                // When the update fails, the loop is stopped and a line naming the
                                // field with an increment of 1 is added to UpDate/UDate.txt,
                                // keeping the uncounted coin on disk. The UpDate folder must
                                // already exist, or FileStream throws into the catch path.
                                if (!UpCoins)
                                {
                                    XunH = false;
                                    // Create is used when the file is missing and Append
                                    // otherwise. Both write the same single line.
                                    if (!File.Exists("UpDate/UDate.txt"))
                                    {
                                        FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                        StreamWriter sw = new StreamWriter(fs);
                                        sw.WriteLine("SelfServiceDevice_UpdateDevice,Coin_Out_1=" + 1);
                                        sw.Close();
                                        fs.Close();
                                    }
                                    else
                                    {
                                        FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                        StreamWriter sw = new StreamWriter(fs);
                                        sw.WriteLine("SelfServiceDevice_UpdateDevice,Coin_Out_1=" + 1);
                                        sw.Close();
                                        fs.Close();
                                    }
                                    // UpCoins is set back to true once the fallback line has been
                                    // written.
                                    UpCoins = true;
                                }
                            }
                            if (PollResult[10] == 3 || PollResult[10] == 2)//五角
                            {
                                UpCoins = false;
                                Jiao += 1;
                                // Convert.ToDecimal(0.5) is exactly 0.5, so Coins stays an exact
                                // multiple of 0.5; for example, 1.0 becomes 1.5.
                                Coins = Convert.ToDecimal(Coins) + Convert.ToDecimal(0.5);
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 0.5).ToString();
                                }));
                                if (_payRocord != null)
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "存入 一个五角硬币");
                                else
                                    Log("存入 一个五角硬币");

                                // Half-yuan coins are counted in Coin_Out_05 the same way, with
                                // null becoming 1.
                                deviceinfo2.Coin_Out_05 = (short)(deviceinfo2.Coin_Out_05.HasValue ? deviceinfo2.Coin_Out_05 + 1 : 1);
                                UpCoins = new ServiceFactory().CreateDataService().UpdateDevice(deviceinfo2);
                                // Same recovery as for one-yuan coins, except that the fallback
                                // line names Coin_Out_05; the loop is stopped here as well.
                                if (!UpCoins)
                                {
                                    XunH = false;
                                    if (!File.Exists("UpDate/UDate.txt"))
                                    {
                                        FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                                        StreamWriter sw = new StreamWriter(fs);
                                        sw.WriteLine("SelfServiceDevice_UpdateDevice,Coin_Out_05=" + 1);
                                        sw.Close();
                                        fs.Close();
                                    }
                                    else
                                    {
                                        FileStream fs = new FileStream("UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                                        StreamWriter sw = new StreamWriter(fs);
                                        sw.WriteLine("SelfServiceDevice_UpdateDevice,Coin_Out_05=" + 1);
                                        sw.Close();
                                        fs.Close();
                                    }
                                    UpCoins = true;
                                }
                            }
                        }
                        else if (PollResult[9] - PollResultLast[9] == 2)
                        {
                            // With a difference of 2, two coins are read from bytes 10 and 12. If
                            // byte 9 moves from 4 to 6 with byte 10 = 1 and byte 12 = 3, 1.5 is
                            // credited in total. Failed updates in this branch are neither written
                            // to the fallback file nor stop the loop.
                            if (PollResult[10] == 1)
                            {
                                UpCoins = false;
                                Yuan += 1;
                                Coins += 1;
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 1.0).ToString();
                                }));
                                if (_payRocord != null)
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "跳号2存入 一个一元硬币");
                                else
                                    Log("跳号2存入 一个一元硬币");

                                if (deviceinfo2 != null)
                                {
                                    deviceinfo2.Coin_Out_1 = (short)(deviceinfo2.Coin_Out_1.HasValue ? deviceinfo2.Coin_Out_1 + 1 : 1);
                                    UpCoins = new ServiceFactory().CreateDataService().UpdateDevice(deviceinfo2);
                                }
                            }
                            else if (PollResult[10] == 3)
                            {
                                UpCoins = false;
                                Jiao += 1;
                                Coins = Convert.ToDecimal(Coins) + Convert.ToDecimal(0.5);
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 0.5).ToString();
                                }));
                                if (_payRocord != null)
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "跳号2存入 一个五角硬币");
                                else
                                    Log("跳号2存入 一个五角硬币");

                                deviceinfo2.Coin_Out_05 = (short)(deviceinfo2.Coin_Out_05.HasValue ? deviceinfo2.Coin_Out_05 + 1 : 1);
                                UpCoins = new ServiceFactory().CreateDataService().UpdateDevice(deviceinfo2);
                            }
                            // Byte 12 is checked independently of byte 10, so it is still credited
                            // when byte 10 matched neither value.
                            if (PollResult[12] == 1)
                            {
                                UpCoins = false;
                                Yuan += 1;
                                Coins += 1;
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 1.0).ToString();
                                }));
                                if (_payRocord != null)
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "跳号2存入 一个一元硬币");
                                else
                                    Log("跳号2存入 一个一元硬币");

                                if (deviceinfo2 != null)
                                {
                                    deviceinfo2.Coin_Out_1 = (short)(deviceinfo2.Coin_Out_1.HasValue ? deviceinfo2.Coin_Out_1 + 1 : 1);
                                    UpCoins = new ServiceFactory().CreateDataService().UpdateDevice(deviceinfo2);
                                }
                            }
                            else if (PollResult[12] == 3)
                            {
                                UpCoins = false;
                                Jiao += 1;
                                Coins = Convert.ToDecimal(Coins) + Convert.ToDecimal(0.5);
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 0.5).ToString();
                                }));
                                if (_payRocord != null)
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "跳号2存入 一个五角硬币");
                                else
                                    Log("跳号2存入 一个五角硬币");

                                deviceinfo2.Coin_Out_05 = (short)(deviceinfo2.Coin_Out_05.HasValue ? deviceinfo2.Coin_Out_05 + 1 : 1);
                                UpCoins = new ServiceFactory().CreateDataService().UpdateDevice(deviceinfo2);
                            }
                        }
                        else if (PollResult[9] - PollResultLast[9] == 3)
                        {
                            // With a difference of 3, bytes 10, 12 and 14 are each read. Values 1,
                            // 1 and 3 credit 2.5, raising Yuan by two and Jiao by one.
                            if (PollResult[10] == 1)
                            {
                                UpCoins = false;
                                Yuan += 1;
                                Coins += 1;
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 1.0).ToString();
                                }));
                                if (_payRocord != null)
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "跳号3存入 一个一元硬币");
                                else
                                    Log("跳号3存入 一个一元硬币");

                                if (deviceinfo2 != null)
                                {
                                    deviceinfo2.Coin_Out_1 = (short)(deviceinfo2.Coin_Out_1.HasValue ? deviceinfo2.Coin_Out_1 + 1 : 1);
                                    UpCoins = new ServiceFactory().CreateDataService().UpdateDevice(deviceinfo2);
                                }
                            }
                            else if (PollResult[10] == 3)
                            {
                                UpCoins = false;
                                Jiao += 1;
                                Coins = Convert.ToDecimal(Coins) + Convert.ToDecimal(0.5);
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 0.5).ToString();
                                }));
                                if (_payRocord != null)
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "跳号3存入 一个五角硬币");
                                else
                                    Log("跳号3存入 一个五角硬币");

                                deviceinfo2.Coin_Out_05 = (short)(deviceinfo2.Coin_Out_05.HasValue ? deviceinfo2.Coin_Out_05 + 1 : 1);
                                UpCoins = new ServiceFactory().CreateDataService().UpdateDevice(deviceinfo2);
                            }
                            if (PollResult[12] == 1)
                            {
                                UpCoins = false;
                                Yuan += 1;
                                Coins += 1;
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 1.0).ToString();
                                }));
                                if (_payRocord != null)
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "跳号3存入 一个一元硬币");
                                else
                                    Log("跳号3存入 一个一元硬币");

                                if (deviceinfo2 != null)
                                {
                                    deviceinfo2.Coin_Out_1 = (short)(deviceinfo2.Coin_Out_1.HasValue ? deviceinfo2.Coin_Out_1 + 1 : 1);
                                    UpCoins = new ServiceFactory().CreateDataService().UpdateDevice(deviceinfo2);
                                }
                            }
                            else if (PollResult[12] == 3)
                            {
                                UpCoins = false;
                                Jiao += 1;
                                Coins = Convert.ToDecimal(Coins) + Convert.ToDecimal(0.5);
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 0.5).ToString();
                                }));
                                if (_payRocord != null)
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "跳号3存入 一个五角硬币");
                                else
                                    Log("跳号3存入 一个五角硬币");

                                deviceinfo2.Coin_Out_05 = (short)(deviceinfo2.Coin_Out_05.HasValue ? deviceinfo2.Coin_Out_05 + 1 : 1);
                                UpCoins = new ServiceFactory().CreateDataService().UpdateDevice(deviceinfo2);
                            }
                            // Byte 14 is examined only in this three-step branch.
                            if (PollResult[14] == 1)
                            {
                                UpCoins = false;
                                Yuan += 1;
                                Coins += 1;
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 1.0).ToString();
                                }));
                                if (_payRocord != null)
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "跳号3存入 一个一元硬币");
                                else
                                    Log("跳号3存入 一个一元硬币");

                                if (deviceinfo2 != null)
                                {
                                    deviceinfo2.Coin_Out_1 = (short)(deviceinfo2.Coin_Out_1.HasValue ? deviceinfo2.Coin_Out_1 + 1 : 1);
                                    UpCoins = new ServiceFactory().CreateDataService().UpdateDevice(deviceinfo2);
                                }
                            }
                            else if (PollResult[14] == 3)
                            {
                                UpCoins = false;
                                Jiao += 1;
                                Coins = Convert.ToDecimal(Coins) + Convert.ToDecimal(0.5);
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    AmountReceived.Content = (Convert.ToDouble(AmountReceived.Content) + 0.5).ToString();
                                }));
                                if (_payRocord != null)
                                    Log("车牌号：" + _payRocord.carno + "，订单号：" + _payRocord.orderNo + "跳号存入 一个五角硬币");
                                else
                                    Log("跳号存入 一个五角硬币");

                                deviceinfo2.Coin_Out_05 = (short)(deviceinfo2.Coin_Out_05.HasValue ? deviceinfo2.Coin_Out_05 + 1 : 1);
                                UpCoins = new ServiceFactory().CreateDataService().UpdateDevice(deviceinfo2);
                            }
                        }
                        // Every 21-byte reply that passed the device-record check is kept,
                        // whatever the difference was. The next comparison is therefore always
                        // against the immediately preceding reply.
                        PollResultLast = PollResult;
                    }
                }
                // Reached only after the loop condition turns false. The malformed-reply and
                // missing-record paths return from inside the loop and skip this pause.
                System.Threading.Thread.Sleep(80);
            }
            catch (Exception ex)
            {
                // The exception message is logged before any UI work, so it is recorded even if
                // the UI calls below fail.
                Log("硬币识别设备异常：" + ex.Message);
                // Receipt printing, the message and navigation all run on the UI thread, because
                // PrintCurrentState reads label contents.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    PrintCurrentState();
                    ShowMessageBox("硬币识别设备异常，凭着打印小票\r\n请联系客服！！");
                    // Returns to the default page through a relative URI.
                    string Ui = string.Format(@"\Default.xaml");
                    _ns.Navigate(new Uri(Ui, UriKind.Relative));
                }));
            }
        }
        /// <summary>
        /// Builds a receipt from the amounts currently on screen, prints it through SetPrint,
        /// stores an unfinished-payment event and plays the failure sound. It reads WPF labels, so
        /// it must run on the UI thread, as the catch path ensures through Dispatcher.Invoke.
        /// </summary>
        private void PrintCurrentState()
        {
            string wsno = ConfigurationManager.AppSettings["wsNo"];
            // This device record supplies WorkName for the receipt's device number field. It is
            // fetched separately from the record PayCash updates.
            Model_SelfServiceDevice deviceinfo2 = new ServiceFactory().CreateDataService().FindSelfDevice(wsno);
            // Every amount is copied as label text, so the receipt matches the screen exactly,
            // including the coin total in AmountReceived.
            PrintClass printClass = new PrintClass
            {
                CardNumber = txtCardNu.Content.ToString(),           //卡号
                CarNumber = txtCarNum.Content.ToString(),            //车号
                StartTime = dateStart.Content.ToString(),             //车辆驶入场库时间
                ChargeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                BrForPrice = txtQianMoney.Content.ToString(),         //欠费金额
                ShopPrice = MerchantDiscount.Content.ToString(),         //商户优惠
                MemberPrice = txtMember.Content.ToString(),           //会员优惠
                ReceiptsPrice = txtReceipt.Content.ToString()   ,     //实收优惠
                FoldPrice = ReceivableAmount.Content.ToString(),      //应收
                ReceivablesPrice = AmountReceived.Content.ToString(),       //加币机实收
                ShouldPrice = ShouldFindAmount.Content.ToString(),     //应找
                RealPrice = AmountFound.Content.ToString(),     //实找
                OnlyNumber = deviceinfo2.WorkName, //设备编号
                IsFoCoins = false
            };
            // The same PrintClass object supplies the amounts for the event description below, so
            // the receipt and the event agree.
            SetPrint(printClass);

            // The event records the user as source, this workstation's number, fixed type codes 2
            // and 5, and a description listing plate, amount receivable, amount received, change
            // due and change given.
            Model_Park_SelfServiceEvent SelfEvent = new Model_Park_SelfServiceEvent();
            SelfEvent.Source = "用户";
            SelfEvent.WorkStationNo = ConfigurationManager.AppSettings["wsNo"];
            SelfEvent.Type1 = 2;
            SelfEvent.Type2 = 5;
            SelfEvent.Description = "车牌号：" + txtCarNum.Content + "交费未完成，用户退出。应收金额：" + printClass.FoldPrice + ",实收金额：" + printClass.ReceivablesPrice + ",应找金额：" + printClass.ShouldPrice + ",实找金额：" + printClass.RealPrice;
            SelfEvent.CDateTime = DateTime.Now;
            bool yn = new ServiceFactory().CreateDataService().insertPark_Event(SelfEvent);
            // A local SoundPlayer is used here, leaving the page's player field untouched. Play
            // returns without waiting for the sound to finish.
            System.Media.SoundPlayer player = new SoundPlayer("voice/交费失败.wav");
            player.Play();
        }
    }
}
