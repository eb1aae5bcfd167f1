using System;
using System.Windows;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// The dialog the route windows' test button (btnCeShi) opens: the route the generators would store between two
    /// points of a map (x,y), computed over the map's roads as they compute it, shown as its point list.
    /// </summary>
    public partial class ModifyPath : Window
    {
        public ModifyPath()
        {
            InitializeComponent();
        }

        private void BtnTest_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var points = new ServiceFactory().CreateDataService().FindRoadPoints(TxtMapNo.Text.Trim());
                var path = new MapPathHelper().FindPath(points, Point.Parse(TxtStart.Text.Trim()), Point.Parse(TxtEnd.Text.Trim()));
                TxtPath.Text = Vertex.ToString(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
