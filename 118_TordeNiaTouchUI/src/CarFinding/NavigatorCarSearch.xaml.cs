/*
 * Drives a touch-screen page for finding a parked car by plate, by parking-space name or by a
 * two-hour time slot, then opens a ParkLotList page with the matching ParkLot records. Page_Loaded
 * builds an on-screen UserKeyBoard whose key callback edits txtPlate. InitUI then reads three
 * touch app settings, hides the disabled mode buttons and simulates a click on the first enabled
 * one. The mode handlers store the chosen mode in the shared DeviceContext.Current.FindPlate ("0"
 * plate, "2" space), and both SearchPark_Click and the keyboard's Enter key branch on that value.
 * The time-slot mode swaps the keyboard panel for a grid of generated hour buttons.
 */
namespace TordeNia.Touch.UI.CarFinding
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using TordeNia.Common.Log;
    using TordeNia.Touch.Models;
    using TordeNia.Touch.Services;
    using TordeNia.Touch.UI.UserControls;
    using TordeNia.Touch.UI.ViewModels;

    /// <summary>
    /// Interaction logic for NavigatorCarSearch.xaml
    /// </summary>
    public partial class NavigatorCarSearch : Page
    {
        /// <summary>
        /// Shared by every instance of the page and written only through the static Log helper.
        /// </summary>
        private static readonly ILog log = new ServiceFactory().CreateLog();

        /// <summary>
        /// Created in InitPlate and used by InitUI and the plate and space handlers, so InitPlate
        /// must run first; Page_Loaded keeps that order.
        /// </summary>
        private UserKeyBoard _userKeyBoard;

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigatorCarSearch"/> class.
        /// </summary>
        public NavigatorCarSearch()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The search_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void SearchPark_Click(object sender, RoutedEventArgs e)
        {
            if (DeviceContext.Current.FindPlate == "0")
            {
                // Plate search needs more than four characters: a five-character entry searches,
                // while a four-character one only turns the plate label red.
                if (this.txtPlate.Text.Length > 4)
                {
                    Log("车牌寻车搜索字符：" + this.txtPlate.Text);
                    IEnumerable<ParkLot> parkLots = new ServiceFactory().CreateDataService().FindPlateFX(this.txtPlate.Text);
                    int _Count = new ServiceFactory().CreateDataService().GetTermialToParklotPathCount();
                    // With no terminal-to-parking-lot paths, the group search replaces the plate
                    // results, but only when it returns at least one lot; otherwise the
                    // FindPlateFX result is kept even if it is empty.
                    if (_Count == 0)
                    {
                        IEnumerable<ParkLot> _ListR = new ServiceFactory().CreateDataService().FindPlateInGroup(this.txtPlate.Text);
                        if (_ListR != null && _ListR.Any())
                        {
                            parkLots = _ListR;
                        }
                    }
                    var page = new ParkLotList(parkLots);
                    // Without a hosting navigation container the search still runs but no page is
                    // shown.
                    if (this.NavigationService != null) this.NavigationService.Navigate(page);
                }
                else
                {
                    this.parkPlate1.Foreground = System.Windows.Media.Brushes.Red;
                    return;
                }
            }
            else if (DeviceContext.Current.FindPlate == "2")
            {
                // On this path space search accepts two or more characters.
                if (this.txtPlate.Text.Length > 1)
                {
                    Log("车位寻车搜索字符：" + this.txtPlate.Text);
                    IEnumerable<ParkLot> parkLots = new ServiceFactory().CreateDataService().FindByLotName(this.txtPlate.Text);

                    int _Count = new ServiceFactory().CreateDataService().GetTermialToParklotPathCount();
                    // Same fallback as plate mode, using the group-name lookup in place of the
                    // lot-name results when it finds any.
                    if (_Count == 0)
                    {
                        IEnumerable<ParkLot> _ListR = new ServiceFactory().CreateDataService().FindByGroupName(this.txtPlate.Text);
                        if (_ListR != null && _ListR.Any())
                        {
                            parkLots = _ListR;
                        }
                    }
                    var page = new ParkLotList(parkLots);
                    if (this.NavigationService != null) this.NavigationService.Navigate(page);
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// 车牌查找
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnParkSearch_Click(object sender, RoutedEventArgs e)
        {
            this._userKeyBoard.SetLine2DisableButton(new List<string>() { "I", "O" });
            this.txtPlate.Text = "";
            this.ParkKeys.Visibility = Visibility.Visible;
            this.NullCode.Visibility = Visibility.Collapsed;
            // The active mode's button is widened to 180 and the other two set to 150, which marks
            // the current mode on screen.
            this.btnParkSearch.Width = 180;
            this.btnParklot.Width = 150;
            this.btnNullPark.Width = 150;
            // Later searches branch on FindPlate, so it must be set here; the scan map and display
            // ids are cleared because this search starts from the touch screen.
            DeviceContext.Current.FindPlate = "0";
            DeviceContext.Current.SearchSource = FindCarSource.TouchSearch;
            DeviceContext.Current.ScanMapId = "";
            DeviceContext.Current.ShowSuId = "0";
            this.parkPlate.Visibility = Visibility.Visible;
            this.parkPlate1.Visibility = Visibility.Visible;
            this.parkSpaces.Visibility = Visibility.Collapsed;
            this.parkSpaces1.Visibility = Visibility.Collapsed;

            var filePath = "voice/请输入您的车牌号码.wav";
            var player = new System.Media.SoundPlayer(filePath);
            // SoundPlayer.Play loads and plays the relative wav path on another thread, so the
            // handler returns without waiting for the prompt to finish.
            player.Play();
        }
        // 停车场车位查找
        /// <summary>
        /// 车位查找
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnParklot_Click(object sender, RoutedEventArgs e)
        {
            this._userKeyBoard.SetLine2DisableButton(null);
            this.txtPlate.Text = "";
            this.ParkKeys.Visibility = Visibility.Visible;
            this.NullCode.Visibility = Visibility.Collapsed;
            this.parkPlate.Visibility = Visibility.Collapsed;
            this.parkPlate1.Visibility = Visibility.Collapsed;
            this.parkSpaces.Visibility = Visibility.Visible;
            this.parkSpaces1.Visibility = Visibility.Visible;
            this.btnParkSearch.Width = 150;
            this.btnParklot.Width = 180;
            this.btnNullPark.Width = 150;
            // Mode "2" makes SearchPark_Click and the Enter key use the lot-name search.
            DeviceContext.Current.FindPlate = "2";
            DeviceContext.Current.SearchSource = FindCarSource.TouchSearch;
            DeviceContext.Current.ScanMapId = "";
            DeviceContext.Current.ShowSuId = "0";

            var filePath = "voice/请输入您的车位号码.wav";
            var player = new System.Media.SoundPlayer(filePath);
            player.Play();
        }

        /// <summary>
        /// 键盘初始化页面
        /// </summary>
        private void InitPlate()
        {
        // Both branches create a fresh UserKeyBoard, replacing any earlier one.
        if (DeviceContext.Current.FindPlate == "1")
                this._userKeyBoard = new UserKeyBoard();
            else
            {
                this._userKeyBoard = new UserKeyBoard();
                if (this.txtPlate.Text.Length == 1) this._userKeyBoard.OkButton.IsEnabled = false;
            }
            // The callback gets one char per key: backspace removes the last character, bell
            // clears the field, carriage return runs the search, and anything else is appended.
            this._userKeyBoard.SetAction(
                c =>
                {
                    if (c == '\b')
                    {
                        // Ignoring backspace on empty text keeps Substring from getting a negative
                        // length.
                        if (this.txtPlate.Text.Length == 0) return;
                        this.txtPlate.Text = this.txtPlate.Text.Substring(0, this.txtPlate.Text.Length - 1);
                    }
                    else if (c == '\a')
                    {
                        this.txtPlate.Text = "";
                    }
                    else if (c == '\r')
                    {
                        try
                        {
                            // OK is disabled before searching to block a double tap, and is
                            // enabled again when the handler ends.
                            this._userKeyBoard.OkButton.IsEnabled = false;
                            // Enter repeats the mode checks without the group fallback; in mode
                            // "2" it needs more than two characters, so "A12" searches while "A1"
                            // returns with no feedback.
                            if (DeviceContext.Current.FindPlate == "2")
                            {
                                if (this.txtPlate.Text.Length > 2)
                                {
                                    Log("车位寻车搜索字符：" + this.txtPlate.Text);
                                    IEnumerable<ParkLot> parkLots = new ServiceFactory().CreateDataService().FindByLotName(this.txtPlate.Text);
                                    var page = new ParkLotList(parkLots);
                                    this.NavigationService.Navigate(page);
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                // Every mode other than "2" needs more than four characters; "0"
                                // runs the plate search and any other value the full-plate lookup.
                                if (this.txtPlate.Text.Length > 4)
                                {
                                    if (DeviceContext.Current.FindPlate == "0")
                                    {
                                        Log("车牌寻车搜索字符：" + this.txtPlate.Text);
                                        IEnumerable<ParkLot> parkLots = new ServiceFactory().CreateDataService().FindPlateFX(this.txtPlate.Text);
                                        var page = new ParkLotList(parkLots);
                                        this.NavigationService.Navigate(page);
                                    }
                                    else
                                    {
                                        Log("缴费寻车搜索字符：" + this.txtPlate.Text);
                                        IEnumerable<ParkLot> parkLots = new ServiceFactory().CreateDataService().FindByFullPlate(this.txtPlate.Text);
                                        var page = new ParkLotList(parkLots);
                                        this.NavigationService.Navigate(page);

                                    }
                                }
                                else
                                {
                                    this.parkPlate1.Foreground = System.Windows.Media.Brushes.Red;
                                    return;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Search or navigation failures are shown to the user and the stack
                            // trace is logged; the finally block re-enables OK even after the
                            // early returns above.
                            MessageBox.Show(ex.Message);
                            Log(ex.StackTrace);
                        }
                        finally
                        {
                            this._userKeyBoard.OkButton.IsEnabled = true;
                        }
                    }
                    else
                    {
                        // The cap is txtPlate.MaxLength but never below six: with MaxLength 0,
                        // which WPF treats as no limit, input stops at 6 characters, and with
                        // MaxLength 8 it stops at 8.
                        int Coont=txtPlate.MaxLength < 6 ? 6 : txtPlate.MaxLength;
                        if (this.txtPlate.Text.Length < Coont)
                        {
                            this.txtPlate.Text += c;
                        }
                    }
                });
            // Clearing first leaves exactly one keyboard in the panel when the page loads again.
            this.plKeys.Children.Clear();
            this.plKeys.Children.Add(this._userKeyBoard);
        }

        /// <summary>
        /// 缓存日志
        /// </summary>
        /// <param name="arg">The arg.</param>
        private static void Log(string arg)
        {
            // Placeholder 1 puts a millisecond timestamp before the message text, and the line
            // ends with CRLF.
            var msg = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(msg);
        }

        /// <summary>
        /// The page_ loaded.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Cleared before the keyboard is built, so a search from a previous visit is not
            // carried over.
            this.txtPlate.Text = "";
            this.InitPlate();
            // The mode is reset to "0" before InitUI's simulated click, which may then select "2".
            DeviceContext.Current.FindPlate = "0";
            this.InitUI();
        }

        /// <summary>
        /// 功能初始化
        /// </summary>
        private void InitUI()
        {
            // Sets the plate-mode layout as the default before any mode button is clicked.
            this._userKeyBoard.SetLine2DisableButton(new List<string>() { "I", "O" });
            this.ParkKeys.Visibility = Visibility.Visible;
            this.NullCode.Visibility = Visibility.Collapsed;
            this.parkPlate.Visibility = Visibility.Visible;
            this.parkPlate1.Visibility = Visibility.Visible;
            this.parkSpaces.Visibility = Visibility.Collapsed;
            this.parkSpaces1.Visibility = Visibility.Collapsed;
            this.btnParkSearch.Width = 180;
            this.btnParklot.Width = 150;
            this.btnNullPark.Width = 150;
            // A setting enables its mode only when it is exactly "1"; any other value hides that
            // button.
            var service = new ServiceFactory().CreateDataService();
            bool b1 = service.GetTouchAppSetting("IsPlateSearch") == "1";// 车牌查找
            bool b2 = service.GetTouchAppSetting("IsLotSearch") == "1";// 车位查找
            bool b3 = service.GetTouchAppSetting("IsNullSearch") == "1";// 车辆定位

            if (!b1)
                this.btnParkSearch.Visibility = Visibility.Collapsed;
            if (!b2)
                this.btnParklot.Visibility = Visibility.Collapsed;
            if (!b3)
                this.btnNullPark.Visibility = Visibility.Collapsed;
            // The simulated click picks the first enabled mode in the order plate, space, time;
            // when all three are off no handler runs and the plate layout above stays, with
            // FindPlate still "0".
            if (b1)
                this.btnParkSearch.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            else if (b2)
                this.btnParklot.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            else if (b3)
                this.btnNullPark.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }

        /// <summary>
        /// 空牌查找
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnNullPark_Click(object sender, RoutedEventArgs e)
        {
            // Time-slot mode hides the keyboard panel and leaves FindPlate unchanged.
            this.txtPlate.Text = "";
            this.btnParkSearch.Width = 150;
            this.btnParklot.Width = 150;
            this.btnNullPark.Width = 180;
            this.ParkKeys.Visibility = Visibility.Collapsed;
            this.NullCode.Visibility = Visibility.Visible;
            InitTime();
        }

        /// <summary>
        /// 页面初始化
        /// </summary>
        private void InitTime()
        {
            // Cleared so that repeated clicks do not stack duplicate buttons.
            this.gridHours.Children.Clear();
            for (int i = 0; i < 24; i++)
            {
                // Only even hours make buttons, so twelve are built, labelled "0:00～2:00" through
                // "22:00～24:00".
                if (i % 2 == 0)
                {
                    var hours = i + ":00～" + (i + 2) + ":00";
                    var btn = new Button { Content = hours };
                    btn.Style = (Style)this.FindResource("Time_Button");
                    // btn and hours are declared inside the loop body, so each handler captures
                    // its own button and label, and the label string is what FindByHour receives.
                    btn.Click += (sender, e) =>
                    {
                        var hour = ((Button)sender).Content;
                        try
                        {
                            // Disabling the button blocks repeat taps during the search; finally
                            // re-enables it on success or failure.
                            btn.IsEnabled = false;
                            var sr = new ServiceFactory().CreateDataService().FindByHour(hours);
                            var page = new ParkLotList(sr);
                            this.NavigationService.Navigate(page);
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
                   
                    this.gridHours.Children.Add(btn);
                }
            }
        }
    }
}
