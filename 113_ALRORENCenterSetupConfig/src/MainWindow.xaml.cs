/*
 * Binds the window to a ConfigViewModel and enables or disables the four cat configuration panels
 * to match its CatEnabled flag, both when the window opens and each time CatEnabled_OnClick fires.
 */
using ALROREN.Center.Setup.Config.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace ALROREN.Center.Setup.Config
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new ConfigViewModel();
            // Must run after DataContext is assigned, because InitData casts DataContext to
            // ConfigViewModel to read CatEnabled.
            InitData();
        }

        private void CatEnabled_OnClick(object sender, RoutedEventArgs e)
        {
            InitData();
        }

        private void InitData()
        {
            bool catEnbaled = ((ConfigViewModel)DataContext).CatEnabled;
            catCongigDiv1.IsEnabled = catEnbaled;
            catCongigDiv2.IsEnabled = catEnbaled;
            catCongigDiv3.IsEnabled = catEnbaled;
            catCongigDiv4.IsEnabled = catEnbaled;
        }
    }
}
