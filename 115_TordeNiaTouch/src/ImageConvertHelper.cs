/*
 * Converts a GDI+ Bitmap into a WPF ImageSource through a GDI bitmap handle, then frees that
 * handle with gdi32's DeleteObject so each call releases the GDI object it created.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Interop;

namespace TordeNia.Touch
{
    public class ImageConvertHelper
    {
        [DllImport("gdi32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Bitmap -> ImageSource
        /// </summary>
        public static ImageSource ConvertBitmapToImageSource(Bitmap bitmap)
        {
            var hBitmap = bitmap.GetHbitmap();
            var imageSource =
                Imaging.CreateBitmapSourceFromHBitmap
                (hBitmap,
                 IntPtr.Zero,
                 Int32Rect.Empty,
                 System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

            // GetHbitmap creates a new GDI object that the caller must delete; WPF has already
            // copied the pixels, so the handle is released here, and a failed delete throws with
            // the last Win32 error.
            if (!DeleteObject(hBitmap))
            {
                throw new System.ComponentModel.Win32Exception();
            }

            return imageSource;
        }
    }
}
