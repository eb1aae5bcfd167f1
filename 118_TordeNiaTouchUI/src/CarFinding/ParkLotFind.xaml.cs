// Written for the build: the find-by-bay page the car-finding navigator opens in parking-space mode ("车位找车"):
// the bay number typed in is looked up and its car shown in the result list.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UI.CarFinding
{
    public partial class ParkLotFind : Page
    {
        public ParkLotFind()
        {
            InitializeComponent();
        }

        private void OnFind_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtLotNo.Text)) return;
            var lot = new ServiceFactory().CreateDataService().FindByLotNo(txtLotNo.Text.Trim());
            var lots = lot == null ? new List<ParkLot>() : new List<ParkLot> { lot };
            NavigationService?.Navigate(new ParkLotList(lots));
        }
    }
}
