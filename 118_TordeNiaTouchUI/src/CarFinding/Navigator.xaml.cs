/*
 * Hosts the car-finding pages in a frame and picks the first page from the shared DeviceContext
 * settings when the page loads. Init reads DeviceContext.Current.ShowSuId, WorkMode, pkLo and
 * ScanMapId, and clears ScanMapId after use so a scanned map id opens the route page only once.
 * After that, the buttons swap pages. Navigator_Click opens the page named by a button's Tag, and
 * EmpltyPlate_Click fetches empty-space lots on a worker thread before showing them in a
 * ParkLotList. The ParkLotList navigations and the button navigations first remove the frame's
 * most recent back entry.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.ViewModels;

namespace TordeNia.Touch.UI.CarFinding
{
    /// <summary>
    /// Navigator.xaml 的交互逻辑
    /// </summary>
    public partial class Navigator : Page
    {
        private CardReader reader;

        public Navigator()
        {
            InitializeComponent();
            // Init runs each time the page raises Loaded, so returning to this page repeats the
            // start-page choice.
            this.Loaded += new RoutedEventHandler(this.Navigator_Loaded);
        }

        private void Navigator_Unloaded(object sender, RoutedEventArgs e)
        {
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
            this.Init();
        }

        private void Init()
        {
            // The "1" setting takes priority over WorkMode; with pkLo null nothing is navigated
            // and the frame keeps its XAML source.
            if (DeviceContext.Current.ShowSuId == "1")
            {
                if (DeviceContext.Current.pkLo != null)
                {
                    var parklist = new ParkLotList(DeviceContext.Current.pkLo);
                    frame.NavigationService.RemoveBackEntry();
                    frame.NavigationService.Navigate(parklist);
                }
            }
            else
            {
                if (DeviceContext.Current.WorkMode == WorkMode.ParkLot)
                {
                    // Only direct Button children of grid are affected; e.g. with btnLotFind and
                    // btnEmptyFind present, the first stays visible and the second collapses.
                    foreach (var item in grid.Children.OfType<Button>())
                    {
                        if (item.Name != null && item.Name == "btnLotFind")
                        {
                            item.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            item.Visibility = Visibility.Collapsed;
                        }
                    }
                    this.frame.Source = new Uri("ParkLotFind.xaml", UriKind.Relative);
                }
                else if (DeviceContext.Current.WorkMode == WorkMode.Video)
                {
                    if (!string.IsNullOrEmpty(DeviceContext.Current.ScanMapId))
                    {
                        // e.g. ScanMapId "12" gives "\CarFinding\Road.xaml?id=12&type=0", which
                        // Road parses into its id and type parameters.
                        string url = String.Format("\\CarFinding\\Road.xaml?id={0}&type=0", DeviceContext.Current.ScanMapId);
                        // Cleared right after building the URL so the next load falls through to
                        // FindPlatePag.xaml unless a new id is set.
                        DeviceContext.Current.ScanMapId = "";
                        this.frame.Source = new Uri(url, UriKind.Relative);
                    }
                    else
                    {
                        this.frame.Source = new Uri("FindPlatePag.xaml", UriKind.Relative);
                    }
                }
            }
        }

        public void Navigator_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            string url = btn.Tag as string;
            // The Tag holds a page file name relative to the car-finding folder, e.g.
            // "ParkLotFind.xaml" becomes "/carfinding/ParkLotFind.xaml".
            url = "/carfinding/" + url;
            Uri store = new Uri(url, UriKind.Relative);
            // Dropping the latest journal entry before each button navigation keeps the frame's
            // back history from growing.
            frame.NavigationService.RemoveBackEntry();
            frame.Navigate(store);
            // Re-enables the empty-space button that EmpltyPlate_Click disables.
            btnEmptyFind.IsEnabled = true;
        }

        public void EmpltyPlate_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            try
            {
                // The button stays disabled until Navigator_Click enables btnEmptyFind again.
                btn.IsEnabled = false;
                System.Collections.Generic.IEnumerable<ParkLot> lots = null;
                // The outer try only covers starting the task; FindEmptyPlate runs later on a
                // worker thread.
                var task = Task.Factory.StartNew(() =>
                {
                    lots = new ServiceFactory().CreateDataService().FindEmptyPlate();
                    // Frame navigation must happen on the UI thread, so the result is marshalled
                    // back through the page's dispatcher.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            var parklist = new ParkLotList(lots);
                            frame.NavigationService.RemoveBackEntry();
                            frame.Navigate(parklist);
                        }
                        finally
                        {
                        }
                    }));
                });
            }
            catch (Exception)
            {
            }
            finally
            {
            }
        }
    }
}
