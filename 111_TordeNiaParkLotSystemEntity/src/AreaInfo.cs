/*
 * Declares an empty entity class with no fields, properties or methods.
 */
namespace TordeNia.ParkLotSystem.Entity
{
    public class AreaInfo
    {
      
    }

}
