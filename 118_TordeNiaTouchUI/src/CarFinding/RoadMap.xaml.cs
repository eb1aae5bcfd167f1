/*
 * Window that, once loaded, sets the shared PaperSerial.IsPayPage flag and shows a ZoomImage page
 * built from the given ParkLotViewModel in its frame; Window_Closed clears the flag again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using TordeNia.Touch.UI.ViewModels;
using TordeNia.Touch.Serial;
using Transitionals.Transitions;

namespace TordeNia.Touch.UI.CarFinding
{
    /// <summary>
    /// RoadMap.xaml 的交互逻辑
    /// </summary>
    public partial class RoadMap :Window
    {
        private string Uri="";
        public RoadMap(ParkLotViewModel tag)
        {
            InitializeComponent();
            this.Loaded += (sender, e) =>
                {
                    // Set inside Loaded rather than in the constructor, so the flag turns true
                    // only once the window is actually shown.
                    PaperSerial.IsPayPage = true; 
                    ZoomImage zoom = new ZoomImage(tag);
                    this.frame.Navigate(zoom, UriKind.Relative); 
                };
        }
        void tmp()
        {
            ExplosionTransition s=new ExplosionTransition();
            this.mainp.Transition = s; 
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            PaperSerial.IsPayPage = false; 
        }
    }
}
