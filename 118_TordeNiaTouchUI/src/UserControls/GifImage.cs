using System.Windows.Controls;

namespace TordeNia.Touch.UI.UserControls
{
    /// <summary>
    /// Picture box of the member-card page (card and error hints); shows its Source as a still image.
    /// </summary>
    public class GifImage : Image
    {
    }
}
