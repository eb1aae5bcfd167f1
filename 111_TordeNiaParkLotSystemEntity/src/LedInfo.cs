/*
 * Empty LED entity with only a parameterless constructor and no members.
 */
namespace TordeNia.ParkLotSystem.Entity
{
    public class LedInfo
    {
        public LedInfo()
		{}

    }
}
