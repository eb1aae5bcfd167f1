/*
 * User control that only loads its XAML layout in the constructor. Its button click handler has an
 * empty body, so clicking that button changes nothing.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using TordeNia.Touch.UI.ViewModels;
using Newtonsoft.Json;
using System.Net.Sockets;
using System.Windows.Threading;
using TordeNia.Touch;
namespace TordeNia.Touch.UI.UserControls
{
    public partial class BiaoTiLan : UserControl
    {

        public BiaoTiLan()
        {

            InitializeComponent();




        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }



    }
}
