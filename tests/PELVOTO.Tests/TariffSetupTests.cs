using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PELVOTO.Business.Models.Tariff;
using TordeNia.Common.Data;
using Xunit;

namespace PELVOTO.Tests
{
    /// <summary>
    /// Tariff set-up (009): the fee grid is worked out from the charge periods and packed into the 0x2142
    /// frames that are downloaded to the controllers. The table reads the currency from Sys_InfoSet, so
    /// this needs the SQL Server stand-in.
    /// </summary>
    public class TariffSetupTests
    {
        [ParkingDbTests.StubFact]
        public void FeeGridIsWorkedOutPerStayAndPackedInFourHourFramesInCents()
        {
            using (var db = new DbContext(System.Configuration.ConfigurationManager.AppSettings["DBConnection"]))
                db.Excute("delete from Sys_InfoSet where SysType='Parking' and ItemName='TariffCur';" +
                          "insert into Sys_InfoSet (SysType, ItemName, ItemValue) values ('Parking','TariffCur','1')");

            // As ChargeFactory builds it for one all-day stepped period: 5 for each started hour, capped at 30 a day.
            Func<List<Timeline>> periods = () => new List<Timeline> { new StepTimeline(TimeSpan.Zero, TimeSpan.FromHours(24)) {
                FirstTime = TimeSpan.FromMinutes(60), FirstCharge = 5, SectTime = TimeSpan.FromMinutes(60), SectCharge = 5,
                FreeTime = TimeSpan.FromMinutes(15) } };
            var dayline = new Dayline { MaxCharge = 30 };

            var table = TariffTable.CreateTariffTable(new SecondChargeCompute(dayline, periods()), new OverChargeCompute(dayline, periods()));

            // 96 entry slots for the same day and 96 for a stay past midnight, each priced for 96 stay lengths.
            Assert.Equal(192, table.Rows.Count);
            Assert.Equal("T0015", table.Headers.First());
            Assert.Equal("T2400", table.Headers.Last());
            var first = table.Rows[0].Items.Select(i => i.Charge).ToArray();
            Assert.Equal(new[] { 0m, 5m, 5m, 5m, 10m }, first.Take(5).ToArray());
            Assert.Equal(30m, first.Last());

            // Six frames of sixteen values per row, in cents for the yuan.
            var frames = table.PackRows().ToList();
            Assert.Equal(192 * 6, frames.Count);
            var data = frames[0].GetData();
            Assert.Equal(new byte[] { 1, 0 }, data.Skip(1).Take(2).ToArray());
            Assert.Equal(500, (data[5] << 8) | data[6]);
            Assert.Equal(1000, (data[11] << 8) | data[12]);
        }
    }
}
