using System;
using System.Linq;
using TordeNia.Touch.Services;
using Tests.Shared;
using Xunit;

namespace Touch.Tests
{
    /// <summary>
    /// The kiosk's find-car page (118 NavigatorCarSearch): a parked car found by its plate (DataService.FindPlateFX
    /// through ComplexPlateFinder.FindPlate) and by the name of its bay (FindByLotName), on the shipped schema.
    /// </summary>
    // the tests that set the program's settings (DBConnection) take turns
    [Collection("kiosk settings")]
    public sealed class FindCarTests : IDisposable
    {
        readonly SqlServerStandIn sql = new SqlServerStandIn("TouchFind", "016_TordeNiaParkLotSystemDAL/db/ParkLotSystem.sql", "115_TordeNiaTouch/db");
        readonly DataService service;
        readonly DateTime parked = new DateTime(2026, 3, 1, 8, 0, 0);

        public FindCarTests()
        {
            // FindPlate asks a stored procedure for entry records first, through the program's own setting
            AppSettings.Set("DBConnection", sql.ConnectionString);
            sql.Scalar("INSERT INTO PLS_MapInfo (MapNo,MapName) VALUES (@p0,@p1)", "M1", "B2");
            sql.Scalar("INSERT INTO PLS_MapRoad (MapNo,CellH,CellW) VALUES (@p0,10,10)", "M1");
            AddBay("L18", "B2-018", 40, 20, "粤B12345");
            AddBay("L19", "B2-019", 50, 20, "京A77777");
            service = new DataService(sql.ConnectionString, DbType.SqlClient);
        }

        void AddBay(string no, string name, int x, int y, string plate)
        {
            sql.Scalar("INSERT INTO PLS_ParkLotInfo (ParkLotNo,ParkLotName,MapNo,ParkLotX,ParkLotY) VALUES (@p0,@p1,@p2,@p3,@p4)", no, name, "M1", x, y);
            sql.Scalar("INSERT INTO PLS_ParkLotStatus_Fix (ParkLotNo,Status,LicensePlateNo,InDate) VALUES (@p0,1,@p1,@p2)", no, plate, parked);
        }

        [Fact]
        public void ThePlateFindsTheBayItsCarStandsIn()
        {
            var lot = Assert.Single(service.FindPlateFX("粤B12345"));
            Assert.Equal("L18", lot.No);
            Assert.Equal("B2-018", lot.Name);
            Assert.Equal("粤B12345", lot.PlateNo);
            Assert.Equal("M1", lot.MapNo);
        }

        [Fact]
        public void TheBayNameFindsTheCarInIt()
        {
            var lot = Assert.Single(service.FindByLotName("B2-019"));
            Assert.Equal("L19", lot.No);
            Assert.Equal("京A77777", lot.PlateNo);
        }

        [Fact]
        public void TheStartOfABayNameFindsTheBaysItBegins()
        {
            var lots = service.FindByLotName("B2-01");

            Assert.Equal(new[] { "L18", "L19" }, lots.Select(l => l.No).OrderBy(n => n));
        }

        [Fact]
        public void TheExactPlateComesFirstAmongSimilarOnes()
        {
            // four more cars one character off the plate, so five bays score above 50 and only four are kept
            AddBay("L20", "B2-020", 60, 20, "粤B12346");
            AddBay("L21", "B2-021", 70, 20, "粤B12347");
            AddBay("L22", "B2-022", 80, 20, "粤B12348");
            AddBay("L23", "B2-023", 90, 20, "粤B12349");

            var lots = service.FindPlateFX("粤B12345").ToList();

            Assert.Equal("L18", lots.First().No);
        }

        public void Dispose() => sql.Dispose();
    }
}
