/*
 * A window that shows a QR code for a given text and closes itself after a countdown or when its
 * close button is clicked. The constructors store the text and the number of seconds.
 * Window_Loaded builds the image and starts a one-second DispatcherTimer. Each tick shows the
 * remaining seconds and counts down. At zero the timer stops, the handler is detached and the
 * window closes.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Threading;
using TordeNia.Touch.Common;

namespace TordeNia.Touch.UI.UserControls
{
  /// <summary>
  /// ShowQRCode.xaml 的交互逻辑
  /// </summary>
  public partial class ShowQRCode
  {
    private readonly DispatcherTimer _disTimer = new DispatcherTimer();
    private readonly string _swLaText = "";
    /// <summary>
    /// This is the countdown used by the one-argument constructor.
    /// </summary>
    private int _countSecond = 10;

    /// <summary>
    ///   二维码
    /// </summary>
    /// <param name="shText">二维码里的內容</param>
    public ShowQRCode(string shText)
    {
      _swLaText = shText;
      InitializeComponent();
    }

    /// <summary>
    ///   二维码
    /// </summary>
    /// <param name="shText">二维码里的內容</param>
    /// <param name="sec">自动关闭秒数</param>
    public ShowQRCode(string shText, int sec)
    {
      _swLaText = shText;
      _countSecond = sec;
      InitializeComponent();
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      ShowQr(_swLaText);
      _disTimer.Interval = new TimeSpan(0, 0, 0, 1);
      _disTimer.Tick += disTimer_Tick;
      _disTimer.Start();
    }

    /// <summary>
    ///   生成二维码
    /// </summary>
    /// <param name="url"></param>
    private void ShowQr(string url)
    {
      Bitmap bitMap = QRCodeUtil.CreateQRCodeImg(url, 4);
      QrCodeImage.Dispatcher.BeginInvoke(new Action(() =>
      {
        QrCodeImage.Source = ImageConvertHelper.ConvertBitmapToImageSource(bitMap);
      }));
    }

    private void disTimer_Tick(object sender, EventArgs e)
    {
      // With a count of 10, the label shows 10 down to 1 and the window closes on the eleventh
      // tick, about 11 seconds after loading.
      if (_countSecond == 0)
      {
        _disTimer.Stop();
        _disTimer.Tick -= disTimer_Tick;
        Close();
        return;
      }
      QrDesc.Dispatcher.BeginInvoke(new Action(() =>
      {
        QrMins.Text = string.Format("剩余({0})秒", _countSecond);
      }));
      _countSecond--;
    }

    private void CloseBtn_OnClick(object sender, RoutedEventArgs e)
    {
      _disTimer.Stop();
      _disTimer.Tick -= disTimer_Tick;
      Close();
    }
  }
}
