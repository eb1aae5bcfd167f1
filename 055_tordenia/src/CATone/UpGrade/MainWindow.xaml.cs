/*
 * Code-behind for the main WPF window; its constructor only loads the XAML-defined layout.
 */
using System.Windows;

namespace tordenia.CATone.UpGrade
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
