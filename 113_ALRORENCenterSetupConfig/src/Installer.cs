/*
 * Shows the configuration window during installation. Install first runs the base installation,
 * then opens MainWindow modally on a separate STA thread. The installer thread is held until that
 * window is closed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Policy;

namespace ALROREN.Center.Setup.Config
{
    [System.ComponentModel.RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        private System.ComponentModel.IContainer components = null;
        public Installer()
        {
            InitializeComponent();
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            // Starts unsignaled; the UI thread sets it once ShowDialog returns, which wakes the
            // waiting installer thread.
            var reset = new System.Threading.AutoResetEvent(false);
            var t = new System.Threading.Thread(() =>
            {
                MainWindow configWindow = new MainWindow();
                configWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                configWindow.Activate();
                configWindow.ShowDialog();
                reset.Set();
            });
            // WPF windows must be created on a single-threaded apartment thread, so the state is
            // set before Start.
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            t.Start();
            // Blocks Install until the dialog closes, so Install returns only after the
            // configuration window has been closed.
            reset.WaitOne();
        }
    }
}
