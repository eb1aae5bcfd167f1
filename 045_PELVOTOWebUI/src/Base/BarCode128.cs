// Missing piece of the coupon service (ParkCoupon GetBarCodeMap): draws a coupon number as a Code 128 bar code,
// with the text under the bars in ValueFont when one is set.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PELVOTO.WebUI.Base
{
    /// <summary>
    /// Turns text into a white bitmap of a Code 128 symbol. The symbol is a start value, the data
    /// values, a modulo-103 check value and the stop pattern, each drawn as alternating bar and
    /// space widths between two quiet zones.
    /// </summary>
    public class BarCode128
    {
        public enum Encode
        {
            Code128A,
            Code128B,
            Code128C
        }

        // bar/space module widths of the symbol values 0..105 and the stop pattern (106)
        private static readonly string[] Patterns =
        {
            "212222","222122","222221","121223","121322","131222","122213","122312","132212","221213",
            "221312","231212","112232","122132","122231","113222","123122","123221","223211","221132",
            "221231","213212","223112","312131","311222","321122","321221","312212","322112","322211",
            "212123","212321","232121","111323","131123","131321","112313","132113","132311","211313",
            "231113","231311","112133","112331","132131","113123","113321","133121","313121","211331",
            "231131","213113","213311","213131","311123","311321","331121","312113","312311","332111",
            "314111","221411","431111","111224","111422","121124","121421","141122","141221","112214",
            "112412","122114","122411","142112","142211","241211","221114","413111","241112","134111",
            "111242","121142","121241","114212","124112","124211","411212","421112","421211","212141",
            "214121","412121","111143","111341","131141","114113","114311","411113","411311","113141",
            "114131","311141","411131","211412","211214","211232","2331112"
        };

        public Font ValueFont { get; set; }

        /// <summary>
        /// Pixel width of one module; every pattern digit and the quiet zone are multiplied by it.
        /// </summary>
        public int Magnify { get; set; } = 1;

        /// <summary>
        /// Pixel height of the bars alone; the text line, when drawn, is added below this.
        /// </summary>
        public int Height { get; set; } = 40;

        public Image GetCodeImage(string text, Encode type)
        {
            var values = new List<int>();
            switch (type)
            {
                case Encode.Code128A:
                    values.Add(103);
                    foreach (char c in text)
                    {
                        // Set A maps control characters 0–31 to values 64–95 and characters 32–95
                        // to 0–63; for example, 'A' (65) becomes 33. Lower-case letters and above
                        // throw.
                        if (c < 32) values.Add(c + 64);
                        else if (c < 96) values.Add(c - 32);
                        else throw new ArgumentException("Code128A: " + c);
                    }
                    break;
                case Encode.Code128B:
                    values.Add(104);
                    foreach (char c in text)
                    {
                        // Set B takes characters 32–127 as value c−32; for example, 'a' (97)
                        // becomes 65.
                        if (c < 32 || c > 127) throw new ArgumentException("Code128B: " + c);
                        values.Add(c - 32);
                    }
                    break;
                default:
                    // Set C packs two digits into each value, so "0123" gives 1 then 23. A pair
                    // that is not a number makes int.Parse throw.
                    if (text.Length % 2 != 0) throw new ArgumentException("Code128C needs an even count of digits");
                    values.Add(105);
                    for (int i = 0; i < text.Length; i += 2)
                        values.Add(int.Parse(text.Substring(i, 2)));
                    break;
            }
            // The start value has weight 1 and each data value is weighted by its position. For
            // example, Code128B "AB" gives 104 + 33×1 + 34×2 = 205, and 205 % 103 = 102.
            int check = values[0];
            for (int i = 1; i < values.Count; i++)
                check += i * values[i];
            values.Add(check % 103);
            // Value 106 selects the seven-digit stop pattern at the end of the table.
            values.Add(106);

            // Each data pattern has six digits summing to 11 modules, and the stop has 13. For
            // example, "AB" in set B has 5 values, so at Magnify 1 the width is 20 + 4×11 + 13 =
            // 77 pixels.
            var widths = new List<int>();
            foreach (int v in values)
                foreach (char w in Patterns[v])
                    widths.Add((w - '0') * Magnify);

            int quiet = 10 * Magnify;
            int width = quiet * 2;
            widths.ForEach(w => width += w);
            // The text band is the font height rounded up plus 2 pixels, or 0 without ValueFont.
            int textHeight = ValueFont == null ? 0 : (int)Math.Ceiling(ValueFont.GetHeight()) + 2;
            var image = new Bitmap(width, Height + textHeight);
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                int x = quiet;
                for (int i = 0; i < widths.Count; i++)
                {
                    // Every pattern starts with a bar and the data patterns have an even digit
                    // count, so even positions are always bars and odd positions are spaces.
                    if (i % 2 == 0)
                        g.FillRectangle(Brushes.Black, x, 0, widths[i], Height);
                    x += widths[i];
                }
                if (ValueFont != null)
                {
                    var size = g.MeasureString(text, ValueFont);
                    // The text is centred under the bars, 1 pixel below them; text wider than the
                    // image starts at a negative x and is clipped.
                    g.DrawString(text, ValueFont, Brushes.Black, (width - size.Width) / 2, Height + 1);
                }
            }
            // The caller owns the returned Bitmap and disposes it.
            return image;
        }
    }
}
