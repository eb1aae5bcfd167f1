using System;
using tordenia.os.Park.Operator;
using Xunit;

namespace Services.Tests
{
    /// <summary>tordenia.os.Park services (operator sign-in), hosted and called through their contracts.</summary>
    [Collection("Services")]
    public class ParkTests
    {
        readonly ServiceFixture db;
        public ParkTests(ServiceFixture db) { this.db = db; }

        [Fact]
        public void OperatorsLastSignInIsRead()
        {
            db.Exec("INSERT INTO Sync_Signin(Signin_Ls, Park_ID, Terminal_ID, OperNo, OperName, OperCard, Signin_Date) VALUES(1, 'P1', 'T1', '0007', 'Li', 'C7', '20260105080000')");
            db.Exec("INSERT INTO Sync_Signin(Signin_Ls, Park_ID, Terminal_ID, OperNo, OperName, OperCard, Signin_Date) VALUES(2, 'P1', 'T2', '0007', 'Li', 'C7', '20260106073000')");
            using (var svc = db.Host<OperatorService, OperatorBusiness>())
            {
                var last = svc.Client.GetLastSignInByOperNo("0007");
                Assert.Equal(2, last.SeqNo);
                Assert.Equal("T2", last.TerminalID);
                Assert.Equal(new DateTime(2026, 1, 6, 7, 30, 0), last.SignInDate);
                Assert.Null(svc.Client.GetLastSignInByOperNo("0008"));
            }
        }
    }
}
