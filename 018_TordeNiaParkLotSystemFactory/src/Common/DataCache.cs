// TordeNia.ParkLotSystem.Common.DataCache: the name the ParkLot parts give to 060's TordeNia.CardSystem.Function.DataCache.
namespace TordeNia.ParkLotSystem.Common
{
    public class DataCache : TordeNia.CardSystem.Function.DataCache
    {
    }
}
