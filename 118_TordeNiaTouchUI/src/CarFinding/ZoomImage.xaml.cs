// Written for the build: the enlarged picture of one lot that the route-map window shows in its frame.
using System.Windows.Controls;
using TordeNia.Touch.UI.ViewModels;

namespace TordeNia.Touch.UI.CarFinding
{
    public partial class ZoomImage : Page
    {
        public ZoomImage(ParkLotViewModel lot)
        {
            DataContext = lot;
            InitializeComponent();
        }
    }
}
