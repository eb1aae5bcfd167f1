/*
 * A WPF page whose code-behind only loads its XAML; its Init method and its rebate, integral and
 * member click handlers all have empty bodies.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TordeNia.Touch.Services;
using System.Windows.Threading;
using TordeNia.Touch.Common;


namespace TordeNia.Touch.UI.Charge
{
    /// <summary>
    /// upmoney.xaml 的交互逻辑
    /// </summary>
    public partial class UpMoney : Page
    {
        public UpMoney()
        {
            InitializeComponent();
        }

        private void Init()
        { 
        
        }


        private void rebate_Click(object sender, RoutedEventArgs e)
        {
            
        }




        private void integral_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void member_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
