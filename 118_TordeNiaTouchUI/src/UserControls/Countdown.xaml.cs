/*
 * Modal countdown dialog: it shows the passed text, then a one-second DispatcherTimer displays and
 * decrements CountSecond. The dialog closes with DialogResult false when the count reaches zero,
 * when the window Title is "1", or through the cancel buttons. button1 is enabled once the count
 * drops below ten and closes the dialog with true. Each closing path stops the timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace TordeNia.Touch.UI.UserControls
{
    /// <summary>
    /// Countdown.xaml 的交互逻辑
    /// </summary>
    public partial class Countdown :Window
    {
        private string SwLaText = "";
        /// <summary>
        /// Public, so a caller may change the start value before the dialog is shown.
        /// </summary>
        public int CountSecond = 12;
        private DispatcherTimer disTimer = new DispatcherTimer();
        public Countdown(string shText)
        {
            SwLaText = shText;
            InitializeComponent();
        }

        private void btnCan_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            disTimer.Stop();
            disTimer.Tick -= disTimer_Tick;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtBlock.Text = SwLaText;
            // With CountSecond at 12, the label shows 12 down to 0 over 13 one-second ticks before
            // the dialog closes itself.
            disTimer.Interval = new TimeSpan(0, 0,0, 1);
            disTimer.Tick += disTimer_Tick;
            disTimer.Start();
        }

        void disTimer_Tick(object sender, EventArgs e)
        {
            this.Dispatcher.Invoke(new Action(delegate
            {
                NameTime.Content = CountSecond.ToString();
                if (this.Title == "1")
                {
                    this.DialogResult = false;
                    disTimer.Stop();
                }
            })); 
           
            if (CountSecond == 0)
            {
                this.DialogResult = false;
                disTimer.Stop();
                disTimer.Tick -= disTimer_Tick;
            }
            else
            {
                // Starting from 12, this first holds on the fourth tick, when the label shows 9,
                // so button1 unlocks then.
                if (CountSecond < 10)
                {
                    button1.IsEnabled = true;
                    Style tbtnStyle = (Style)base.FindResource("Main_Button");
                    button1.Style = tbtnStyle;
                } 
                CountSecond--;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            disTimer.Stop();
            disTimer.Tick -= disTimer_Tick;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            disTimer.Stop();
            disTimer.Tick -=disTimer_Tick;
        }
    }
}
