// TordeNia.ParkLotSystem.Server.Models.IPartDevice / IDisplay: markers of the devices a controller carries and of what shows on the map (written for this build).
namespace TordeNia.ParkLotSystem.Server.Models
{
    public interface IPartDevice
    {
    }

    public interface IDisplay
    {
    }
}
