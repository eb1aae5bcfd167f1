using System;
using System.IO;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.ViewModels;
using Tests.Shared;
using Xunit;

namespace Touch.Tests
{
    /// <summary>
    /// The kiosk's own terminal (the App.config DeviceID, as DeviceContext.Init reads it at start through the program's
    /// ServiceFactory) finds its way to a bay over the roads its map stores (PLS_MapLine), on the shipped schema and seeds.
    /// </summary>
    [Collection("kiosk settings")]
    public sealed class TerminalRouteTests : IDisposable
    {
        // a 1x1 PNG: the map picture FindMapByNo measures, stored in PLS_MapInfo and written out beside the program
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");
        const string MapPath = "/touch-route-test-map.png";
        readonly SqlServerStandIn sql = new SqlServerStandIn("TouchRoute", "016_TordeNiaParkLotSystemDAL/db/ParkLotSystem.sql", "115_TordeNiaTouch/db");

        public TerminalRouteTests()
        {
            AppSettings.Set("DBConnection", sql.ConnectionString);
            AppSettings.Set("IsOnline", "1");
            sql.Scalar("INSERT INTO PLS_MapInfo (MapNo,MapName,MapPath,ImgData) VALUES (@p0,@p1,@p2,@p3)", "M1", "B2", MapPath, Png);
            sql.Scalar("INSERT INTO PLS_MapRoad (MapNo,CellH,CellW) VALUES (@p0,10,10)", "M1");
            // the kiosk's terminal '1' ships in the seeds; here it stands on map M1
            sql.Scalar("UPDATE PLS_Terminal SET MapNo=@p1,X=3,Y=5 WHERE TerminalNo=@p0", "1", "M1");
            sql.Scalar("INSERT INTO PLS_ParkLotInfo (ParkLotNo,ParkLotName,MapNo,ParkLotX,ParkLotY) VALUES (@p0,@p1,@p2,170,150)", "L18", "B2-018", "M1");
            // the bay at pixel (170,150) stands in map cell (17,15); two roads from (5,5) to (15,15): over (15,5), or the long way round over (5,35) and (35,35)
            foreach (var line in new[] { "5_5 15_5", "15_5 15_15", "5_5 5_35", "5_35 35_35", "35_35 15_15" })
                sql.Scalar("INSERT INTO PLS_MapLine (MapNo,StartXY,EndXY) VALUES (@p0,@p1,@p2)", "M1", line.Split(' ')[0], line.Split(' ')[1]);
        }

        [Fact]
        public void TheKiosksTerminalTakesTheShorterStoredRoadToTheBay()
        {
            DeviceContext.Init();
            var lot = new ServiceFactory().CreateDataService().FindLotByNo("L18");

            var path = DeviceContext.Current.Terminal.FindPath(lot);

            Assert.Equal("3,5 5,5 15,5 15,15 17,15", Vertex.ToString(path));
        }

        public void Dispose()
        {
            sql.Dispose();
            File.Delete(Directory.GetCurrentDirectory() + MapPath);
        }
    }
}
