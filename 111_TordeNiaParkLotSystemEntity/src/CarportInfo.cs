/*
 * Empty class with only a parameterless constructor; it holds no data.
 */
using System.Runtime.CompilerServices;




namespace TordeNia.ParkLotSystem.Entity
{
    public class CarportInfo
    {
        public CarportInfo()
        {
        }
    }
}
