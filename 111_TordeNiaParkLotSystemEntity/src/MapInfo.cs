/*
 * Empty map class with only a constructor and no data.
 */
namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 地图对象
    /// </summary>
    public class MapInfo
    {
        public MapInfo()
        {
        }
    }
}
