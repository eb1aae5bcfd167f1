// TordeNia.ParkLotSystem.Common.Thumbnail: scales a snapshot down for the space's thumbnail column (written for this build from its callers).
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TordeNia.ParkLotSystem.Common
{
    public class Thumbnail
    {
        /// <summary>
        /// JPEG thumbnail of the image bytes. mode "W": the given width, height kept in proportion; "H": the given height,
        /// width in proportion; any other mode: exactly width x height.
        /// </summary>
        public static byte[] MakeThumbnail(byte[] imgData, int width, int height, string mode)
        {
            using (var ms = new MemoryStream(imgData))
            using (var src = Image.FromStream(ms))
            {
                int w = width, h = height;
                if (mode == "W") h = src.Height * width / src.Width;
                else if (mode == "H") w = src.Width * height / src.Height;
                using (var bmp = new Bitmap(w, h))
                {
                    using (var g = Graphics.FromImage(bmp))
                        g.DrawImage(src, 0, 0, w, h);
                    using (var outMs = new MemoryStream())
                    {
                        bmp.Save(outMs, ImageFormat.Jpeg);
                        return outMs.ToArray();
                    }
                }
            }
        }
    }
}
