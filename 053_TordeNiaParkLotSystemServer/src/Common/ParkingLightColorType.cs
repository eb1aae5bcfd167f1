// TordeNia.ParkLotSystem.Common.ParkingLightColorType: the parking-light colour codes (0 green, 1 red, 2 yellow, as ParkingLight documents them; written for this build).
namespace TordeNia.ParkLotSystem.Common
{
    public static class ParkingLightColorType
    {
        public const int Green = 0;
        public const int Red = 1;
        public const int Yellow = 2;
    }
}
