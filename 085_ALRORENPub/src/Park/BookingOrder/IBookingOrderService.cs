// Written for the build: the booking order service as the centre's order check job calls it.
namespace ALROREN.Park.BookingOrder
{
    public interface IBookingOrderService
    {
        /// <summary>Closes the bookings whose time is up; returns how many.</summary>
        int UpdateTimeoutOrder();
    }
}
