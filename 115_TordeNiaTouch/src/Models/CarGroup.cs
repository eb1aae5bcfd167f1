/*
 * A car group position on a map whose X and Y come straight from its PixelX and PixelY, and whose
 * tip tells the user to go to the map's category area and names the group's full name.
 */
using System;

namespace TordeNia.Touch.Models
{
    public class CarGroup : Position
    {
        public string GroupNo { get; set; }

        public string FullName { get; set; }

        public override int X
        {
            get { return this.PixelX; }
        }

        public override int Y
        {
            get { return this.PixelY; }
        }

        public override string Tip
        {
            get { return String.Format("请前往{0} 区域名称：{1} ", this.Map.CategoryName, this.FullName); }
        }

        public int PixelX { get; set; }
        public int PixelY { get; set; }
    }
}
