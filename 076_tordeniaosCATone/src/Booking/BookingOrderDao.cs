/*
 * Data access for booking orders, which are identified by area id, BookingOrderType and order
 * number together. Lists are queried with a condition model and an optional DBQueryFormat, and
 * writes return an int.
 */
using tordenia.os.CATone.Booking;
using tordenia.os.Util;

namespace tordenia.os.CATone.Booking
{
    public interface BookingOrderDao
    {
        BookingOrderModel GetBookingOrder(int areaId,BookingOrderType type, string orderNo);

        DBQueryResult<BookingOrderModel> GetBookingOrderList(BookingOrderModel condition, DBQueryFormat queryFormat = null);

        int AddBookingOrder(BookingOrderModel model);

        int UpdateBookingOrderStatus(int areaId, BookingOrderType type, string orderNo, BookingOrderStatus status);

        int UpdateBookingOrder(BookingOrderModel model);

        int UpdateUserID(int replacedUserId, int replaceUserId);

        int UpdateBookingOrderNo(string parkOrderNo, string catOrderNo);
    }
}
