/*
 * Main window whose constructor only loads its XAML-defined layout.
 */
using System.Windows;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
