// Written for the build: the result page the cash page opens after the cloud took the payment; it lists the reply's
// fields, which the cash page hands on as the navigation's extra data.
using System.Linq;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;

namespace TordeNia.Touch.UI.Payment
{
    public partial class PaySeparate : Page
    {
        public PaySeparate()
        {
            InitializeComponent();
            // the extra data comes with the application's LoadCompleted for this page
            System.Windows.Application.Current.LoadCompleted += OnLoadCompleted;
        }

        private void OnLoadCompleted(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            if (e.Content != this) return;
            System.Windows.Application.Current.LoadCompleted -= OnLoadCompleted;
            // the paid cash page leaves the journal, so going back does not price the car again
            NavigationService.RemoveBackEntry();
            var reply = e.ExtraData as JObject;
            if (reply != null)
                lstResult.ItemsSource = reply.Properties().Select(p => p.Name + "：" + p.Value).ToList();
        }
    }
}
