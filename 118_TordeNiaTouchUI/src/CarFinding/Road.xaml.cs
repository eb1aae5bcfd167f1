/*
 * Shows a route map for finding a parked car, with pan, zoom and an idle timeout back to the home
 * page. On Loaded, Init parses the page URI. A trailing plateNo value and a settings lookup decide
 * whether the payment button appears, and the type and id values choose between a no-route message
 * and a RoadViewModel built from the plate or the map id. A one-second DispatcherTimer counts
 * _countSecond down from 150 and navigates to Default.xaml at zero; mouse presses, releases and
 * moves reset it. Dragging and zooming edit the Scale and Translate transforms held in the
 * ImageTransformResource group.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using TordeNia.Common.Log;
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.UserControls;
using TordeNia.Touch.UI.ViewModels;
using Newtonsoft.Json.Linq;

namespace TordeNia.Touch.UI.CarFinding
{
    /// <summary>
    /// Road.xaml 的交互逻辑
    /// </summary>
    public partial class Road : Page
    {
        /// <summary>
        /// Ticks once per second after Loaded. It is stopped and unhooked on unload, on timeout and
        /// when leaving for payment.
        /// </summary>
        private readonly DispatcherTimer _disTimer = new DispatcherTimer();
        /// <summary>
        /// Seconds left before returning to Default.xaml; mouse events on the map or page set it
        /// back to 150.
        /// </summary>
        private int _countSecond = 150;
        /// <summary>
        /// Drag state: set on left button down and cleared on up; _mPreviousMousePoint holds the
        /// last position relative to the dragged rectangle.
        /// </summary>
        private bool _mIsMouseLeftButtonDown = false;
        private Point _mPreviousMousePoint = new Point();
        /// <summary>
        /// _plateNo is the decoded plate number; _strUrl keeps the raw URL-encoded text so it can
        /// be forwarded unchanged to the payment page.
        /// </summary>
        private string _plateNo = "";
        private string _strUrl = "";
        private static readonly ILog log = new ServiceFactory().CreateLog();

        public Road()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler((object sender, RoutedEventArgs e) =>
            {
                // Init runs in Loaded, after layout, so bdContainer's ActualWidth and ActualHeight
                // are laid-out sizes rather than zero.
                this.Init();
                this._disTimer.Interval = new TimeSpan(0, 0, 0, 1);
                this._disTimer.Tick += new EventHandler(this.disTimer_Tick);
                this._disTimer.Start();
            });
        }

        private void Init()
        {
            try
            {
                var uri = NavigationService.CurrentSource;
                // The pattern captures everything after "plateNo=" to the end, so plateNo must be
                // the last parameter; e.g. "Road.xaml?type=2&plateNo=ABC123" gives "ABC123", and a
                // URI without it gives "".
                _strUrl = ZZhq(uri.ToString(), "plateNo=(.*?$)");
                Log(string.Format("寻车参数URL：{0}", _strUrl));
                //没有带出入参数
                if (!string.IsNullOrEmpty(_strUrl))
                {
                    //decode
                    _plateNo = HttpHelper.UrlDecode(_strUrl, "GB2312");
                    // The payment button is shown only when FindParkInDate returns at least one
                    // row for the decoded plate.
                    var serv = new ServiceFactory().CreateDataService();
                    var dtInPark = serv.FindParkInDate(_plateNo);
                    if (dtInPark == null || dtInPark.Rows.Count == 0)
                    {
                        NamePayment.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        NamePayment.Visibility = Visibility.Visible;
                    }
                }

                else
                {
                    NamePayment.Visibility = Visibility.Collapsed;
                }
                // Runs after the choice above so the PayOrFindCar setting can override it: "2"
                // hides the button, and a failed lookup forces it visible.
                IsShowPayBtn();
                // e.g. "Road.xaml?id=12&type=0" yields id "12" and type "0"; a missing key reads
                // as null, which falls to the id-based branch.
                var param = ParseUri(uri.ToString());
                if (param["type"] == "1")
                {
                    this.CenterText.Text = "未生成路线！";
                    this.CapLine.Visibility = Visibility.Collapsed;
                }
                else
                {
                    RoadViewModel vm;
                    // Type "2" builds the route from the plate number; any other type except "1"
                    // builds it from the map id.
                    if (param["type"] == "2")
                    {
                        vm = new RoadViewModel(_plateNo, param["type"], (int)bdContainer.ActualWidth,
                            (int)bdContainer.ActualHeight);
                        // The local vm keeps the view model alive, so the WeakReference's Target
                        // is that same instance.
                        this.DataContext = new WeakReference(vm).Target as RoadViewModel;
                    }
                    else
                    {
                        vm = new RoadViewModel(param["id"], param["type"], (int)bdContainer.ActualWidth,
                            (int)bdContainer.ActualHeight);
                        this.DataContext = new WeakReference(vm).Target as RoadViewModel;
                    }
                }

                // Reached only when nothing above throws; on an exception just the stack trace is
                // logged and the loading indicator keeps its state.
                _loading.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                Log(ex.StackTrace);
            }
        }

        private void IsShowPayBtn()
        {
            try
            {
                IDataService serv = new ServiceFactory().CreateDataService();
                var showType = serv.GetTouchAppSetting("PayOrFindCar");
                if (string.Equals(showType, "2"))
                {
                    // Hidden, unlike Collapsed, keeps the button's layout space.
                    NamePayment.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception)
            {
                // A failing settings lookup shows the button regardless of the earlier plate
                // check.
                NamePayment.Visibility = Visibility.Visible;
            }
        }

        private void disTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Reaching zero stops the timer and unhooks the handler before navigating, so the
                // timeout fires once.
                if (_countSecond == 0)
                {
                    _disTimer.Stop();
                    _disTimer.Tick -= disTimer_Tick;
                    string url = "\\Default.xaml";
                    if (NavigationService != null)
                        NavigationService.Navigate(new Uri(url, UriKind.Relative));
                }
                else
                {
                    // DispatcherTimer ticks on its dispatcher's thread, so the direct branch is
                    // the usual one; the other marshals through the label's dispatcher.
                    if (this.laTime.Dispatcher.CheckAccess())
                        this.laTime.Content = _countSecond.ToString();
                    else
                    {
                        this.laTime.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            this.laTime.Content = _countSecond.ToString();
                        }));
                    }
                    // Decremented after display, so the label shows 150 down to 1 and the page
                    // leaves on the tick after 1.
                    _countSecond--;
                }
            }
            catch (Exception ex)
            {
                Log("会员定时关闭异常：" + ex.StackTrace);
            }
        }

        private static void Log(string arg)
        {
            // Placeholder {1} puts the millisecond timestamp first, followed by the message and a
            // CRLF.
            string sLog = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(sLog);
        }

        /// <summary>
        /// 转化字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="regex"></param>
        /// <returns></returns>
        public static string ZZhq(string str, string regex)
        {
            string capture;
            try
            {
                // Only the first capture group is used; if ZZhqSy returns an empty array or
                // anything throws, the result is "".
                Newtonsoft.Json.Linq.JArray jArray = TordeNia.Touch.UI.CarFinding.Road.ZZhqSy(str, regex, "");
                capture = (jArray.Count > 0) ? jArray[0].ToString() : "";
            }
            catch (Exception)
            {
                capture = "";
            }
            return capture;
        }

        /// <summary>
        /// 转化字符串并输出
        /// </summary>
        /// <param name="str"></param>
        /// <param name="regex"></param>
        /// <param name="stare"></param>
        /// <returns></returns>
        public static JArray ZZhqSy(string str, string regex, string stare)
        {
            var jArray = new Newtonsoft.Json.Linq.JArray();
            try
            {
                var regex2 = new System.Text.RegularExpressions.Regex(regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // With an empty stare, IndexOf returns 0 and matching starts at the beginning; a
                // stare absent from str gives -1, which makes Match throw and leaves the array
                // empty.
                var match = regex2.Match(str, str.IndexOf(stare));
                // Groups lists group 0, the whole match, followed by each capture group; a failed
                // match still lists them with empty values.
                foreach (System.Text.RegularExpressions.Group current in match.Groups)
                {
                    jArray.Add((Newtonsoft.Json.Linq.JToken)current.Value.Trim());
                }
                // Drops the whole-match entry so the array holds only the trimmed capture groups,
                // first group at index 0.
                jArray.RemoveAt(0);
            }
            catch (Exception)
            {
            }
            return jArray;
        }

        private NameValueCollection ParseUri(string uri)
        {
            string url = uri;
            // Without a '?', pos is -1 and the whole string is treated as the query.
            var pos = url.LastIndexOf('?');
            var stateParam = url.Substring(pos + 1, url.Length - pos - 1);
            var parts = stateParam.Split('&');
            // Keys compare case-insensitively, so "Type" and "type" read the same; a repeated key
            // returns its values joined by commas.
            var dic = new NameValueCollection(StringComparer.CurrentCultureIgnoreCase);
            foreach (var part in parts)
            {
                // Only the first two pieces are kept, so "a=b=c" stores "b"; a part with no '='
                // stores an empty value.
                var pair = part.Split('=');
                if (pair == null)
                {
                    continue;
                }
                if (pair.Length == 1)
                {
                    dic.Add(pair[0], string.Empty);
                }
                else
                {
                    dic.Add(pair[0], pair[1]);
                }
            }
            return dic;
        }

        private void NamePayment_Click(object sender, RoutedEventArgs e)
        {
            // The device record is looked up by the wsNo app setting; when IsToll is false, the
            // payment flow is not offered.
            string wsNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
            var appservice = new ServiceFactory();
            var serv = appservice.CreateDataService();
            Model_SelfServiceDevice search = serv.FindSelfDevice(wsNo);
            if (!search.IsToll)
            {
                this.ShowMessageBox("暂时不收费，谢谢");
            }
            else
            {
                if (string.IsNullOrEmpty(_plateNo))
                {
                    this.ShowMessageBox("获取缴费信息失败");
                }
                else
                {
                    // Stopping the timer first keeps the countdown from navigating away from the
                    // payment page.
                    _disTimer.Stop();
                    _disTimer.Tick -= disTimer_Tick;
                    // Forwards the still-encoded _strUrl, so ChoicePayment receives the same
                    // plateNo text this page was given.
                    string str = "/Payment/ChoicePayment.xaml" + "?plateNo=" + _strUrl;
                    ViewModels.DeviceContext.Current.SearchSource = 1;
                    if (NavigationService != null)
                        this.NavigationService.Navigate(new Uri(str, UriKind.Relative));
                }
            }
        }

        /// <summary>
        /// 显示对话框
        /// </summary>
        /// <param name="ShTxt">要显示的文字</param>
        public void ShowMessageBox(string ShTxt)
        {
            // Invoke is synchronous and ShowDialog blocks, so the caller waits until the dialog is
            // closed.
            this.Dispatcher.Invoke(new Action(() =>
            {
                ShowText stbox = new ShowText(ShTxt);                            //初始化显示对话框
                HwndSource window = PresentationSource.FromDependencyObject(this) as HwndSource;     //引用当前窗口
                if (window != null)
                {
                    // Making this window the dialog's owner keeps the dialog above it.
                    System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(stbox);
                    helper.Owner = window.Handle;                                   //设置父窗口
                }
                stbox.ShowDialog();                                    //显示
            }));
        }

        private void MasterImage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Rectangle rectangle = sender as Rectangle;
            if (rectangle == null) return;
            // Releasing capture ends the drag; the capture taken on button down lets moves outside
            // the rectangle still reach it.
            rectangle.ReleaseMouseCapture();
            _mIsMouseLeftButtonDown = false;
            _countSecond = 150;
        }

        private void MasterImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Rectangle rectangle = sender as Rectangle;
            if (rectangle == null) return;
            rectangle.CaptureMouse();
            _mIsMouseLeftButtonDown = true;
            // Starting point for the first drag delta.
            _mPreviousMousePoint = e.GetPosition(rectangle);
            _countSecond = 150;
        }

        private void MasterImage_MouseMove(object sender, MouseEventArgs e)
        {
            Rectangle rectangle = sender as Rectangle;
            if (rectangle == null) return;
            if (_mIsMouseLeftButtonDown)
                DoImageMove(rectangle, e);
            _countSecond = 150;
        }

        private void DoImageMove(Rectangle rectangle, MouseEventArgs e)
        {
            // Moves only while the left button is actually pressed.
            if (e.LeftButton != MouseButtonState.Pressed) return;
            TransformGroup group = this.MainPanel.FindResource("ImageTransformResource") as TransformGroup;
            System.Diagnostics.Debug.Assert(group != null);
            // Children[1] of the group is the TranslateTransform and Children[0] the
            // ScaleTransform; ZoomImage relies on the same order.
            TranslateTransform move = group.Children[1] as TranslateTransform;
            Point currentPoint = e.GetPosition(rectangle);
            // e.g. previous (100,50) and current (110,45) shift the image by (10,-5); the current
            // point becomes the next reference.
            move.X += currentPoint.X - _mPreviousMousePoint.X;
            move.Y += currentPoint.Y - _mPreviousMousePoint.Y;
            _mPreviousMousePoint = currentPoint;
            Console.WriteLine(currentPoint.X);
        }

        private void MasterImage_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            Rectangle rectangle = sender as Rectangle;
            if (rectangle == null) return;

            TransformGroup group = this.MainPanel.FindResource("ImageTransformResource") as TransformGroup;
            System.Diagnostics.Debug.Assert(group != null, "Can't find transform group from image compare panel resource");

            // zoom image with (x, y) as center
            Point point = new Point(this.MasterImage.ActualWidth / 2, this.MasterImage.ActualHeight / 2);
            // A standard wheel notch of 120 gives 0.12, the same step as the zoom buttons;
            // scrolling the other way gives -0.12.
            double scale = e.Delta * 0.001;
            ZoomImage(group, point, scale, 0);
        }

        /// <summary>
        /// Zoom the image around the specified point.
        /// </summary>
        /// <param name="group">transform group to used</param>
        /// <param name="point">point in the viewport</param>
        /// <param name="scale">the distance of zoom in (0 ~ n)</param>
        /// <param name="dX"></param>
        private static void ZoomImage(TransformGroup group, Point point, double scale, int dX)
        {
            System.Diagnostics.Debug.Assert(group != null, "Oops, ImageCompareResources is removed from current control's resouce");

            // Translate the specified point into the image content coordinates.
            Point newPoint = group.Inverse.Transform(point);

            // Set scale transform
            ScaleTransform zoom = group.Children[0] as ScaleTransform;
            // The value 1200, passed only by NaImg_Click, selects a reset: the scale returns to
            // exactly 1 and the translation to zero.
            if (scale == 1200)
            {
                scale = zoom.ScaleX - 1;
                scale = -scale;
                zoom.ScaleX += scale;
                zoom.ScaleY += scale;

                TranslateTransform move = group.Children[1] as TranslateTransform;
                move.X = 0;
                move.Y = 0;
            }
            else
            {
                // Zoom never drops below 1: e.g. at ScaleX 1.06 a step of -0.12 is cut to -0.06,
                // landing on 1.0; at 1.0 or less a shrink does nothing.
                if (zoom.ScaleX + scale < 1)
                {
                    if (zoom.ScaleX > 1)
                    {
                        scale = (zoom.ScaleX - 1);
                        scale = -scale;
                    }
                    else
                    {
                        return;
                    }

                }
                // ScaleX and ScaleY change by the same amount, so the aspect ratio is kept.
                zoom.ScaleX += scale;
                zoom.ScaleY += scale;


                // Set the translation to keep the picture on the center of viewport
                TranslateTransform move = group.Children[1] as TranslateTransform;
                // newPoint is the content point under point before zooming; since scale is applied
                // before translation, setting move to point minus newPoint times scale keeps that
                // content point at point. e.g. point and newPoint (200,150) with ScaleX 1.12 give
                // move (-24,-18).
                move.X = -1 * (newPoint.X * zoom.ScaleX - point.X);
                move.Y = -1 * (newPoint.Y * zoom.ScaleY - point.Y);
            }
        }

        private void Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Any mouse press on the page restarts the idle countdown.
            this._countSecond = 150;
        }

        private void MaxImg_Click(object sender, RoutedEventArgs e)
        {
            TransformGroup group = this.MainPanel.FindResource("ImageTransformResource") as TransformGroup;
            System.Diagnostics.Debug.Assert(group != null, "Can't find transform group from image compare panel resource");

            // zoom image with the active point as center
            Point point = new Point(this.MasterImage.ActualWidth / 2, this.MasterImage.ActualHeight / 2);
            double scale = 0.12;
            ZoomImage(group, point, scale, 0);
        }

        private void MinImg_Click(object sender, RoutedEventArgs e)
        {
            TransformGroup group = this.MainPanel.FindResource("ImageTransformResource") as TransformGroup;
            System.Diagnostics.Debug.Assert(group != null, "Can't find transform group from image compare panel resource");

            // zoom image with the active point as center
            Point point = new Point(this.MasterImage.ActualWidth / 2, this.MasterImage.ActualHeight / 2);
            double scale = -0.12;
            ZoomImage(group, point, scale, 1);
        }

        private void NaImg_Click(object sender, RoutedEventArgs e)
        {
            TransformGroup group = this.MainPanel.FindResource("ImageTransformResource") as TransformGroup;
            System.Diagnostics.Debug.Assert(group != null, "Can't find transform group from image compare panel resource");

            // zoom image with the active point as center
            Point point = this.endImg.TranslatePoint(new Point(), this.Nacanvas);
            double scale = 1200;
            ZoomImage(group, point, scale, 0);
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stops the countdown so the page no longer navigates when it reaches zero.
            if (this._disTimer != null)
            {
                this._disTimer.Stop();
                this._disTimer.Tick -= disTimer_Tick;
            }
        }

        private void NextPage_OnClick(object sender, RoutedEventArgs e)
        {
            var vm = this.DataContext as RoadViewModel;
            if (vm != null)
            {
                IDataService dataService = new ServiceFactory().CreateDataService();
                // Paging is left to the view model. Nothing happens until Init has set a
                // RoadViewModel as DataContext; type "1" never sets one.
                vm.PlayNexMap(dataService);
            }
        }

        private void UpPage_OnClick(object sender, RoutedEventArgs e)
        {
            var vm = this.DataContext as RoadViewModel;
            if (vm != null)
            {
                IDataService dataService = new ServiceFactory().CreateDataService();
                vm.PlayUpMap(dataService);
            }
        }
    }
}
