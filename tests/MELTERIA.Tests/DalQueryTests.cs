/*
 * Runs queries of the MELTERIA DAL through its BLL singletons on the shared SQL Server fixture:
 * Exists checks on empty tables and on a table created inside the test, and paging of car
 * registrations filtered by owner name and ordered by AutoId.
 */
using System.Data.SqlClient;
using System.Linq;
using TordeNia.CardSystem.Function;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>Existence checks and car-registration paging of the MELTERIA DAL, on the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class DalQueryTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit create the shared database before these tests run; the
        /// instance itself is not kept.
        /// </summary>
        public DalQueryTests(SqlServerFixture fixture) { }

        [Fact]
        public void ExistsChecks_RunAgainstTheirTables()
        {
            // On the fixture's newly built tables, each of these Exists calls is expected to
            // return false.
            Assert.False(MELTERIA.BLL.Acss_IORecord.Instance().Exists());
            Assert.False(MELTERIA.BLL.Acss_TimeSectD.Instance().Exists());
            Assert.False(MELTERIA.BLL.Elev_GrantD.Instance().Exists());
        }

        [Fact]
        public void ProtocolTransferExists_FindsASavedPort()
        {
            // the Melteria scripts hold no Pub_ProtocolTransferD (026's device tree script does), so it is made here as there
            DbHelperMSSQL.ExecuteSql("create table Pub_ProtocolTransferD(AutoID bigint identity(1,1) primary key, TransferNo nvarchar(100), PortNo smallint not null, DeviceID smallint not null)");
            // The table was created just above, so Add and Exists run against it.
            var bll = MELTERIA.BLL.Pub_ProtocolTransferD.Instance();
            bll.Add(new MELTERIA.Entity.Pub_ProtocolTransferD { TransferNo = "T-01", PortNo = 1, DeviceID = 2 });

            Assert.True(bll.Exists());
        }

        [Fact]
        public void CarRegistrations_OfOneOwner_AreEachOnTheirOwnPage()
        {
            // The rows are inserted with parameters so the plates' non-ASCII characters are passed
            // as values.
            foreach (var (plate, name) in new[] { ("粤A10001", "Page Owner"), ("粤A10002", "Page Owner"), ("粤A10003", "Page Other") })
                DbHelperMSSQL.ExecuteSql("insert into Park_CarRegistration(Plate,Name) values(@Plate,@Name)",
                    new SqlParameter("@Plate", plate), new SqlParameter("@Name", name));
            var bll = MELTERIA.BLL.Park_CarRegistration.Instance();
            int total = 0;

            // Pages 1 to 3 are fetched with 1 as the first argument. Single requires each page to
            // hold exactly one row, and the AutoId order makes them come back in insertion order.
            var pages = Enumerable.Range(1, 3).Select(i => bll.GetList(1, i, " where Name like 'Page %' ", " order by AutoId", ref total).Single().Plate).ToArray();

            Assert.Equal(new[] { "粤A10001", "粤A10002", "粤A10003" }, pages);
        }
    }
}
