using System.Windows.Controls;

namespace TordeNia.Touch.UI.UserControls
{
    /// <summary>
    /// Overlay of the route page that the page shows or hides (through Visibility) over the map.
    /// </summary>
    public class CappedLine : Canvas
    {
    }
}
