/*
 * Wizard page where the user picks the old program's directory and a site domain. All state lives
 * on the shared UpgradeManager, so values entered here are read back when the page is rebuilt.
 * Next validates the directory, stores the inputs on the manager, has it collect the programs to
 * upgrade, and navigates onward only if that succeeds and finds at least one program.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using tordenia.CATone.UpGrade.Models;
using tordenia.Util;

namespace tordenia.CATone.UpGrade
{
    /// <summary>
    /// SelectOldProgram.xaml 的交互逻辑
    /// </summary>
    public partial class SelectOldProgram : Page
    {
        /// <summary>
        /// Each call returns the same shared manager that the other pages use.
        /// </summary>
        UpgradeManager GetManager()
        {
            return UpgradeManager.GetManager();
        }
        public SelectOldProgram()
        {
            InitializeComponent();
            
            ProgBusy.Visibility = Visibility.Hidden;

            // If no earlier path is stored on the manager, the text box starts at the C: drive
            // root.
            if (string.IsNullOrEmpty(GetManager().OldProgramPath))
            {
                txtOldPath.Text = "c:\\";
            }
            else
            {
                txtOldPath.Text = GetManager().OldProgramPath;
            }
        }

        /// <summary>
        /// Hides the busy indicator and re-enables every button.
        /// </summary>
        private void Window_OnClosed(object sender, EventArgs e)
        {
            ProgBusy.Visibility = Visibility.Hidden;

            BtnSelectOldPath.IsEnabled = true;
            BtnPreview.IsEnabled = true;
            BtnCancel.IsEnabled = true;
            BtnNext.IsEnabled = true;
        }

        private void BtnSelectOldPath_OnClick(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();

            // Starting the dialog at the typed path lets the user adjust an existing choice; on
            // cancel the text box is left unchanged.
            if (!string.IsNullOrEmpty(txtOldPath.Text))
            {
                dlg.SelectedPath = txtOldPath.Text;
            }

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtOldPath.Text = dlg.SelectedPath;
            }
        }

        private void BtnPreview_OnClick(object sender, RoutedEventArgs e)
        {
            // NavigationService is null when the page is not hosted in a navigation container, so
            // it is checked before going back.
            if (NavigationService != null && NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
            }
        }

        private void BtnNext_OnClick(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtOldPath.Text))
            {
                MessageBox.Show("请输入旧程序目录", "温馨提示");
                return;
            }
            if (!System.IO.Directory.Exists(txtOldPath.Text))
            {
                MessageBox.Show("旧程序目录不存在", "温馨提示");
                return;
            }

            // Both values are stored on the manager before GetUpgradedPrograms runs, so the shared
            // instance holds them during that call.
            GetManager().OldProgramPath = txtOldPath.Text.Trim();
            GetManager().SiteDomain = txtSiteDomain.Text.Trim();

            try
            {
                ProgBusy.Visibility = Visibility.Visible;
                BtnNext.IsEnabled = false;
                
                GetManager().GetUpgradedPrograms();

                ProgBusy.Visibility = Visibility.Hidden;
                BtnNext.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // On failure the error is logged, the busy state is undone, and the page stays
                // where it is.
                Logger.GetRoot().Error("获取准备升级的程序列表时出现错误：", ex);
                MessageBox.Show("无法获取准备升级的程序列表", "温馨提示");
                ProgBusy.Visibility = Visibility.Hidden;
                BtnNext.IsEnabled = true;
                return;
            }

            // A null or empty list is treated as a missing configuration file, so the wizard does
            // not move on.
            if (GetManager().Programs == null || GetManager().Programs.Count == 0)
            {
                MessageBox.Show("旧程序的配置文件不存在，请联系系统管理员", "温馨提示");
                return;
            }

            string xaml = "/UpgradeWindow.xaml";
            Uri uri = new Uri(xaml, UriKind.Relative);
            // Setting Source with a relative URI replaces this page with the upgrade page inside
            // the same host.
            if (NavigationService != null) NavigationService.Source = uri;

        }

        private void BtnCancel_OnClick(object sender, RoutedEventArgs e)
        {
            // Cancel ends the whole application, not only this page.
            Application.Current.Shutdown();
        }
    }
}
