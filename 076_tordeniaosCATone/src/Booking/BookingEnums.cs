/*
 * Enums for parking bookings; credential and order types have only ParkBooking, and order status
 * All is -1.
 */
namespace tordenia.os.CATone.Booking
{
    public enum BookingCredentialType
    {
        ParkBooking = 1
    }

    public enum BookingOrderType
    {
        ParkBooking = 1
    }

    public enum BookingOrderStatus
    {
        All = -1,
        WaitCharge = 0,
        Valid = 1,
        Cancel = 2,
        Finish = 3,
        Timeout = 4,
        Refuse = 5,
        Approve = 7
    }
}
