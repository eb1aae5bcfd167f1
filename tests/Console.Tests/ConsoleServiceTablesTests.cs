/*
 * Each test seeds rows straight into the console's database through console.Db. It then opens a
 * channel factory with console.Client, naming the service contract and its business class, and
 * calls the operations as a client would. The factory is aborted in a finally block. The classes
 * share one ConsoleFixture through the "Console" collection, so they run one after another.
 */
using System;
using System.Linq;
using tordenia.os.Common;
using Xunit;

namespace Console.Tests
{
    /// <summary>
    /// The tables and procedures the console's hosted services reach, one family a test, each through the
    /// service's own operations as a client calls them.
    /// </summary>
    [Collection("Console")]
    public class ConsoleServiceTablesTests
    {
        readonly ConsoleFixture console;
        public ConsoleServiceTablesTests(ConsoleFixture console) { this.console = console; }

        // 005: a driving licence read at a lane (type 6) is handed out until it is marked uploaded
        [Fact]
        public void DrivingLicencesAreHandedOutUntilMarkedUploaded()
        {
            // @p0 sets the issue and validity start to one year ago, and @p1 sets the end to five
            // years ahead; uploaded 0 makes the licence one that is still to be handed out.
            console.Db.Scalar("INSERT INTO Park_DrivingLicenseInfo (type, name, sex, carNo, cardNo, issueTime, expireStart, expireEnd, uploaded) VALUES (6, 'Driver', 1, 'A50005', 'DL50005', @p0, @p0, @p1, 0)",
                DateTime.Today.AddYears(-1), DateTime.Today.AddYears(5));
            object id = console.Db.Scalar("SELECT ID FROM Park_DrivingLicenseInfo WHERE carNo = 'A50005'");
            var factory = console.Client<tordenia.os.Park.DrivingLicenseInfo.DrivingLicenseService>("tordenia.os.Park.DrivingLicenseInfo.DrivingLicenseBusiness");
            try
            {
                var licences = factory.CreateChannel();
                var licence = licences.GetDrivingLicenseInfo().Single(l => l.carNo == "A50005");
                Assert.Equal("DL50005", licence.cardNo);
                // The ID is passed as a string, converted from the scalar read above.
                Assert.True(licences.UpdateDrivingLicenseInfoUploadStatus(Convert.ToString(id)));
                // Once marked uploaded, the licence must no longer be listed.
                Assert.DoesNotContain(licences.GetDrivingLicenseInfo(), l => l.carNo == "A50005");
            }
            finally { factory.Abort(); }
        }

        // 006: the blacklist history the lanes sync from: its version is the newest history row, and the rows after a version
        [Fact]
        public void BlacklistHistoryIsSyncedAfterAVersion()
        {
            console.Db.Scalar("INSERT INTO Pub_Blacklist2 (CardNo, CardID, CardNum, BlackType, AddDateTime) VALUES ('B1', 'ID1', 'N1', 1, @p0)", DateTime.Now);
            // MAX(AutoID) taken right after each insert captures that row's AutoID.
            object first = console.Db.Scalar("SELECT MAX(AutoID) FROM Pub_Blacklist2");
            console.Db.Scalar("INSERT INTO Pub_Blacklist2 (CardNo, CardID, CardNum, BlackType, AddDateTime) VALUES ('B2', 'ID2', 'N2', 2, @p0)", DateTime.Now);
            object second = console.Db.Scalar("SELECT MAX(AutoID) FROM Pub_Blacklist2");
            var factory = console.Client<tordenia.os.Pub.Security.SecurityService>("tordenia.os.Pub.Security.SecurityBusiness");
            try
            {
                var security = factory.CreateChannel();
                // The version is the AutoID of the newest history row.
                Assert.Equal(Convert.ToInt32(second), security.GetBlackListVersion());
                // Only rows after the first AutoID come back, so B2 alone, carrying its own AutoID
                // as SyncVersion.
                var after = security.GetCompleteHistoryBlackListAfter(Convert.ToInt32(first));
                var row = Assert.Single(after);
                Assert.Equal("B2", row.CardNo);
                Assert.Equal(Convert.ToInt32(second), row.SyncVersion);
            }
            finally { factory.Abort(); }
        }

        // 076: a payment lock holds the plate for its minute: a second lock is refused as already paying (Cat_PayLock_ADD)
        [Fact]
        public void APaymentLockRefusesASecondPaymentOfThePlate()
        {
            var factory = console.Client<tordenia.os.CATone.Order.OrderService>("tordenia.os.CATone.Order.OrderBusiness");
            try
            {
                var orders = factory.CreateChannel();
                var lockInfo = new tordenia.os.CATone.Order.PayLockModel { AreaID = 76, LicensePlate = "A07601", OrderNo = "O7601" };
                // The first lock returns 0; the same plate locked again returns 3.
                Assert.Equal(0, orders.LockPay(lockInfo).ErrCode);
                Assert.Equal(3, orders.LockPay(lockInfo).ErrCode);
                // Exactly one lock row for the plate has a LockTime later than now, so the refused
                // second call added no row.
                Assert.Equal(1, Convert.ToInt32(console.Db.Scalar("SELECT COUNT(*) FROM Cat_PayLock WHERE LicensePlate = 'A07601' AND LockTime > @p0", DateTime.Now)));
                // A different plate, even without an order number, locks on its own.
                Assert.Equal(0, orders.LockPay(new tordenia.os.CATone.Order.PayLockModel { AreaID = 76, LicensePlate = "A07602" }).ErrCode);
            }
            finally { factory.Abort(); }
        }

        // 101: the magnet locks' last states, one a lock, newest first
        [Fact]
        public void MagnetLocksLastStatesAreListed()
        {
            // M101 gets two states, 10 and 5 minutes old; M102 gets one state, 1 minute old.
            console.Db.Scalar("INSERT INTO Acss_MagnetStateRecord (MagnetNo, Status, CDateTime) VALUES ('M101', 1, @p0)", DateTime.Now.AddMinutes(-10));
            console.Db.Scalar("INSERT INTO Acss_MagnetStateRecord (MagnetNo, Status, CDateTime) VALUES ('M101', 2, @p0)", DateTime.Now.AddMinutes(-5));
            console.Db.Scalar("INSERT INTO Acss_MagnetStateRecord (MagnetNo, Status, CDateTime) VALUES ('M102', 0, @p0)", DateTime.Now.AddMinutes(-1));
            var factory = console.Client<tordenia.os.Acss.Controller.ControllerService>("tordenia.os.Acss.Controller.ControllerBusiness");
            try
            {
                // The list is filtered to the M10 prefix so magnets from other tests do not change
                // the order.
                var last = factory.CreateChannel().GetLastMagnetStatusList(new tordenia.os.Acss.Controller.MagnetStatusConditionModel())
                    .Where(s => s.MagnetNo.StartsWith("M10")).ToList();
                // There is one entry per lock, newest first: M102 at 1 minute comes before M101 at
                // 5 minutes. M101 shows its latest status, 2, which the test expects to be
                // Warning.
                Assert.Equal(new[] { "M102", "M101" }, last.Select(s => s.MagnetNo));
                Assert.Equal(ControllerMagnetStatus.Warning, last[1].Status);
            }
            finally { factory.Abort(); }
        }
    }
}
