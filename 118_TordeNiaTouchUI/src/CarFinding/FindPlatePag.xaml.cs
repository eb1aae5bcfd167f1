/*
 * Backs a kiosk page for finding a parked car, with its behaviour chosen by
 * DeviceContext.Current.FindPlate. In mode "0" the page searches by plate with FindPlateFX, in "2"
 * it searches by parking-space name with FindByLotName, and in "1" it looks up a full plate for
 * payment or shows a QR code for cars without a plate. Every successful lookup navigates to a
 * ParkLotList built from the results. On the QR path, ShowCode starts a background thread that
 * polls a notice table each second for a scanned plate. Clearing the shared PaperSerial.QRCodePoll
 * flag, or starting a newer thread, ends that loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using TordeNia.Common.Log;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.UserControls;
using System.Configuration;
using TordeNia.Touch.Common;
using Newtonsoft.Json.Linq;
using TordeNia.Touch.Serial;
using TordeNia.Touch.UI.ViewModels;

namespace TordeNia.Touch.UI.CarFinding
{
    /// <summary>
    /// FindPlatePag.xaml 的交互逻辑
    /// </summary>
    public partial class FindPlatePag : Page
    {
        /// <summary>
        /// Set once the QR code has been fetched, so later taps on the null-plate payment button
        /// reuse the shown code instead of asking the cloud service again; reset to false on Loaded
        /// only in mode "1", and when switching back to plate entry.
        /// </summary>
        private bool Codedisplay = false;//防止每次点击直接缴费都调用云接口

        /// <summary>
        /// Static, so one log writer is shared by every instance of the page and by the static Log
        /// helper.
        /// </summary>
        private static readonly ILog log = new ServiceFactory().CreateLog();
        /// <summary>
        /// The polling thread that is currently allowed to run; ConfirmOrder exits once this field
        /// points to another thread, so each new ShowCode call retires older loops.
        /// </summary>
        private Thread thrOrder;
        /// <summary>
        /// 用户自定义键盘
        /// </summary>
        private UserKeyBoard _userKeyBoard;

        public FindPlatePag()
        {
            InitializeComponent();
            // Loaded fires each time the page is shown, including on back navigation, so the page
            // is reset to a clean state each time.
            Loaded += Navigator_Loaded;
            // Clearing the static flag when the page is left stops any ConfirmOrder loop still
            // running for it.
            Unloaded += (s, e) => PaperSerial.QRCodePoll = false;
            // Mode "1" has no use for the plate/time toggle, so it is hidden from construction
            // onward.
            if (DeviceContext.Current.FindPlate == "1")
            {
                FindPlate.Visibility = Visibility.Hidden;
                FindNull.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Resets the page state: clears the red error colour and the typed text, then sets
        /// visibility per mode; any other mode value leaves most elements as the XAML sets them.
        /// </summary>
        private void Navigator_Loaded(object sender, RoutedEventArgs e)
        {
            parkPlate1.Foreground = Brushes.Black;
            ErWei.Visibility = Visibility.Hidden;
            txtPlate.Text = ""; GdPlate.Visibility = Visibility.Visible; GdTime.Visibility = Visibility.Hidden;
            DirectPayment.Visibility = Visibility.Hidden;
            if (DeviceContext.Current.FindPlate == "0")
            {
                PlatePayment.Visibility = Visibility.Hidden;
                NullPayment.Visibility = Visibility.Hidden;
                FindPlate.Visibility = Visibility.Hidden;
                FindNull.Visibility = Visibility.Visible;
                parkPlate.Visibility = Visibility.Visible;
                parkPlate1.Visibility = Visibility.Visible;
                parkSpaces.Visibility = Visibility.Hidden;
                parkSpaces1.Visibility = Visibility.Hidden; QrCodeTitle.Visibility = Visibility.Hidden; QrCodeByde.Visibility = Visibility.Hidden;
            }
            else if (DeviceContext.Current.FindPlate == "2")
            {
                PlatePayment.Visibility = Visibility.Hidden;
                NullPayment.Visibility = Visibility.Hidden;
                FindPlate.Visibility = Visibility.Hidden;
                FindNull.Visibility = Visibility.Hidden;
                parkSpaces.Visibility = Visibility.Visible;
                parkSpaces1.Visibility = Visibility.Visible;
                parkPlate.Visibility = Visibility.Hidden;
                parkPlate1.Visibility = Visibility.Hidden; QrCodeTitle.Visibility = Visibility.Hidden; QrCodeByde.Visibility = Visibility.Hidden;
            }
            else if (DeviceContext.Current.FindPlate == "1")
            {
                DirectPayment.Visibility = Visibility.Visible;
                PlatePayment.Visibility = Visibility.Hidden;
                NullPayment.Visibility = Visibility.Visible;
                FindPlate.Visibility = Visibility.Hidden;
                FindNull.Visibility = Visibility.Hidden;
                parkPlate.Visibility = Visibility.Visible;
                parkPlate1.Visibility = Visibility.Visible;
                parkSpaces.Visibility = Visibility.Hidden;
                parkSpaces1.Visibility = Visibility.Hidden;
                QrCodeTitle.Visibility = Visibility.Hidden;
                QrCodeByde.Visibility = Visibility.Hidden;
                // Forces the next null-plate tap to fetch a fresh QR code after the page is shown
                // again.
                Codedisplay = false;
            }
            //重新绘制键盘
            InitPlate();

            InitTime();
        }

        private void InitTime()
        {
            gridHours.Children.Clear();
            // Builds 24 hour buttons labelled 0 to 23; the click handler only disables the button
            // and enables it again.
            for (int i = 0; i < 24; i++)
            {
                var btn = new Button { Content = i };
                btn.Style = (Style)FindResource("Time_Button");
                btn.Click += (sender, e) =>
                {
                    var hour = ((Button)sender).Content;

                    try
                    {
                        btn.IsEnabled = false;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        Log(ex.StackTrace);
                    }
                    finally
                    {
                        btn.IsEnabled = true;
                    }
                };
                gridHours.Children.Add(btn);
            }
        }

        private void InitPlate()
        {
            // Mode "1" uses the keyboard's default constructor; the other modes pass the "查  询"
            // label and disable OK for text that is empty or only one character long.
            if (DeviceContext.Current.FindPlate == "1")
            {
                _userKeyBoard = new UserKeyBoard();
            }
            else
            {
                _userKeyBoard = new UserKeyBoard("查  询");
                if (string.IsNullOrWhiteSpace(txtPlate.Text))
                    _userKeyBoard.OkButton.IsEnabled = false;
                if (txtPlate.Text.Length == 1)
                    _userKeyBoard.OkButton.IsEnabled = false;
            }
            // The keyboard reports each key as a char: '\b' deletes the last character, '\r'
            // submits, and any other char is appended.
            _userKeyBoard.SetAction(c =>
            {
                if (c == '\b')
                {
                    if (txtPlate.Text.Length == 0) return;
                    txtPlate.Text = txtPlate.Text.Substring(0, txtPlate.Text.Length - 1);
                }
                else if (c == '\r')
                {
                    try
                    {
                        _userKeyBoard.OkButton.IsEnabled = false;
                        if (DeviceContext.Current.FindPlate == "2")
                        {
                            // Space search needs at least 3 characters, and shorter input is
                            // ignored without a prompt; plate search needs at least 5 characters,
                            // so "粤B12" (4 characters) only turns the prompt red.
                            if (txtPlate.Text.Length > 2)
                            {
                                Log("车位寻车搜索字符：" + txtPlate.Text);
                                var lots = new ServiceFactory().CreateDataService().FindByLotName(txtPlate.Text);
                                var list = new ParkLotList(lots);
                                // Only the space-search path removes the previous back entry
                                // before navigating.
                                NavigationService.RemoveBackEntry();
                                NavigationService.Navigate(list);
                            }
                        }
                        else
                        {
                            if (txtPlate.Text.Length > 4)
                            {
                                if (DeviceContext.Current.FindPlate == "0")
                                {
                                    Log("车牌寻车搜索字符：" + txtPlate.Text);
                                    var lots = new ServiceFactory().CreateDataService().FindPlateFX(txtPlate.Text);
                                    var list = new ParkLotList(lots);
                                    NavigationService.Navigate(list);
                                }
                                else
                                {
                                    Log("缴费寻车搜索字符：" + txtPlate.Text);
                                    var lots = new ServiceFactory().CreateDataService().FindByFullPlate(txtPlate.Text);
                                    var list = new ParkLotList(lots);
                                    NavigationService.Navigate(list);
                                }
                            }
                            else
                            {
                                parkPlate1.Foreground = Brushes.Red;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        Log(ex.StackTrace);
                    }
                    finally
                    {
                        // OK is re-enabled even after a failure; in modes other than "1" the check
                        // below then sets it again from whether the text is empty.
                        _userKeyBoard.OkButton.IsEnabled = true;
                    }
                }
                else
                {
                    // The cap is never below 6: a MaxLength of 0 (no limit for a WPF TextBox)
                    // gives 6, and a MaxLength of 8 gives 8.
                    var textBoxMaxLength = txtPlate.MaxLength < 6 ? 6 : txtPlate.MaxLength;
                    if (txtPlate.Text.Length < textBoxMaxLength)
                    {
                        txtPlate.Text += c;
                    }
                }
                // In mode "1" the OK button is not managed here and stays enabled.
                if (DeviceContext.Current.FindPlate != "1")
                {
                    if (string.IsNullOrWhiteSpace(txtPlate.Text))
                        _userKeyBoard.OkButton.IsEnabled = false;
                    else
                        _userKeyBoard.OkButton.IsEnabled = true;
                }
            });
            plKeys.Children.Clear();
            plKeys.Children.Add(_userKeyBoard);
        }

        /// <summary>
        /// Returns from the QR view to plate entry, stops the polling loop through the shared flag,
        /// clears Codedisplay, and passes "I" and "O" to the keyboard's SetLine2DisableButton.
        /// </summary>
        private void PlatePayment_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DirectPayment.Visibility = Visibility.Visible;
            PlatePayment.Visibility = Visibility.Hidden;
            NullPayment.Visibility = Visibility.Visible;
            ErWei.Visibility = Visibility.Hidden;
            GdPlate.Visibility = Visibility.Visible;
            parkSpaces.Visibility = Visibility.Hidden;
            parkSpaces1.Visibility = Visibility.Hidden;
            parkPlate1.Visibility = Visibility.Visible;
            parkPlate.Visibility = Visibility.Visible;
            QrCodeTitle.Visibility = Visibility.Hidden; QrCodeByde.Visibility = Visibility.Hidden;
            PaperSerial.QRCodePoll = false;
            Codedisplay = false;
            _userKeyBoard.SetLine2DisableButton(new List<string> { "I", "O" });
        }

        /// <summary>
        /// Switches to the QR view; the device is looked up from the "wsNo" app setting, and a code
        /// is requested only when none is shown yet.
        /// </summary>
        private void NullPayment_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DirectPayment.Visibility = Visibility.Hidden;
            PlatePayment.Visibility = Visibility.Visible;
            NullPayment.Visibility = Visibility.Hidden;
            ErWei.Visibility = Visibility.Visible;
            GdPlate.Visibility = Visibility.Hidden;
            GdTime.Visibility = Visibility.Hidden;
            parkSpaces.Visibility = Visibility.Hidden;
            parkSpaces1.Visibility = Visibility.Hidden;
            QrCodeTitle.Visibility = Visibility.Visible; QrCodeByde.Visibility = Visibility.Visible;
            if (!Codedisplay)
            {
                string WsNo = ConfigurationManager.AppSettings["wsNo"];
                Model_SelfServiceDevice model = new ServiceFactory().CreateDataService().FindSelfDevice(WsNo);
                ShowCode(model.DeviceID.ToString());
                Codedisplay = true;
            }
        }
        /// <summary>
        /// 生成二维码
        /// </summary>
        private void ShowCode(string DeviceID)
        {
            // Reads ChargeUrl and sign from the touch app settings and asks the cloud service for
            // a code for this device; when Status is false nothing is shown and no polling starts,
            // and any exception is only logged.
            try
            {
                IDataService service = new ServiceFactory().CreateDataService();
                string ChargeUrl = service.GetTouchAppSetting("ChargeUrl");
                string sign = service.GetTouchAppSetting("sign");
               
                ResJsonPacket rs = CaCenterUtil.SelfFindCarQrcode(ChargeUrl, sign, DeviceID);
                if (rs.Status)
                {
                    JObject jdata = (JObject)rs.Data;
                    System.Drawing.Bitmap ErWeiMa = QRCodeUtil.CreateQRCodeImg(jdata["qrcode"].ToString(), 4);
                    // The bitmap is built on the calling thread, and the image source is assigned
                    // through the Dispatcher.
                    ErWei.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        ErWei.Source = ImageConvertHelper.ConvertBitmapToImageSource(ErWeiMa);
                    }));

                    // Deletes earlier notices for this device before polling starts, so an old row
                    // is not taken as a new scan; single quotes in the id are doubled.
                    string sql = "delete from  Pub_CloudAsyncNotice where NoticeKey='" + (DeviceID ?? string.Empty).Replace("'", "''") + "'";
                    bool b = new ServiceFactory().CreateDataService().ExcuteSqlTxt(sql);
                    // The flag has to be set before the thread starts, or the loop condition would
                    // end the thread at once.
                    PaperSerial.QRCodePoll = true;
                    JObject jo = new JObject();
                    jo["DeviceID"] = DeviceID;
                    // A background thread does not keep the process alive when the app closes.
                    thrOrder = new Thread(new ParameterizedThreadStart(ConfirmOrder))
                    {
                        IsBackground = true
                    };
                    thrOrder.Start(jo);
                }
            }
            catch (Exception ex)
            {
                Log(ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs on the polling thread and receives a JObject holding DeviceID; it reads the type
        /// "1" notice for that device once per second until a plate appears or the loop is
        /// cancelled.
        /// </summary>
        private void ConfirmOrder(object obj)
        {
            JObject jo = (JObject)obj;
            string sql = "select NoticeContent  from  Pub_CloudAsyncNotice where NoticeKey='" + jo["DeviceID"].ToString().Replace("'", "''") + "' and NoticeType='1'";
            // The loop runs only while the shared flag is set and this thread is still the one
            // recorded in thrOrder.
            while (PaperSerial.QRCodePoll && thrOrder == Thread.CurrentThread)
            {
                Thread.Sleep(1000);
                string plate = new ServiceFactory().CreateDataService().ExcuteSqlOneValue(sql);
                if (!string.IsNullOrEmpty(plate))
                {
                    Log("扫码成功车牌号：" + plate);
                    // Clearing the flag before dispatching makes this the loop's last pass.
                    PaperSerial.QRCodePoll = false;
                    // The lookup and navigation are marshalled to the UI thread; the plate read
                    // from the notice is passed to FindNullPlate.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        var lots = new ServiceFactory().CreateDataService().FindNullPlate(plate);
                        var list = new ParkLotList(lots);
                        NavigationService.Navigate(list);
                    }));
                }
            }
        }

        /// <summary>
        /// Shows the plate-entry grid and offers the other toggle; the space labels are hidden in
        /// both states.
        /// </summary>
        private void FindPlate_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            FindPlate.Visibility = Visibility.Hidden;
            FindNull.Visibility = Visibility.Visible;
            GdPlate.Visibility = Visibility.Visible;
            GdTime.Visibility = Visibility.Hidden;
            parkSpaces.Visibility = Visibility.Hidden;
            parkSpaces1.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The reverse of the handler above: hides plate entry and shows the hour grid.
        /// </summary>
        private void FindNull_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            FindPlate.Visibility = Visibility.Visible;
            FindNull.Visibility = Visibility.Hidden;
            GdPlate.Visibility = Visibility.Hidden;
            GdTime.Visibility = Visibility.Visible;
            parkSpaces.Visibility = Visibility.Hidden;
            parkSpaces1.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Prefixes each message with a "yyyy-MM-dd HH:mm:ss.fff" timestamp, with no separator, and
        /// ends it with CRLF.
        /// </summary>
        private static void Log(string arg)
        {
            var buff = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(buff);
        }

        /// <summary>
        /// The mode "1" payment button applies the same five-character minimum and FindByFullPlate
        /// lookup as submitting from the keyboard.
        /// </summary>
        private void DirectPayment_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (txtPlate.Text.Length > 4)
            {
                Log("缴费寻车搜索字符：" + txtPlate.Text);
                var lots = new ServiceFactory().CreateDataService().FindByFullPlate(txtPlate.Text);
                var list = new ParkLotList(lots);
                NavigationService.Navigate(list);
            }
            else
            {
                parkPlate1.Foreground = Brushes.Red;
            }
        }

    }
}
