// TordeNia.ParkLotSystem.Common.Log: the name the ParkLot parts give to 083's file logger TordeNia.Common.Log.Logger (Debug/Info/Warn/Error).
namespace TordeNia.ParkLotSystem.Common
{
    public class Log : TordeNia.Common.Log.Logger
    {
    }
}
