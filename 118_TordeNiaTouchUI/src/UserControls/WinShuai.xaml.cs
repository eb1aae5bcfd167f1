/*
 * Input window that focuses the Show text box when loaded. When Return is pressed with non-empty
 * text, it raises PassDataBetweenForm with that text and closes. Button_Click closes the window
 * without raising the event.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using System.Windows.Threading;
namespace TordeNia.Touch.UI.UserControls
{
    public partial class WinShuai : Window
    {

        public delegate void PassDataBetweenFormHandler(object sender, PassDataWinFormEventArgs e);
        //定义事件
        public event PassDataBetweenFormHandler PassDataBetweenForm;
        public WinShuai()
        {
            InitializeComponent();

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
 
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Show.Focus();
        }
        private string getMeat = "";
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key== Key.Return)
            {  
                this.Show.Dispatcher.Invoke(new Action(() =>
                {
                    getMeat = Show.Text;
                }

                ));
           
                // Empty input keeps the window open. A handler must be attached to
                // PassDataBetweenForm before Return is pressed, because the event is invoked
                // without a null check.
                if (!string.IsNullOrEmpty(getMeat))
                {
                    PassDataWinFormEventArgs e1 = new PassDataWinFormEventArgs(getMeat);

               
                    PassDataBetweenForm(this, e1);
                    Close();
                }
            }
        }


    }
}
