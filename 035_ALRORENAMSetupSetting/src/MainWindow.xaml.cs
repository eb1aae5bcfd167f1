/*
 * Binds the window to one ConfigViewModel instance and lets the user save it or test its database
 * connection, reporting each outcome in a message box.
 */
using ALROREN.AM.Setup.Setting.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ALROREN.AM.Setup.Setting
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        private ConfigViewModel Config;
        public MainWindow()
        {
            InitializeComponent();
            Config = new ConfigViewModel();
            // The window's data bindings resolve against this same instance that Save and TestConn
            // use.
            this.DataContext = Config;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A failed save shows only the exception message, and the window stays open.
            try
            {
                this.Config.Save();
                MessageBox.Show("保存成功");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnTestConn_Click(object sender, RoutedEventArgs e)
        {
            // Only the boolean result is shown, with no failure detail.
            if (Config.TestConn())
            {
                MessageBox.Show("数据库连接成功");
            }
            else
            {
                MessageBox.Show("数据库连接失败");
            }
        }
    }
}
