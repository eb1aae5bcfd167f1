namespace TordeNia.Touch.UI.UserControls
{
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;

    /// <summary>
    /// The invoice ticket.
    /// </summary>
    public partial class InvoiceTicket : Window
    {
        #region Fields

        /// <summary>
        /// The sw la.
        /// </summary>
        private string SwLaText = "";

        /// <summary>
        /// The count second.
        /// </summary>
        private static int CountSecond = 15;
      
        /// <summary>
        /// The dis timer.
        /// </summary>
        private DispatcherTimer disTimer = new DispatcherTimer();
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InvoiceTicket"/> class.
        /// </summary>
        public InvoiceTicket(string shText)
        {
            this.SwLaText = shText;
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The btn can_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnCan_Click(object sender, RoutedEventArgs e)
        {
            // Title "2" marks a cancel; the tick handler also closes on it.
            this.Title = "2";
            this.DialogResult = false;
            this.disTimer.Stop();
            this.disTimer.Tick -= new System.EventHandler(this.disTimer_Tick);
        }

        /// <summary>
        /// The window_ loaded.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // CountSecond is static, so it is reset on each load; two open prompts would share one
            // countdown.
            CountSecond = 15;
            this.txtBlock.Text = this.SwLaText;
            this.disTimer.Interval = new System.TimeSpan(0, 0, 0, 1);
            this.disTimer.Tick += new System.EventHandler(this.disTimer_Tick);
            this.Closed += (s, args) => this.disTimer.Stop();
            this.disTimer.Start();
        }

        /// <summary>
        /// Runs once a second and closes with false after 15 decrements plus one more tick, about
        /// 16 seconds.
        /// </summary>
        private void disTimer_Tick(object sender, System.EventArgs e)
        {
            // DispatcherTimer already ticks on the UI thread, so this Invoke runs inline.
            this.Dispatcher.Invoke(new System.Action(() =>
            {
                if (this.Title == "2")
                {
                    this.DialogResult = false;
                    this.disTimer.Stop();
                    this.disTimer.Tick -= new System.EventHandler(this.disTimer_Tick);
                }
            }));
            // Setting DialogResult also closes the window; it is valid only when the window was
            // opened with ShowDialog.
            if (CountSecond == 0)
            {
                this.DialogResult = false;
                this.disTimer.Stop();
                this.disTimer.Tick -= new System.EventHandler(this.disTimer_Tick);
            }
            else
            {
                CountSecond--;
            }
        }

       
        #endregion

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.disTimer.Stop();
            this.disTimer.Tick -= new System.EventHandler(this.disTimer_Tick);
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.disTimer.Stop();
            this.disTimer.Tick -= new System.EventHandler(this.disTimer_Tick);
        }
    }
}
