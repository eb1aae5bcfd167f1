// Written for the build: the picture holder the cash page puts the e-invoice QR into (a WinForms box whose
// BackgroundImage CaCenterUtil.SaveImgToLocal writes out) and the quarter turn it gives the picture first.
using System.Drawing;
using System.Windows.Forms;

namespace TordeNia.Touch.UI
{
    public static class ImageHelper
    {
        public static PictureBox SetImage(Image image)
        {
            return new PictureBox { BackgroundImage = image, Width = image.Width, Height = image.Height };
        }

        /// <summary>A copy turned by angle degrees (a multiple of 90; other angles turn by the nearest quarter).</summary>
        public static Image RotateImage(this Image image, float angle)
        {
            var copy = new Bitmap(image);
            switch (((int)System.Math.Round(angle / 90f) % 4 + 4) % 4)
            {
                case 1: copy.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                case 2: copy.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                case 3: copy.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
            }
            return copy;
        }
    }
}
