// Written for the build: the find-car result list the search pages navigate to. It lists the matched lots; choosing
// one opens the route page for that plate (Road.xaml, type 2, plate GB2312-encoded as Road decodes it).
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using TordeNia.Touch.Models;
using TordeNia.Touch.UI.ViewModels;

namespace TordeNia.Touch.UI.CarFinding
{
    public partial class ParkLotList : Page
    {
        public ParkLotList(IEnumerable<ParkLot> lots)
        {
            InitializeComponent();
            var items = (lots ?? Enumerable.Empty<ParkLot>()).Select(l => new ParkLotViewModel(l)).ToList();
            lstLots.ItemsSource = items;
            txtEmpty.Visibility = items.Count == 0 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        private void OnLotSelected(object sender, SelectionChangedEventArgs e)
        {
            var lot = lstLots.SelectedItem as ParkLotViewModel;
            if (lot == null || NavigationService == null) return;
            var url = string.Format(@"\CarFinding\Road.xaml?type=2&plateNo={0}", HttpHelper.UrlEncode(lot.PlateNo ?? "", "GB2312"));
            NavigationService.Navigate(new System.Uri(url, System.UriKind.Relative));
        }
    }
}
