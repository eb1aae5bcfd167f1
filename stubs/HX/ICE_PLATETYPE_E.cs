// Stand-in for the plate-type enum of the parking-guidance camera SDK's headers (ipgsdk), which the parking server's
// HX declarations (053 SDK/HX/HXModel.cs) use as a struct field; a 4-byte enum so the struct keeps its native layout.
namespace TordeNia.ParkLotSystem.Server.SDK.HX
{
    public enum ICE_PLATETYPE_E
    {
        ICE_PLATE_UNKNOWN = 0,
        ICE_PLATE_BLUE,
        ICE_PLATE_YELLOW,
        ICE_PLATE_WHITE,
        ICE_PLATE_BLACK,
        ICE_PLATE_GREEN,
    }
}
