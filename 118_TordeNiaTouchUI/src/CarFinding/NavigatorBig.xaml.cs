/*
 * Chooses what the embedded frame shows once the control has loaded. If the device context asks
 * for it, the frame shows a parking-lot list; otherwise, in video mode, it shows a road map for a
 * pending scanned map id, or the plate-finding page. The device context is shared state read on
 * each load, and a pending map id is cleared once it is used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TordeNia.Common.Log;
using TordeNia.Touch.UI.ViewModels;
namespace TordeNia.Touch.UI.CarFinding
{
    /// <summary>
    /// Interaction logic for NavigatorBig.xaml
    /// </summary>
      public partial class NavigatorBig
    {
        #region Field

        private TordeNia.Touch.Models.CardReader reader;

        #endregion Field

        #region UI Event

        #region Constructor

        public NavigatorBig()
        {
            this.InitializeComponent();
           // Frame selection waits for Loaded, so it reads the device context as it stands when
           // the control is shown.
           this.Loaded += Navigator_Loaded;
         
        }

        #endregion Constructor

        #region Window Event Handler

        private void Navigator_Unloaded(object sender, RoutedEventArgs e)
        {
            // Disposal errors are swallowed so unloading the control does not throw.
            try
            {
                if (reader != null)
                reader.Dispose();
            }
            catch (Exception)
            {
                
            }
        }

        private void Navigator_Loaded(object sender, RoutedEventArgs e)
        {
            Init();
        }
        #endregion Window Event Handler

        #endregion UI Event

        #region Method

        private void Init()
        {    
       
            if (DeviceContext.Current.ShowSuId == "1")
            {
                // With ShowSuId equal to "1" but no pkLo, the frame is left unchanged.
                if (DeviceContext.Current.pkLo!= null)
                {
                    ParkLotList map = new ParkLotList(DeviceContext.Current.pkLo);
                    frame.NavigationService.Navigate(map);                    
                }
            }
           else
            {
                    // In any other work mode nothing is navigated.
                    if (DeviceContext.Current.WorkMode == WorkMode.Video)//车牌识别模式
                    {
                        if (!string.IsNullOrEmpty(DeviceContext.Current.ScanMapId))
                        {

                            var src = string.Format(@"\CarFinding\Road.xaml?id={0}&type=0",DeviceContext.Current.ScanMapId);
                            // Clearing the id makes it a one-shot request: the next load shows the
                            // plate-finding page unless a new id has been set.
                            DeviceContext.Current.ScanMapId = "";
                            frame.Source = new Uri(src, UriKind.Relative);
                        }
                        else
                            frame.Source = new Uri(@"FindPlatePag.xaml", UriKind.Relative);
                    }
            }
        }

        #endregion Method
        
    }
}
