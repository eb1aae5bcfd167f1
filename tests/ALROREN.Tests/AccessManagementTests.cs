/*
 * Runs the access-management business objects, each reached through its static Instance(), against
 * the SQL Server database behind the "SqlServer" collection fixture. DbHelperMSSQL is used
 * directly to seed rows the business layer has no call for and to count what it wrote. Data
 * written by one test stays for the others in the collection. So tests pick their own ids (group
 * 7, their own card numbers) or empty the table they count from, as the controller test does with
 * Acss_Controller. Between them the tests cover grant CRUD with its name-clash check, weekday time
 * sections, controller auto numbering, and card issue with the in-park check.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using Xunit;

namespace ALROREN.Tests
{
    /// <summary>Access management (ALROREN.AM.BLL through its factory and DAL) on the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class AccessManagementTests
    {
        /// <summary>
        /// The fixture is taken and not kept; the class needs only the database that the
        /// collection's shared fixture has set up.
        /// </summary>
        public AccessManagementTests(SqlServerFixture fixture) { }

        [Fact]
        public void GrantCrud_AddGetUpdateDelete_AndNameClashIgnoresTheRecordItself()
        {
            var bll = ALROREN.AM.BLL.Acss_GrantM.Instance();
            var grant = new ALROREN.AM.Entity.Acss_GrantM { GrantName = "Lobby", Remark = "front", COperID = 1, CDateTime = new DateTime(2024, 3, 4, 5, 6, 7), LMOperID = 1, LMDateTime = new DateTime(2024, 3, 4, 5, 6, 7) };

            grant.AutoID = bll.Add(grant);
            Assert.True(grant.AutoID > 0);
            // Exists(name, id) looks for the name on a record other than id. With 0 no record is
            // excluded, so the new "Lobby" clashes. With the grant's own AutoID the only match is
            // the grant itself, so there is no clash.
            Assert.True(bll.Exists("Lobby", 0));
            Assert.False(bll.Exists("Lobby", grant.AutoID));

            grant.GrantName = "Lobby2";
            Assert.True(bll.Update(grant));
            var back = bll.GetModel(grant.AutoID);
            Assert.Equal("Lobby2", back.GrantName);
            Assert.Equal("front", back.Remark);

            // Delete answers whether a row went away: true the first time, then false for the same
            // AutoID once it is gone. GetModel gives null for the deleted id.
            Assert.True(bll.Delete(grant.AutoID));
            Assert.Null(bll.GetModel(grant.AutoID));
            Assert.False(bll.Delete(grant.AutoID));
        }

        [Fact]
        public void TimeSectionUpdate_InsertsAMissingWeekday_ThenUpdatesItInPlace()
        {
            var bll = ALROREN.AM.BLL.Acss_TimeSectD.Instance();
            // Group 7, weekday 2 has no row yet, so the first Update must insert it and the second
            // must change that same row. The count of 1 further down proves no second row was
            // added.
            var day = new ALROREN.AM.Entity.Acss_TimeSectD { GroupID = 7, WeekNo = 2 };
            day.Start1 = new DateTime(1900, 1, 1, 8, 0, 0); day.End1 = new DateTime(1900, 1, 1, 12, 0, 0);
            foreach (var n in new[] { 2, 3, 4, 5, 6 })
            {
                // The other five section pairs are set through reflection on the names
                // Start2..Start6 and End2..End6, each to the bare base date 1900-01-01 on which
                // all section times are held. A rename of those properties fails here only at run
                // time.
                typeof(ALROREN.AM.Entity.Acss_TimeSectD).GetProperty("Start" + n).SetValue(day, new DateTime(1900, 1, 1));
                typeof(ALROREN.AM.Entity.Acss_TimeSectD).GetProperty("End" + n).SetValue(day, new DateTime(1900, 1, 1));
            }

            Assert.True(bll.Update(day));
            Assert.Equal(new DateTime(1900, 1, 1, 12, 0, 0), bll.GetModel(7, 2).End1);

            day.End1 = new DateTime(1900, 1, 1, 18, 30, 0);
            Assert.True(bll.Update(day));
            Assert.Equal(new DateTime(1900, 1, 1, 18, 30, 0), bll.GetModel(7, 2).End1);
            Assert.Equal(1, Convert.ToInt32(DbHelperMSSQL.GetSingle("select count(*) from Acss_TimeSectD where GroupID=7 and WeekNo=2")));
            // Only weekday 2 of group 7 was ever written, so weekday 3 of the same group reads
            // back null.
            Assert.Null(bll.GetModel(7, 3));
        }

        [Fact]
        public void ControllerAutoNumbering_NextNumberAndAddressOnTheNode()
        {
            var bll = ALROREN.AM.BLL.Acss_Controller.Instance();
            // Emptying the table makes numbering start from nothing: with no controller at all,
            // both calls propose C0000001, that is "C" and seven digits.
            DbHelperMSSQL.ExecuteSql("delete from Acss_Controller");
            Assert.Equal("C0000001", bll.GetAutoControllerNo());
            Assert.Equal("C0000001", bll.GetAutoController("N1").ControllerNo);

            DbHelperMSSQL.ExecuteSql("insert into Acss_AreaParams(AreaNo,AreaName) values(@No,@Name)",
                new SqlParameter("@No", "A01"), new SqlParameter("@Name", "Hall"));
            int areaId = Convert.ToInt32(DbHelperMSSQL.GetSingle("select max(AreaID) from Acss_AreaParams"));
            // Seeded in this order: C0000009 and C0000041 on node N1 at addresses 1 and 3, then
            // C0000010 on N2. The newest row, C0000010, gives C0000011. The highest number, 41,
            // gives C0000042. N1 has 1 and 3 taken, so 2 is its first free address.
            foreach (var c in new[] { new { No = "C0000009", Node = "N1", Addr = 1 }, new { No = "C0000041", Node = "N1", Addr = 3 }, new { No = "C0000010", Node = "N2", Addr = 1 } })
                DbHelperMSSQL.ExecuteSql("insert into Acss_Controller(ControllerNo,NodeNo,Address,DeviceID,LogicAddr,AreaIDS,CompanyName) values(@No,@Node,@Addr,5,4,@Area,'x')",
                    new SqlParameter("@No", c.No), new SqlParameter("@Node", c.Node), new SqlParameter("@Addr", c.Addr), new SqlParameter("@Area", areaId.ToString()));

            // the number follows the newest controller; the proposed controller follows the highest number
            Assert.Equal("C0000011", bll.GetAutoControllerNo());
            var next = bll.GetAutoController("N1");
            Assert.Equal("C0000042", next.ControllerNo);
            // on a node the first free address is taken
            Assert.Equal(2, next.Address);
            // The proposal names its area by number: the area id stored in AreaIDS resolves to
            // "A01" through Acss_AreaParams. Its LogicAddr is 5, although the seeded rows hold
            // LogicAddr 4 and DeviceID 5.
            Assert.Equal("A01", next.AreaIDSName);
            Assert.Equal(5, next.LogicAddr);
            Assert.Equal(-1, next.AutoID);
        }

        [Fact]
        public void CardIssue_StoresTheAccessCard_AndCardIsInDataSkipsCancelledCards()
        {
            var bll = ALROREN.AM.BLL.Acss_CardInfo.Instance();
            // The card is issued with AllGrant false and a single grant 5; GetModel by card number
            // must bring back that grant and the expiry date.
            bll.Add(new ALROREN.AM.Entity.Acss_CardInfo
            {
                CardNo = "0012345678", CardTypeID = 1, UserGroupID = 2, CardStatus = 3, AllGrant = false, GrantID = 5, GrantStr = "5",
                StartDate = new DateTime(2024, 1, 1), ExpiryDate = new DateTime(2025, 1, 1), IssueDateTime = new DateTime(2024, 1, 1), LMDateTime = new DateTime(2024, 1, 1),
            });
            var card = bll.GetModel("0012345678");
            Assert.Equal(5, card.GrantID);
            Assert.Equal(new DateTime(2025, 1, 1), card.ExpiryDate);

            foreach (var c in new[] { new { Id = "0012345678", Status = 3 }, new { Id = "0087654321", Status = 6 } })
            {
                // Each card goes into Pub_CardInfo with CardID equal to CardNo, and into
                // Acss_InData under that CardID. The first is in use (status 3), the second
                // cancelled (status 6), so only the first reads as inside.
                DbHelperMSSQL.ExecuteSql("insert into Pub_CardInfo(CardNo,CardID,CardStatus) values(@Id,@Id,@Status)", new SqlParameter("@Id", c.Id), new SqlParameter("@Status", c.Status));
                DbHelperMSSQL.ExecuteSql("insert into Acss_InData(CardID) values(@Id)", new SqlParameter("@Id", c.Id));
            }
            Assert.True(bll.CardIsInData("0012345678"));
            // a cancelled card (status 6) and a card not inside count as out
            Assert.False(bll.CardIsInData("0087654321"));
            // 0011111111 has no Acss_InData row, so it reads as out. An empty number does not
            // answer false; it throws ArgumentNullException.
            Assert.False(bll.CardIsInData("0011111111"));
            Assert.Throws<ArgumentNullException>(() => bll.CardIsInData(""));
        }
    }
}
