/*
 * Holds a text string with a HorPos value, which comes unqualified from CeShiCommControl through
 * the static import; the constructor sets both, and both stay writable.
 */
using static TordeNia.Touch.Serial.CeShiCommControl;

namespace TordeNia.Touch.UI.Models
{
    public class PrintModel
    {
        public PrintModel(string text, HorPos pos)
        {
            Text = text;
            Position = pos;
        }

        public string Text { get; set; }

        public HorPos Position { get; set; }
    }
}
