using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using tordenia.os.Common;
using tordenia.os.CATone.Order;
using OrderService = tordenia.os.CATone.Order.OrderService;
using tordenia.os.Park.Order;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class OrderReportTests
    {
        readonly CatoneFixture db;
        public OrderReportTests(CatoneFixture db) { this.db = db; }

        // the car park's centre service (api.aspx) on 127.0.0.1: answers one request with the given packet
        static HttpListener Park(int port, string answer, Action<string> asked)
        {
            var park = new HttpListener();
            park.Prefixes.Add("http://127.0.0.1:" + port + "/");
            park.Start();
            park.BeginGetContext(r =>
            {
                var ctx = park.EndGetContext(r);
                asked(ctx.Request.Url.AbsolutePath);
                byte[] body = Encoding.UTF8.GetBytes(answer);
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }, null);
            return park;
        }

        void Order(string table, string orderNo, int status, DateTime tradeTime) =>
            db.Scalar("INSERT INTO " + table + "(OrderNo,ChargeType,Status,PayType,AreaID,Amount,Trade_Time,NoticeParkResult) VALUES('" + orderNo + "'," + (int)ChargeType.ParkCharge + ","
                      + status + ",1,41,5.00,'" + tradeTime.ToString("yyyy-MM-dd HH:mm:ss") + "',0)");

        // job: the weekly cash report (ReportHost, WeekReportBuilder) - its unpaid part lists the park orders of the last
        // seven days left waiting for payment, from the open and the history pay orders, today's and older ones left out
        [Fact]
        public void WeeklyReportListsTheLastSevenDaysUnpaidParkOrders()
        {
            Order("Pay_Order", "WK-UNPAID", 0, DateTime.Today.AddDays(-3));
            Order("Pay_OrderHistory", "WK-UNPAID-H", 0, DateTime.Today.AddDays(-6));
            Order("Pay_Order", "WK-PAID", 1, DateTime.Today.AddDays(-2));
            Order("Pay_Order", "WK-TODAY", 0, DateTime.Today.AddMinutes(5));
            Order("Pay_Order", "WK-OLD", 0, DateTime.Today.AddDays(-9));

            ResResult unpaid = ObjectFactory.GetService<OrderService>().GetParkNoChargeOrderRecord(7);

            Assert.Equal(0, unpaid.ErrCode);
            Assert.Equal(new[] { "WK-UNPAID", "WK-UNPAID-H" }, unpaid.List.Cast<OrderModel>().Select(o => o.OrderNo).ToArray());
        }

        // job: ParkPayNoticeManager (started with the console's services) - a paid order whose notice to the car park
        // failed is taken up again at start, committed to the park's centre service and marked notified
        [Fact]
        public void FailedParkNoticeIsCommittedAgainAndMarkedNotified()
        {
            int port = SqlServerStandIn.FreePort();
            string asked = null;
            var park = Park(port, "{\"status\":true,\"code\":0,\"message\":\"ok\"}", path => asked = path);
            db.Scalar("INSERT INTO Cat_AreaParams(AreaId,UserID,AreaName,ServiceUrl,ServicePort,Protocol,AppKey,AppSecret,IsBack) VALUES(51,1,'P51','http://127.0.0.1','" + port + "','0','k51','s51',0)");
            db.Scalar("INSERT INTO Pay_Order(OrderNo,ChargeType,Status,PayType,AreaID,Amount,Aeceivable,BarCode,VoucherType,InDate,OutDate,Trade_Time,NoticeParkResult) VALUES('PN-1',"
                      + (int)ChargeType.None + ",1,1,51,5.00,5.00,'粤B12345',1,'2026-04-01 08:00:00','2026-04-01 10:00:00','2026-04-01 10:00:00',2)");

            try
            {
                ParkPayNoticeManager.GetManager().Start();
                for (int i = 0; i < 100 && Convert.ToInt32(db.Scalar("SELECT NoticeParkResult FROM Pay_Order WHERE OrderNo='PN-1'")) != 1; i++)
                    Thread.Sleep(100);
            }
            finally
            {
                ParkPayNoticeManager.GetManager().Stop();
                park.Close();
            }

            Assert.Equal("/api.aspx/commit", asked);
            Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT NoticeParkResult FROM Pay_Order WHERE OrderNo='PN-1'")));
        }

        // job: the daily cash report (ReportHost, DayReportBuilder) - its rows are the charge records the car park's
        // centre service reports for the day
        [Fact]
        public void DailyReportTakesTheParksChargeRecords()
        {
            int port = SqlServerStandIn.FreePort();
            string asked = null;
            string row = "{\"LicensePlate\":\"粤B54321\",\"InDateTime\":\"2026-04-01 08:00:00\",\"OutDateTime\":\"2026-04-01 10:00:00\",\"ChargeInDateTime\":\"\",\"ChargeDateTime\":\"\",\"PostDateTime\":\"\",\"ParkTime\":\"120\","
                + "\"ScoreCardDayChargeTimeH\":\"0\",\"ScoreCardNightChargeTimeH\":\"0\",\"DayChargeTimeH\":\"2\",\"NightChargeTimeH\":\"0\",\"Aeceivable\":\"10\",\"ScoreCardDayCharge\":\"0\",\"ScoreCardNightCharge\":\"0\","
                + "\"ScoreDiscountMoney\":\"0\",\"ScoreDiscount\":\"0\",\"ShoppingBillDiscountMoney\":\"0\",\"ShoppingBillDiscount\":\"0\",\"DiscountMoney\":\"2\",\"DiscountCount\":\"1\",\"Discount\":\"2\","
                + "\"DayCharge\":\"8\",\"NightCharge\":\"0\",\"Amount\":\"8\",\"PayTypeName\":\"微信\",\"CustPayTypeName\":\"\",\"IsFreeName\":\"否\",\"OperName\":\"op\",\"WorkstationName\":\"ws\",\"AreaNo\":\"A1\"}";
            db.Scalar("INSERT INTO Cat_AreaParams(AreaId,UserID,AreaName,ServiceUrl,ServicePort,Protocol,AppKey,AppSecret,IsBack) VALUES(0,1,'P0','http://127.0.0.1','" + port + "','0','k0','s0',0)");
            ResResult report;
            using (Park(port, "{\"status\":true,\"code\":0,\"message\":\"\",\"data\":[" + row + "]}", path => asked = path))
                report = new tordenia.os.CATone.Push.DayReportBuilder(new System.Collections.Generic.List<string>()).GetReportData();

            Assert.Equal("/api.aspx/park.charge.report", asked);
            ChargeModel charge = Assert.IsType<ChargeModel>(Assert.Single(report.List));
            Assert.Equal("粤B54321", charge.LicensePlate);
            Assert.Equal(8m, charge.Amount);
            Assert.Equal(120, charge.ParkTime);
        }

        // the centre's order screens: a refund not yet answered (RDateTime NULL) is found by its order, and with no
        // user and no condition the store orders and the paged orders are listed rather than failing
        [Fact]
        public void UnansweredRefundIsFoundByItsOrder_AndOrdersListWithNoFilter()
        {
            var orders = ObjectFactory.GetService<OrderService>();
            Assert.Equal(0, orders.AddRefundOrder(new RefundOrderModel { RefundNo = "RF-1", OrderNo = "RF-O1", RefundFee = 5, SDateTime = DateTime.Now, AreaID = 41 }).ErrCode);
            Assert.Equal("RF-1", Assert.IsType<RefundOrderModel>(orders.GetRefundOrderByOrderNo("RF-O1").Data2).RefundNo);

            Order("Pay_Order", "ST-1", 1, DateTime.Today);
            Assert.Equal(0, orders.GetStoreOrderList(0, null).ErrCode);
            ResResult page = orders.GetOrderListWithFormat(0, null, new DBQueryFormat { RowIndex = 0, MaxRowCount = 10 });
            Assert.Equal(0, page.ErrCode);
            Assert.NotEqual("0", page.Array[0]);
        }
    }
}
