// Written for the build: bookings in Park_BookingOrder; a booking still waiting (Status 1) whose EndTime has
// passed becomes timed out (Status 4), the states tordenia.os.Park's booking DAO gives them.
using TordeNia.Common.Data;

namespace ALROREN.Park.BookingOrder
{
    public class BookingOrderService : ParkServiceBase, IBookingOrderService
    {
        public BookingOrderService(DbContext db) : base(db) { }

        public int UpdateTimeoutOrder()
        {
            return Execute("UPDATE Park_BookingOrder SET Status = 4, LMDateTime = GETDATE() WHERE Status = 1 AND EndTime <= GETDATE()");
        }
    }
}
