using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Web.Tests
{
    /// <summary>
    /// Reads the code off a verification picture of 089's VerificationCodeManager, as a user does: its four characters are
    /// drawn in turn 27 pixels apart, each in one of six colours and one of five fonts, under green lines and black dots.
    /// Each place is read by drawing every character there over the places read before and keeping the one that differs
    /// least from the picture; where another character (not only its other case) would do as well, as i and j whose
    /// difference lies below the picture's edge, the picture can't be read and null is answered.
    /// </summary>
    public static class VerificationPicture
    {
        const string Chars = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
        static readonly string[] FontNames = { "微软雅黑", "宋体", "黑体", "隶书", "仿宋" };
        static readonly Color[] Colours = { Color.Pink, Color.Blue, Color.Black, Color.Red, Color.Purple, Color.Green };
        /// <summary>the colours of the noise, drawn over the characters</summary>
        /// <summary>how many more differing pixels the next best character must have for a place to count as read</summary>
        const double Margin = 2;
        static readonly int[] Noise = { Array.IndexOf(Colours, Color.Black), Array.IndexOf(Colours, Color.Green) };

        public static string Read(byte[] picture)
        {
            using (var image = new Bitmap(new MemoryStream(picture)))
            using (var drawn = new Bitmap(image.Width, image.Height))
            {
                int[] seen = Labels(image);
                // the fonts as this machine has them (a missing one falls back to the same family)
                var fonts = FontNames.Select(n => new Font(n, 28, FontStyle.Bold)).GroupBy(f => f.FontFamily.Name).Select(g => g.First()).ToArray();
                string code = "";
                for (int i = 0; i < 4; i++)
                {
                    int from = i * 27, to = Math.Min(image.Width, from + 30);
                    double best = double.MaxValue, otherBest = double.MaxValue;
                    Action<Graphics> bestDraw = null;
                    char bestChar = ' ';
                    foreach (Font font in fonts)
                        foreach (char c in Chars)
                            foreach (Color colour in Colours)
                            {
                                Action<Graphics> draw = g => g.DrawString(c.ToString(), font, new SolidBrush(colour), new Point(from, 0));
                                using (var trial = (Bitmap)drawn.Clone())
                                {
                                    using (Graphics g = Graphics.FromImage(trial))
                                        draw(g);
                                    double miss = Mismatch(Labels(trial), seen, image.Width, from, to);
                                    if (miss < best)
                                    {
                                        if (char.ToLowerInvariant(c) != char.ToLowerInvariant(bestChar))
                                            otherBest = best;
                                        best = miss;
                                        bestDraw = draw;
                                        bestChar = c;
                                    }
                                    else if (miss < otherBest && char.ToLowerInvariant(c) != char.ToLowerInvariant(bestChar))
                                    {
                                        otherBest = miss;
                                    }
                                }
                            }
                    if (otherBest - best < Margin)
                        return null;
                    using (Graphics g = Graphics.FromImage(drawn))
                        bestDraw(g);
                    code += bestChar;
                }
                return code;
            }
        }

        /// <summary>pixels that differ between the places from..to of two pictures; where the picture shows a noise colour, the noise may hide what is under it</summary>
        static double Mismatch(int[] trial, int[] seen, int width, int from, int to)
        {
            double miss = 0;
            for (int p = 0; p < seen.Length; p++)
            {
                int x = p % width;
                if (x < from || x >= to || trial[p] == seen[p])
                    continue;
                miss += Noise.Contains(seen[p]) ? 0.3 : 1;
            }
            return miss;
        }

        /// <summary>each pixel as the nearest of the six colours, or -1 where the picture is clear</summary>
        static int[] Labels(Bitmap image)
        {
            var data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var raw = new int[image.Width * image.Height];
            for (int y = 0; y < image.Height; y++)
                Marshal.Copy(data.Scan0 + y * data.Stride, raw, y * image.Width, image.Width);
            image.UnlockBits(data);
            var labels = new int[raw.Length];
            for (int p = 0; p < raw.Length; p++)
            {
                Color pixel = Color.FromArgb(raw[p]);
                labels[p] = -1;
                if (pixel.A < 128)
                    continue;
                int nearest = int.MaxValue;
                for (int k = 0; k < Colours.Length; k++)
                {
                    int d = Sq(pixel.R - Colours[k].R) + Sq(pixel.G - Colours[k].G) + Sq(pixel.B - Colours[k].B);
                    if (d < nearest)
                    {
                        nearest = d;
                        labels[p] = k;
                    }
                }
            }
            return labels;
        }

        static int Sq(int v) { return v * v; }
    }
}
