/*
 * Dialog that shows a message passed to its constructor and closes either on a timeout or on a
 * button press. Window_Loaded shows the text and starts a one-second timer. Each tick counts
 * CountSecond down and, at zero, sets DialogResult to false, which closes a window opened with
 * ShowDialog. Every button handler sets the result, stops the timer and unhooks the tick handler.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using System.Windows.Threading;
namespace TordeNia.Touch.UI.UserControls
{
    public partial class OpinionText : Window
    {
        /// <summary>
        /// With 8, ticks see the values 8 down to 0, so the window closes on the ninth tick, about
        /// nine seconds after loading.
        /// </summary>
        public int CountSecond = 8;
        private readonly DispatcherTimer _disTimer = new DispatcherTimer();

        private readonly string _swLaText = "";

        public OpinionText(string shText)
        {
            _swLaText = shText;
            InitializeComponent();

        }

        private void btnCan_Click(object sender, RoutedEventArgs e)
        {

            this.DialogResult = false;
            _disTimer.Stop();
            _disTimer.Tick -= new EventHandler(disTimer_Tick);


        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtBlock.Text = _swLaText;

            _disTimer.Interval = new TimeSpan(0, 0, 0, 1);
            _disTimer.Tick += new EventHandler(disTimer_Tick);
            this.Closed += (s, args) => _disTimer.Stop();
            _disTimer.Start();

        }

        private void disTimer_Tick(object sender, EventArgs e)
        {

            this.Dispatcher.Invoke(new Action(() =>
            {
                // A window title of "1" ends the dialog with a false result on the next tick,
                // whatever count remains.
                if (this.Title == "1")
                {
                    this.DialogResult = false;
                    _disTimer.Stop();
                    _disTimer.Tick -= new EventHandler(disTimer_Tick);


                }
            }


             ));

            if (CountSecond == 0)
            {
                this.DialogResult = false;
                _disTimer.Stop();
                _disTimer.Tick -= new EventHandler(disTimer_Tick);

            }
            else
            {
                CountSecond--;
            }


        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

            this.DialogResult = false;
            _disTimer.Stop();
            _disTimer.Tick -= new EventHandler(disTimer_Tick);

        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // This is the only path that reports true to the caller; the other buttons and the
            // timeout give false.
            this.DialogResult = true;
            _disTimer.Stop();
            _disTimer.Tick -= new EventHandler(disTimer_Tick);
            
        }
    }
}
