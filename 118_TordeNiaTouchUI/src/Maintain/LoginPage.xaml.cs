/*
 * Handles an operator login screen: the OK button sends the typed number and password as a query
 * on Pub_Operator to the data service's FindUser. A match navigates to the maintenance page;
 * otherwise Func shows a modal ShowText message owned by the page's window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using TordeNia.Touch.Common;
using TordeNia.Touch.UI.UserControls;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UI.Maintain
{
    /// <summary>
    /// LoginPage.xaml 的交互逻辑
    /// </summary>
    public partial class LoginPage : Page
    {
        public LoginPage()
        {
            InitializeComponent();
            

        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            var uname = txtNumber.Text;
            var pwd = txtPwd.Password;
            // Each single quote is doubled so that typed quotes stay inside the SQL string
            // literals; for example, O'Brien becomes O''Brien.
            string strSql = "select * from  Pub_Operator where OperNo='" + uname.Replace("'", "''") + "' and Psw='" + pwd.Replace("'", "''") + "'";
            var flag = new ServiceFactory().CreateDataService().FindUser(strSql);
            if (flag)
            {
                var uri = "/Maintain/MainTain.xaml";
                Uri u = new Uri(uri, UriKind.Relative);
                // NavigationService is null when the page is not hosted in a navigation container,
                // and the navigation is then skipped.
                NavigationService?.Navigate(u);
            }
            else
            {
                Dispatcher.Invoke((Action)(() =>
                {
                    Func("账号或密码错误！");

                }));

            }
        }

        public void Func(string ShTxt)
        {
            Dispatcher.Invoke((Action)(() =>
            {
                ShowText show = new ShowText(ShTxt);

                // If the page has no window source yet, the dialog is shown without an owner.
                var screen = PresentationSource.FromDependencyObject(this) as HwndSource;

                if (screen != null)
                {
                    WindowInteropHelper helper = new WindowInteropHelper(show);
                    helper.Owner = screen.Handle;
                }

                // Blocks until the message window is closed.
                show.ShowDialog();
            }));
        }

        private void LoginPage_OnLoaded(object sender, RoutedEventArgs e)
        {
          

        }
    }
}
