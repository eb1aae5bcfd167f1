// Codes the server's models compare against (written for this build from their callers and the values the code documents):
// LotState = a space's probe state (0 free, 1 taken, 2 fault, 3 no detector, 4 locked), IOFlag = magnetic in/out (1 in, 2 out),
// LedType = the LED board type numbers DataCreateService builds boards from (8 two-row board, 10 booking board; Server.Enum.LedType names them all).
namespace TordeNia.ParkLotSystem.Server.Models
{
    public enum LotState
    {
        Free = 0,
        Occupy = 1,
        Error = 2,
        Unknow = 3,
        Lock = 4,
    }

    public enum IOFlag
    {
        IN = 1,
        OUT = 2,
    }
}

namespace TordeNia.ParkLotSystem.Server.Models.Enumerates
{
    public static class LedType
    {
        public const int 双行显示 = 8;
        public const int Booking = 10;
    }
}

namespace TordeNia.ParkLotSystem.Server.Enum
{
    /// <summary>The LED board types the file server builds boards from (the numbers DataCreateService switches on).</summary>
    public enum LedType
    {
        Arrow = 0,
        Com485 = 1,
        NoArrow = 2,
        Com232 = 3,
        ArrowWithBack = 4,
        FreeLeft = 5,
        FreeRight = 6,
        Com485Dubble = 8,
        NoArrow20 = 9,
        BookingLed = 10,
    }

    /// <summary>How an LED board is reached: straight over RS485, or through a camera's RS485 pass-through (LedBase.ConnectDevType 1).</summary>
    public enum ConnectDevType
    {
        String485 = 0,
        Camera485 = 1,
    }
}
