// TordeNia.ParkLotSystem.Common.DESEncrypt: the name the ParkLot parts give to 060's TordeNia.CardSystem.Function.DESEncrypt.
namespace TordeNia.ParkLotSystem.Common
{
    public class DESEncrypt : TordeNia.CardSystem.Function.DESEncrypt
    {
    }
}
