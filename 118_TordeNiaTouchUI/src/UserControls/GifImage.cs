using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace TordeNia.Touch.UI.UserControls
{
    /// <summary>
    /// Picture box of the member-card and cash pages (card and error hints); shows its Source as a still image.
    /// </summary>
    public class GifImage : Image
    {
        /// <summary>Shows images\fileName of the program folder (still: frame is the one picture there is); a missing file leaves the picture as it is.</summary>
        public void SetImage(string fileName, int frame)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images", fileName);
            if (File.Exists(path)) Source = new BitmapImage(new Uri(path));
        }
    }
}
