/*
 * Main menu window: the constructor builds one data service from ServiceFactory, and each path
 * button opens a dialog that receives that same service instance. Every dialog is opened with
 * ShowDialog, so this window waits until it closes and only one tool is open at a time. The
 * upgrade button opens UDPGrade without the service. On load the window title gets " V" and
 * App.Version appended.
 */
using System.Windows;
using System.Windows.Controls;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// MainLogon.xaml 的交互逻辑
    /// </summary>
    public partial class MainLogon
    {
        /// <summary>
        /// Created once in the constructor and shared by every path dialog opened from this window.
        /// </summary>
        private readonly IDataService _dataService;
        public MainLogon()
        {
            InitializeComponent();
            _dataService = new ServiceFactory().CreateDataService();
        }

        private void Window_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on each Loaded event, so the suffix is appended to whatever the title already
            // holds.
            Title = Title + " V" + App.Version;
        }

        private void UpdatePath_OnClick(object sender, RoutedEventArgs e)
        {
            var f = new UDPGrade();
            f.ShowDialog();
        }

        private void TerminalToLot_Click(object sender, RoutedEventArgs e)
        {
            var page = new TerminalToLotPath(_dataService);
            page.ShowDialog();
        }

        private void TerminalToElevator_Click(object sender, RoutedEventArgs e)
        {
            var page = new TerminalToElevatorPath(_dataService);
            page.ShowDialog();
        }

        private void ElevatorToElevator_Click(object sender, RoutedEventArgs e)
        {
            var page = new ElevatorToElevatorPath(_dataService);
            page.ShowDialog();
        }

        private void ElevatorToLot_Click(object sender, RoutedEventArgs e)
        {
            var page = new ElevatorToLotPath(_dataService);
            page.ShowDialog();
        }

        private void BarcodeToLot_OnClick(object sender, RoutedEventArgs e)
        {
            var page = new BarcodeToLotPath(_dataService);
            page.ShowDialog();
        }

        private void BarcodeToElevator_OnClick(object sender, RoutedEventArgs e)
        {
            var page = new BarcodeToElevatorPath(_dataService);
            page.ShowDialog();
        }

        private void BarcodeToGroup_OnClick(object sender, RoutedEventArgs e)
        {
            var page = new BarcodeToGroupPath(_dataService);
            page.ShowDialog();
        }

        private void ElevatorToGroup_OnClick(object sender, RoutedEventArgs e)
        {
            var page=new ElevatorToGroup(_dataService);
            page.ShowDialog();
        }

        private void TerminalToGroup_OnClick(object sender, RoutedEventArgs e)
        {
            var page = new TerminalToGroup(_dataService);
            page.ShowDialog();
        }
        
    }
}
