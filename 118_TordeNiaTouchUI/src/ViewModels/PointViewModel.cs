
/*
 * Plain data holder for an integer X, Y pair and a flag; it raises no change notifications.
 */
namespace TordeNia.Touch.UI.ViewModels
{
    public class PointViewModel
    {

        private int x;
        private int y;
        private bool flag;

        public int X { get => x; set => x = value; }
        public int Y { get => y; set => y = value; }
        public bool Flag { get => flag; set => flag = value; }
    }
}
