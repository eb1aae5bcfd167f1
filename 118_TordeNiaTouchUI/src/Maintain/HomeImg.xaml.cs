/*
 * Code-behind for a WPF Page whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;
namespace TordeNia.Touch.UI.Maintain
{
    /// <summary>
    /// HomeImg.xaml 的交互逻辑
    /// </summary>
    public partial class HomeImg : Page
    {
        public HomeImg()
        {
            InitializeComponent();
        }
    }
}
