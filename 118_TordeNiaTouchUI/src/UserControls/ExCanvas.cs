/*
 * A canvas that copies its rendered width into the bindable ExWidth dependency property whenever
 * its size changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace TordeNia.Touch.UI.UserControls
{
    public class ExCanvas : Canvas
    {
        public static readonly DependencyProperty ExWidthProperty=DependencyProperty.Register("ExWidth", typeof(double), typeof(ExCanvas));

        public double ExWidth
        {
            get { return (double)GetValue(ExWidthProperty); }
            set { SetValue(ExWidthProperty, value); }
        }

        public ExCanvas()
        {
            // ExWidth keeps its default of zero until the first SizeChanged fires, then follows
            // ActualWidth.
            this.SizeChanged+=(sender, e)=>
            {
                this.ExWidth = this.ActualWidth;
            };
        }
    }
}
