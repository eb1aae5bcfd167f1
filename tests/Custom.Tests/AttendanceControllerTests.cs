using System;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// Zalronia's attendance and personnel pushes the console hosts (ZalroniaAttendance, ZalroniaPersonnel): each entry
    /// of the array the HR platform posts is stored for the attendance-card sync.
    /// </summary>
    public class AttendanceControllerTests
    {
        static SqlServerStandIn Database()
        {
            var db = new SqlServerStandIn("Park", "075_tordeniaosCustom/db");
            AppSettings.Set("db.type", "1");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            return db;
        }

        // a person and their attendance card are stored once each; a repeat of the card is not stored again
        [Fact]
        public void PersonAndAttendanceCardAreStored()
        {
            using (var db = Database())
            {
                var person = ConsoleRoute.PostJson("ZalroniaPersonnel", "api/zalronia/personnel",
                    "[{\"personNo\":\"E1001\",\"name\":\"Zhang San\",\"organizationunit\":\"OU1\",\"opera\":\"A\"}]");
                var card = ConsoleRoute.PostJson("ZalroniaAttendance", "api/zalronia/attendance",
                    "[{\"personNo\":\"E1001\",\"attendance_card\":\"C0001\"},{\"personNo\":\"E1001\",\"attendance_card\":\"C0001\"}]");

                Assert.Equal(200, (int)person["ErrCode"]);
                Assert.Equal(200, (int)card["ErrCode"]);
                Assert.Equal("Zhang San", db.Scalar("SELECT PersonName FROM Acss_PersonnelInfo WHERE PersonNo='E1001' AND Opera='A' AND Status=0"));
                Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Acss_AttendanceInfo WHERE PersonNo='E1001' AND CardNo='C0001'")));
            }
        }

        // an entry without its operation (personnel) is skipped: nothing stored, the push still answered
        [Fact]
        public void PersonWithoutOperationIsSkipped()
        {
            using (var db = Database())
            {
                var rsp = ConsoleRoute.PostJson("ZalroniaPersonnel", "api/zalronia/personnel", "[{\"personNo\":\"E1002\",\"name\":\"Li Si\"}]");

                Assert.Equal(200, (int)rsp["ErrCode"]);
                Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Acss_PersonnelInfo")));
            }
        }
    }
}
