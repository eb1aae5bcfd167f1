/*
 * WCF contract for parking bookings: reading an area's booking config and per-day berth
 * availability, reading and listing orders, creating orders and changing their status.
 */
using System;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Park.Booking;

namespace tordenia.os.CATone.Booking
{
    [ServiceKnownType(typeof(BookingOrderModel))]
    [ServiceKnownType(typeof(BookingConfigModel))]
    [ServiceKnownType(typeof(BookingBerthModel))]
    [ServiceKnownType(typeof(BookingBerthOfDaysModel))]
 
    [ServiceContract]
    public interface BookingService
    {
        [OperationContract]
        ResResult GetBookingConfig(int areaId);

        /// <summary>
        /// The availability window is given as a start date plus a day count rather than an end
        /// date.
        /// </summary>
        [OperationContract]
        ResResult GetBerthOfDays(int areaId,DateTime startDate,int days);

        [OperationContract]
        ResResult GetBookingOrder(int areaId, BookingOrderType type, string orderNo);

        [OperationContract]
        ResResult GetBookingOrderList(BookingOrderModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// There are two ways to create an order: this one takes each field separately, while
        /// AddBookingOrderModel takes a full model plus an int sourceType.
        /// </summary>
        [OperationContract]
        ResResult AddBookingOrder(int areaId, int userId, string licensePlate, DateTime startTime, DateTime endTime, string timeInterval, decimal receivable,decimal payAmount);

        [OperationContract]
        ResResult AddBookingOrderModel(BookingOrderModel bookingOrder, int sourceType);

        [OperationContract]
        ResResult UpdateBookingOrderStatus(int areaId, BookingOrderType type, string orderNo, BookingOrderStatus status, bool showBookingController);
    }
}
