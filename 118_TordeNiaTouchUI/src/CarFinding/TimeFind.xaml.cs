/*
 * Builds the 24-hour picker by filling gridHours with 24 buttons labelled 0 through 23, each
 * styled from the Time_Button resource and given a click handler. The constructor calls Init only
 * after InitializeComponent, because gridHours and the style resource exist only once the XAML is
 * loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TordeNia.Touch.Common;

namespace TordeNia.Touch.UI.CarFinding
{
    /// <summary>
    /// 24小时界面
    /// </summary>
    public partial class TimeFind 
    {
        public TimeFind()
        {
            InitializeComponent();
            Init();
        }

        void Init()
        {
            // Clearing first means a second call to Init replaces the buttons instead of adding
            // another 24.
            gridHours.Children.Clear();
            for (int i = 0; i <= 23; i++)
            {
                var btn = new Button { Content = i };
                // FindResource throws if no resource named Time_Button can be found.
                btn.Style = (Style)FindResource("Time_Button");
                btn.Click += (sender, e) =>
                {
                    var time = ((Button)sender).Content;
                    try
                    {
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        // The lambda captures btn, so this always re-enables the clicked button.
                        btn.IsEnabled = true;
                    }
                };
                gridHours.Children.Add(btn);
            }
        }

    }
}
