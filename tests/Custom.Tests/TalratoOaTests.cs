using System;
using System.Reflection;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// Talrato: the console's communicator fetches the OA approvals (talrato.url.oa) with its token, stores them through
    /// OaCarService/OaPersonService, and syncs each stored car approval into a park card, marking it synced.
    /// </summary>
    public class TalratoOaTests
    {
        /// <summary>
        /// Two car approvals in list1 and one person approval in list3; only approval 42 carries
        /// autoId 3, matching the grant row inserted below, while 41 carries 0.
        /// </summary>
        const string Oa = "{\"data\":{\"list1\":[{\"id\":41,\"state\":1,\"field0002\":\"王五\",\"field0017\":\"沪A41041\",\"field0018\":\"小型汽车\",\"field0008\":\"2026-01-01 00:00:00\",\"field0009\":\"2099-12-31 23:59:59\",\"tel\":\"13900000041\",\"autoId\":0}," +
            "{\"id\":42,\"state\":1,\"field0002\":\"赵六\",\"field0017\":\"沪A42042\",\"field0018\":\"小型汽车\",\"field0008\":\"2026-01-01 00:00:00\",\"field0009\":\"2099-12-31 23:59:59\",\"tel\":\"13900000042\",\"autoId\":3}]," +
            "\"list3\":[{\"id\":43,\"state\":1,\"field0015\":\"钱七\",\"field0009\":\"2026-01-01\",\"field0010\":\"2099-12-31\"}]}}";

        [Fact]
        public void OaApprovalsAreStoredOnce_AndACarApprovalBecomesACard()
        {
            using (var oa = new PlatformStandIn(Oa))
            using (var db = new SqlServerStandIn("Park", "--schemas-under \"" + SqlServerStandIn.Root + "\""))
            {
                AppSettings.Set("db.type", "1");
                // Enlist=false keeps the loop threads' connections out of any ambient transaction.
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                AppSettings.Set("talrato.url.oa", oa.Url);
                // Grant 3 is the one approval 42 names through its autoId.
                db.Scalar("INSERT INTO Park_GrantM (AutoID, GrantName, IsDeleted) VALUES (3, 'OA', 0)");
                // the card a car approval becomes takes the car type's default monthly tariff
                db.Scalar("INSERT INTO Park_CarType (CarTariffID, CarTypeName, DefaultCharge, CarTypeID) VALUES (1, 'small', 1, 1)");
                db.Scalar("INSERT INTO Park_MonthTariff (TariffID, TariffName, CarTypeID, Charge) VALUES (5, 'month', 1, 100)");
                AppSettings.Set("config.server.flag", "Talrato");
                ClientCommunicator c;
                // The flag is cleared in the finally so later tests that create a communicator do
                // not get the Talrato one.
                try { c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), ConsoleJoinTests.HeadlessLog()); }
                finally { AppSettings.Set("config.server.flag", ""); }
                // The fetch sends this private token; setting it directly means no login step runs
                // in the test.
                c.GetType().GetField("_authToken", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(c, "T1");
                var status = typeof(ClientCommunicator).GetProperty("Status");
                // The loops run while the status stays Open; the finally sets Stopped so they can
                // end.
                status.SetValue(c, CommunicatorStatus.Open);
                var loops = new[] { "GetOAData", "CreateCard" };
                // Each foreach iteration has its own name variable, so each thread invokes the
                // method it was started for.
                foreach (var name in loops)
                    new Thread(() => c.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true }.Start();
                try
                {
                    // the OA is asked with the token; an approval with no grant (autoId 0) is no black or white list entry
                    for (int i = 0; i < 300 && Convert.ToInt32(db.Scalar("SELECT count(1) FROM Talrato_OaCar WHERE Status = 1")) == 0; i++) Thread.Sleep(100);
                    // One row, not two: approval 41, with autoId 0, is not stored.
                    Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT count(1) FROM Talrato_OaCar")));
                    // Status 1 is the car approval after CreateCard has turned it into a card.
                    Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT count(1) FROM Talrato_OaCar WHERE OaID = 42 AND PlateNo = '沪A42042' AND GrantID = 3 AND Status = 1")));
                    // The person approval is stored but left at Status 0.
                    Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT count(1) FROM Talrato_OaPerson WHERE OaID = 43 AND Status = 0")));
                    Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT count(1) FROM Park_CarInfo WHERE LicensePlateNo = '沪A42042'")));
                    // the OA answers the same approvals again on the next fetch: none is stored twice
                    for (int i = 0; i < 150 && oa.Requests.Count < 2; i++) Thread.Sleep(100);
                    // A short wait lets the second fetch finish storing before the counts are
                    // taken.
                    Thread.Sleep(500);
                    Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT count(1) FROM Talrato_OaCar")));
                    Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT count(1) FROM Talrato_OaPerson")));
                }
                finally
                {
                    status.SetValue(c, CommunicatorStatus.Stopped);
                }
            }
        }

        // the OA's users become web operators (GetAllUsers): no two are given the same password
        [Fact]
        public void OaUsersBecomeOperatorsEachWithAPasswordOfItsOwn()
        {
            using (var oa = new PlatformStandIn("{\"code\":200,\"data\":{\"userList\":[{\"id\":51,\"loginName\":\"zhang\",\"deptId\":\"7\"},{\"id\":52,\"loginName\":\"li\",\"deptId\":\"7\"}]}}"))
            using (var db = new SqlServerStandIn("Park", "--schemas-under \"" + SqlServerStandIn.Root + "\""))
            {
                AppSettings.Set("db.type", "1");
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                AppSettings.Set("talrato.url.allusers", oa.Url);
                AppSettings.Set("config.server.flag", "Talrato");
                ClientCommunicator c;
                try { c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), ConsoleJoinTests.HeadlessLog()); }
                finally { AppSettings.Set("config.server.flag", ""); }
                c.GetType().GetField("_authToken", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(c, "T1");
                var status = typeof(ClientCommunicator).GetProperty("Status");
                status.SetValue(c, CommunicatorStatus.Open);
                new Thread(() => c.GetType().GetMethod("GetAllUsers", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true }.Start();
                try
                {
                    // Polls up to 300 times at 100 ms, about 30 seconds, until both OA users exist
                    // as operators whose OperNo starts with talrato.
                    for (int i = 0; i < 300 && Convert.ToInt32(db.Scalar("SELECT count(1) FROM Pub_Operator WHERE OperNo LIKE 'talrato%'")) < 2; i++) Thread.Sleep(100);
                    // A distinct Psw count of 2 for the two operators means their passwords
                    // differ.
                    Assert.Equal(2, Convert.ToInt32(db.Scalar("SELECT count(DISTINCT Psw) FROM Pub_Operator WHERE OperNo LIKE 'talrato%'")));
                }
                finally
                {
                    status.SetValue(c, CommunicatorStatus.Stopped);
                }
            }
        }
    }
}
