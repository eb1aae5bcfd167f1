/*
 * Shows a message window that closes itself after a countdown driven by a one-second
 * DispatcherTimer, or closes earlier when a button is clicked or the window unloads. The
 * constructors set the text and the count, and Window_Loaded shows the text and starts the timer.
 * Every close path stops the timer and detaches its handler first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace TordeNia.Touch.UI.UserControls
{
    /// <summary>
    /// ShowText.xaml 的交互逻辑
    /// </summary>
    public partial class ShowText : Window
    {
        private  readonly DispatcherTimer _disTimer = new DispatcherTimer();
        private readonly string _swLaText="";
        /// <summary>
        /// Ticks left before auto-close; it stays at 5 when the one-argument constructor is used.
        /// </summary>
        private int _countSecond = 5;
        public ShowText(string shText)
        {
            _swLaText = shText;
            InitializeComponent();
        }
        public ShowText(string shText,int sec)
        {
            _swLaText = shText;
            _countSecond = sec;
            InitializeComponent();
        }
        public ShowText(string shText,int sec,bool nonStyle)
        {
            _swLaText = shText;
            _countSecond = sec;
            InitializeComponent();
            // Hiding both buttons leaves the countdown as the only way the window closes itself.
            if (nonStyle)
            {
                OKBtn.Visibility = Visibility.Collapsed;
                CloseBtn.Visibility = Visibility.Collapsed;                
            }          
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            _disTimer.Stop();
            _disTimer.Tick -= disTimer_Tick;
            this.Close();

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtBlock.Text = _swLaText;
            // One-second ticks, so _countSecond is roughly a count of seconds.
            _disTimer.Interval = new TimeSpan(0, 0, 0, 1);
            _disTimer.Tick += disTimer_Tick;
            _disTimer.Start();
        }

        private void disTimer_Tick(object sender, EventArgs e)
        {
            // With a count of 5, ticks one to five count down to 0 and tick six closes the window,
            // about six seconds after load. A count of 0 closes it on the first tick.
            if (_countSecond == 0)
            {
                _disTimer.Stop();
                _disTimer.Tick -= disTimer_Tick;
                this.Close();
            }
            else
            {
                _countSecond--;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            _disTimer.Stop();
            _disTimer.Tick -= disTimer_Tick;
            this.Close();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from stopping or closing is swallowed so unloading does not throw.
                _disTimer.Stop();
                _disTimer.Tick -= disTimer_Tick;
                this.Close();
            }
            catch
            {
                
            }
        }
    }
}
