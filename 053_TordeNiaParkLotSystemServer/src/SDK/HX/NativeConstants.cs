/*
 * Holds a fixed count constant for the HX SDK.
 */
namespace TordeNia.ParkLotSystem.Server.SDK.HX
{
    public class NativeConstants
    {
        /// <summary>
        /// 头车数目
        /// </summary>
        public const int ICE_MAX_PARKING_SPACE_NUM = 6;

    }
}
