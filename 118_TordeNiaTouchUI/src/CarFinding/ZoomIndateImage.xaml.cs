/*
 * Page that shows a parking-lot view model passed in by its caller.
 */
using TordeNia.Touch.UI.ViewModels;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace TordeNia.Touch.UI.CarFinding
{
    /// <summary>
    ///ZoomIndateImage.xaml 的交互逻辑
    /// </summary>
    public partial class ZoomIndateImage : Page
    {
        public ZoomIndateImage(ParkLotViewModel _str)
        {
            // Set before InitializeComponent so bindings find the view model when the page loads.
            this.DataContext = _str;
            InitializeComponent();
        }
    }
}
