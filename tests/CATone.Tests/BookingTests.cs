using System;
using tordenia.os.CATone.Booking;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class BookingTests
    {
        readonly CatoneFixture db;
        public BookingTests(CatoneFixture db) { this.db = db; }

        // job: visitors and bookings - a park booking order is read back by park, type and order number
        [Fact]
        public void BookingOrderIsFoundByParkTypeAndNumber()
        {
            db.Scalar("INSERT INTO Cat_BookingOrder(AreaId,OrderNo,Type,StoreNo,Credential,CredentialType,StartTime,EndTime,TimeInterval,Receivable,PayAmount,Status,CDateTime,BookingPerson) " +
                      "VALUES(9102,'BK9102',1,'S1','TEST-9102',1,'2099-03-01 08:00:00','2099-03-01 10:00:00','08:00-10:00','5',5,1,'2026-02-28 12:00:00','Li')");

            var result = new BookingBusiness().GetBookingOrder(9102, BookingOrderType.ParkBooking, "BK9102");

            Assert.Equal(0, result.ErrCode);
            var order = Assert.IsType<BookingOrderModel>(result.Data2);
            Assert.Equal("TEST-9102", order.Credential);
            Assert.Equal(BookingOrderStatus.Valid, order.Status);
            Assert.Equal(new DateTime(2099, 3, 1, 10, 0, 0), order.EndTime);
            Assert.Equal("Li", order.BookingPerson);
        }
    }
}
