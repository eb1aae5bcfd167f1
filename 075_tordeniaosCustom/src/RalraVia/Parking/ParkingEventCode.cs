/*
 * Parking event codes: In/Out pairs take consecutive values, VisitorIn (7) has no Out partner, and
 * the device fault pair is 31 and 32.
 */
namespace tordenia.os.Custom.RalraVia.Parking
{
    /// <summary>
    /// 停车事件类型
    /// </summary>
    public enum ParkingEventCode
    {
        ResidentIn = 1,
        ResidentOut = 2,
        LesseeIn = 3,
        LesseeOut = 4,
        RelativeIn = 5,
        RelativeOut = 6,
        VisitorIn = 7,
        DeviceFualt = 31,
        DeviceFualtCancel = 32,
    }
}
