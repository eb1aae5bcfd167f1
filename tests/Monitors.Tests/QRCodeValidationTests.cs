using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ALROREN.Monitor;
using ALROREN.Monitor.Models.Acss;
using ALROREN.Monitor.Services;
using TordeNia.CardSystem.Function;
using Tests.Shared;
using Xunit;

namespace Monitors.Tests
{
    /// <summary>
    /// The monitor server's visitor QR-code check (AcssDataService.ValidateQRCardId, as its face-terminal QR path calls it)
    /// on the SQL Server stand-in with the monitor server's schemas.
    /// </summary>
    [Collection("DbHelperMSSQL")]   // the data layer's connection string is one static: tests that set it run one at a time
    public sealed class QRCodeValidationTests : IDisposable
    {
        readonly SqlServerStandIn sql;
        readonly AcssDataService service;
        static readonly string OrderNo = DateTime.Now.Year + "00000123";   // what code 000000001F00007B names

        public QRCodeValidationTests()
        {
            // the factories read their appSettings key once, before anything touches System.Web (see ALROREN.Tests)
            // (set here as well, so that they hold even when another class has touched System.Web first)
            AppSettings.Set("DAL", "MELTERIA.DAL");
            AppSettings.Set("CA.AM.DAL", "ALROREN.AM.DAL");
            RuntimeHelpers.RunClassConstructor(typeof(MELTERIA.Factory.DataAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ALROREN.AM.Factory.DataAccess).TypeHandle);
            sql = new SqlServerStandIn("AlrorenMonitor",
                "060_TordeNiaCardSystemFunction/db/Pageation.sql", "015_MELTERIADAL/db/MELTERIA.sql", "004_ALRORENAMDAL/db/ALROREN_AM.sql",
                "112_ALRORENMonitor/db", "107_ALRORENAMMonitor/db");
            DbHelperMSSQL.connectionString = sql.ConnectionString;
            sql.Scalar("INSERT INTO VW_CardInfoAll (CardNo,CardID,CardStatus,CardMaterial,UserID,CompanyID,AcssExpiryDate) VALUES (@p0,@p1,3,1,@p2,@p3,@p4)",
                "H001", "0000000012345678", 42, 7, DateTime.Now.AddYears(1));
            service = new AcssDataService();
        }

        void AddOrder(DateTime from, DateTime to)
        {
            sql.Scalar("INSERT INTO Pub_ExamineOrder (AudioNo,CallBackState,UsefulDate,InvaliDate,ApplyPersonID,ExamineCompanyID,UseCount) VALUES (@p0,0,@p1,@p2,@p3,@p4,0)",
                OrderNo, from, to, 42, 7);
        }

        int Validate(ref string cardId, out MELTERIA.Entity.Pub_ExamineOrder order)
        {
            int allowed; bool isIn;
            return service.ValidateQRCardId(ref cardId, "C01", 1, out order, out allowed, out isIn, 3);
        }

        [Fact]
        public void VisitorCodeWithinItsOrdersHoursIsAccepted()
        {
            AddOrder(DateTime.Now.AddHours(-1), DateTime.Now.AddHours(2));
            string cardId = "000000001F00007B";
            MELTERIA.Entity.Pub_ExamineOrder order;

            Assert.Equal(1, Validate(ref cardId, out order));
            Assert.Equal(OrderNo, cardId);
            Assert.Equal(OrderNo, order.AudioNo);
        }

        [Fact]
        public void VisitorCodeOutsideItsOrdersHoursOrWithoutOrderIsRefused()
        {
            AddOrder(DateTime.Now.AddHours(-3), DateTime.Now.AddHours(-1));
            string cardId = "000000001F00007B";
            MELTERIA.Entity.Pub_ExamineOrder order;
            Assert.Equal(103, Validate(ref cardId, out order));

            string unknown = "000000001F0001C8";
            Assert.Equal(103, Validate(ref unknown, out order));
        }

        // a controller's QR reader (ValidateQRCardId with the controller, as its X2282 swipe calls it): a visitor whose grant
        // names door 1 of C01 gets that door tried (no controller answers here: 0), and another controller's is refused (7)
        [Fact]
        public void VisitorCodeAtAControllerOpensOnlyTheDoorItsGrantNames()
        {
            AddOrder(DateTime.Now.AddHours(-1), DateTime.Now.AddHours(2));
            var grants = DefaultBootstrapper.CacheAllData.ListAcss_GrantD;
            DefaultBootstrapper.CacheAllData.ListAcss_GrantD = new List<MELTERIA.Entity.Acss_GrantD> { new MELTERIA.Entity.Acss_GrantD { ControllerNo = "C01", DoorNo = 1 } };
            try
            {
                string granted = "000000001F00007B", other = "000000001F00007B";
                Assert.Equal(0, service.ValidateQRCardId(ref granted, new AcssController { No = "C01" }, 0, 1, 0, true, DateTime.Now));
                Assert.Equal(7, service.ValidateQRCardId(ref other, new AcssController { No = "C02" }, 0, 1, 0, true, DateTime.Now));
            }
            finally { DefaultBootstrapper.CacheAllData.ListAcss_GrantD = grants; }
        }

        public void Dispose() => sql.Dispose();
    }
}
