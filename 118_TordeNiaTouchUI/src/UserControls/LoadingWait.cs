using System.Windows.Controls;

namespace TordeNia.Touch.UI.UserControls
{
    /// <summary>
    /// Busy indicator the payment and route pages show (through Visibility) while they wait for the cloud.
    /// </summary>
    public class LoadingWait : UserControl
    {
        public LoadingWait()
        {
            Content = new ProgressBar { IsIndeterminate = true, Width = 200, Height = 16 };
        }
    }
}
