using System;
using TordeNia.Touch.Services;
using Tests.Shared;
using Xunit;

namespace Touch.Tests
{
    /// <summary>
    /// The kiosk's maintenance login (118 LoginPage): the page's operator query through DataService.FindUser on the
    /// SQL Server stand-in.
    /// </summary>
    public sealed class MaintainLoginTests : IDisposable
    {
        readonly SqlServerStandIn sql = new SqlServerStandIn("TouchLogin");
        readonly DataService service;

        public MaintainLoginTests()
        {
            sql.Scalar("CREATE TABLE Pub_Operator (OperID int, OperNo varchar(20), Psw varchar(100))");
            sql.Scalar("INSERT INTO Pub_Operator (OperID,OperNo,Psw) VALUES (1,@p0,@p1)", "001", "pw1");
            service = new DataService(sql.ConnectionString, DbType.SqlClient);
        }

        // the statement exactly as the login page builds it
        static string LoginSql(string uname, string pwd) =>
            "select * from  Pub_Operator where OperNo='" + uname.Replace("'", "''") + "' and Psw='" + pwd.Replace("'", "''") + "'";

        [Fact]
        public void OnlyTheOperatorsOwnPasswordLetsTheMaintainerIn()
        {
            Assert.True(service.FindUser(LoginSql("001", "pw1")));
            Assert.False(service.FindUser(LoginSql("001", "wrong")));
            Assert.False(service.FindUser(LoginSql("001", "' or '1'='1")));
        }

        public void Dispose() => sql.Dispose();
    }
}
