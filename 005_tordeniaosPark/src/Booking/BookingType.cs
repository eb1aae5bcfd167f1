/*
 * Enums for when a booking starts and what kind of booking it is. Value 0 is Undefined in both.
 */
namespace tordenia.os.Park.Booking
{
    /// <summary>
    /// 预约开始时间类型
    /// </summary>
    public enum BookingStartTimeType
    {
        Undefined = 0,
        OnBookingSuccess = 1,
        DefineBookingStartTime = 2
    }

    /// <summary>
    /// 预约类型
    /// </summary>
    public enum BookingType
    {
        Undefined = 0,
        FreeAndNoSeat = 1,
        FreeAndSeat = 2,
        ChargeAndSeat = 3
    }
}
