/*
 * Main window. Its title gets the port of the configured ServicesURL, and once loaded its
 * DataContext is the shared view-model instance. Closing needs confirmation in a WinClose dialog,
 * and after closing the window runs the view model's end and exit commands.
 */
using System;
using System.Configuration;
using System.Windows;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.FileServer.ViewModels;

namespace TordeNia.ParkLotSystem.FileServer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            this.SetTitle();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.DataContext = FileServer.ViewModels.MainWindow.Instance();
        }

        private void btn_exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            this.Exit();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var win = new WinClose();
            win.ShowDialog();
            // Unless the dialog reports a safe close, the window stays open.
            if (!win.IsSafetyClose)
            {
                e.Cancel = true;
            }
        }

        private void Exit()
        {
            // Each command has its own guard, so a failure in the end command still lets the exit
            // command run; a null DataContext fails inside the guard.
            try
            {
                (this.DataContext as FileServer.ViewModels.MainWindow).ButtonEndCommand.Execute(null);
            }
            catch { }
            try
            {
                (this.DataContext as FileServer.ViewModels.MainWindow).ButtonExitCommand.Execute(null);
            }
            catch { }
        }

        private void SetTitle()
        {
            try
            {
                string url = ConfigurationManager.AppSettings["ServicesURL"].ToString();
                if (!string.IsNullOrEmpty(url))
                {
                    Uri uri = new Uri(url);
                    this.Title = string.Format("{0} [{1}]", this.Title, uri.Port);
                }
            }
            catch (Exception ex)
            {
                Log.Error("设置程序标题时出现错误:", ex);
            }
        }
    }
}
