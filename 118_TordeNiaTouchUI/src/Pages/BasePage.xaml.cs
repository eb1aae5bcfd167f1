// Written for the build: the waiting page the cash page navigates to while it settles a payment.
using System.Windows.Controls;

namespace TordeNia.Touch.UI.Pages
{
    public partial class BasePage : Page
    {
        public BasePage()
        {
            InitializeComponent();
        }
    }
}
