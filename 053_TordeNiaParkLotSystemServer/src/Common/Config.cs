// TordeNia.ParkLotSystem.Common.Config: the name the server gives to 083's appSettings reader TordeNia.Common.Configuration.Config.
namespace TordeNia.ParkLotSystem.Common
{
    public class Config : TordeNia.Common.Configuration.Config
    {
    }
}
