using System;
using tordenia.os.Common;
using tordenia.os.Park.Car;
using tordenia.os.Park.Order;
using tordenia.os.Util;
using Xunit;

namespace Services.Tests
{
    /// <summary>The parking fee of a car still in, its pay order and the payment, through OrderService as the console's
    /// pay controllers reach it (ObjectFactory).</summary>
    [Collection("Services")]
    public class OrderTests
    {
        readonly ServiceFixture db;
        public OrderTests(ServiceFixture db) { this.db = db; }

        [Fact]
        public void TheFeeOfACarInIsOrderedPaidAndThenOwedNoMore()
        {
            // 15 free minutes, 5 for the first hour, 2 for each hour begun after it
            db.Exec("INSERT INTO Park_AreaParams(AreaID, AreaNo, TariffID) VALUES(41, 'F', 41)");
            db.Exec("INSERT INTO Park_ChargePeriod(TariffID, FreeMinutes, FstSectTime, FstSectCharge, SectTime, SectCharge, MaxCharge) VALUES(41, 15, 60, 5, 60, 2, 30)");
            string inTime = DateTime.Now.AddMinutes(-150).ToString("yyyy-MM-dd HH:mm:ss");
            db.Exec("INSERT INTO Park_InData(AutoID, CardInID, CardNo, LicensePlate, InDateTime, AreaID) VALUES(41, 41, 'F-41', 'F4101', '" + inTime + "', 41)");
            db.Exec("INSERT INTO Park_InDataDetail(CardInID, CardNo, InDateTime, InLicensePlate, AreaID) VALUES(41, 'F-41', '" + inTime + "', 'F4101', 41)");

            OrderService orders = ObjectFactory.GetService<OrderService>();
            OrderModel order = orders.CreateOrderByLicencePlate(PayType.CashPay, "WS-F", "F4101");
            Assert.Equal(9m, order.Amount);
            Assert.Equal(41, order.CardInId);
            Assert.Matches("^CA[0-9]{15}$", order.OrderNo);
            Assert.Equal(OrderStatus.WaitingPay, orders.GetOrder(order.OrderNo).Status);

            order.Status = OrderStatus.OrderPaycomplete;
            order.TradeNo = "T-41";
            order.TradeTime = DateTime.Now;
            orders.Pay(order);

            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT Status FROM Pay_OrderHistory WHERE OrderNo = '" + order.OrderNo + "'")));
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Pay_Order WHERE OrderNo = '" + order.OrderNo + "'")));
            Assert.Equal(9m, ObjectFactory.GetService<CarService>().GetCurrCarInByLicensePlate("F4101").PaidAmount);
            // paid up: a new order is worked out at nothing and not stored
            OrderModel again = orders.CreateOrderByLicencePlate(PayType.CashPay, "WS-F", "F4101");
            Assert.Equal(0m, again.Amount);
            Assert.Null(again.OrderNo);
            Assert.Null(orders.CreateOrderByLicencePlate(PayType.CashPay, "WS-F", "F9999"));
        }
    }
}
