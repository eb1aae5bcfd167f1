/*
 * Checks more site handlers over HTTP: device types and printers in deploy, device monitoring,
 * traffic and hourly analyses, report option lists, self-service stations and the image agent.
 * Each test seeds rows with site.Db.Scalar, logs on through SiteTests, requests the handler and
 * checks fragments of the JSON or the exact reply. The analysis tests place their rows on past
 * days counted back from today.
 */
using System;
using System.IO;
using System.Net;
using Xunit;

namespace PELVOTO.Tests
{
    /// <summary>The services of the site outside Business/ (deploy, monitor, reports, self-service, images), each read on rows seeded here.</summary>
    [Collection("PelvotoSite")]
    public class SiteServicesTests
    {
        readonly PelvotoSiteFixture site;
        readonly SiteTests pages;
        /// <summary>
        /// Each test logs on by itself through pages; the image agent is called without a session.
        /// </summary>
        public SiteServicesTests(PelvotoSiteFixture fixture) { site = fixture; pages = new SiteTests(fixture); }

        [Fact]
        public void Deploy_ListsTheDeviceTypes_OpensAndTestPrintsAPrinter_AndDeletesItsNode()
        {
            var cookies = pages.LoggedOn();
            // The device types come both as a flat list and as a tree, in which a type names its
            // parent with PID.
            Assert.Contains("{\"ID\":200,\"Name\":\"控制器\",\"PTypes\":\"100\"", pages.Get("/Deploy/Ajax/DeviceTypes.ashx?type=list", cookies));
            Assert.Contains("\"Text\":\"控制器\",\"ID\":200,\"PID\":100,\"Leaf\":true", pages.Get("/Deploy/Ajax/DeviceTypes.ashx?type=tree", cookies));

            // a receipt printer (the fixture's type 1400) under the workstation, the printer types, and two receipt lines: the plate (field 2) and the fee (field 7)
            site.Db.Scalar("insert into Sys_TypeList(SysType, ItemID, ItemName, ItemValue, LangID) values('PrinterType', 2, 'TP80', 'TP-80', 1)");
            site.Db.Scalar("insert into Pub_DeviceInfo(DeviceName, DeviceTypeID, PDeviceID, AliasName) values('P-DEPLOY', 1400, 1, 'Receipt 1')");
            // The new DeviceID is read back by its unique name, since the insert returns nothing.
            int id = Convert.ToInt32(site.Db.Scalar("select DeviceID from Pub_DeviceInfo where DeviceName='P-DEPLOY'"));
            // The bill has 4 rows though only two are filled; the test print below gives the other
            // two as empty lines.
            site.Db.Scalar("insert into Park_PrintBillM(DeviceID, WorkStationNo, PrinterType, PrinterTypeName, TotalRows) values(@p0, 'WS01', 2, 'TP-80', 4)", id);
            object billId = site.Db.Scalar("select BillID from Park_PrintBillM where DeviceID=@p0", id);
            site.Db.Scalar("insert into Park_PrintBillD(BillID, RowNo, ColNo, RowCaption, ContentColNo, RowContent, RowContentB) values(@p0, 1, 0, 'Plate:', 7, 2, -1)", billId);
            site.Db.Scalar("insert into Park_PrintBillD(BillID, RowNo, ColNo, RowCaption, ContentColNo, RowContent, RowContentB) values(@p0, 2, 0, 'Fee:', 5, 7, -1)", billId);

            Assert.Contains("\"PrinterTypeName\":\"TP-80\",\"TotalRows\":4", pages.Get("/Deploy/Forms/Printer.ashx?action=Get&id=" + id, cookies));
            Assert.Contains("{\"Key\":2,\"Value\":\"TP80\"}", pages.Get("/Deploy/Forms/Printer.ashx?action=GetPrinterTypes", cookies));
            // The test print comes back as a JSON string: each row's caption followed by a sample
            // value for its field, every row ending in an escaped CRLF, four rows in all as
            // TotalRows says.
            Assert.Equal("\"Plate:2000-01-01 16:50:33\\r\\nFee:88.8\\r\\n\\r\\n\\r\\n\"", pages.Get("/Deploy/Forms/Printer.ashx?action=TestPrint&id=" + id, cookies));

            // Deleting the node removes the device and the receipt lines of its bill.
            Assert.Equal("true", pages.Get("/Deploy/Ajax/NodeOper.ashx?action=DeleteNode&id=" + id, cookies));
            Assert.Equal(0, Convert.ToInt32(site.Db.Scalar("select count(*) from Pub_DeviceInfo where DeviceID=@p0", id)));
            Assert.Equal(0, Convert.ToInt32(site.Db.Scalar("select count(*) from Park_PrintBillD where BillID=@p0", billId)));
        }

        [Fact]
        public void Monitor_ListsTheMonitoredControllersWithTheirWorkstation()
        {
            // the seeded controller of the tree, marked monitored, at the seeded workstation
            site.Db.Scalar("update Park_Controller set IsMonitored=1, WorkStationNo='WS01' where DeviceID=2");
            // Inserted only when device 1 has no workstation yet, so the test can run again on the
            // same database.
            site.Db.Scalar("insert into Park_WorkStation(WorkStationNo, FullName, DeviceID, WorkStationType) select 'WS01', 'Gate A', 1, 1 where not exists (select 1 from Park_WorkStation where DeviceID=1)");
            var cookies = pages.LoggedOn();

            // A monitored controller comes with its type, number and name, and with its
            // workstation's number and name.
            Assert.Contains("{\"DeviceType\":200,\"DeviceID\":2,\"ControllerNo\":\"CT000041\",\"FullName\":\"Barrier 1\",\"WorkStationNo\":\"WS01\",\"WorkStationName\":\"Gate A\"",
                pages.Get("/Monitor/ParkDeviceMonitorService.ashx?action=GetDevices", cookies));
            Assert.Contains("{\"WorkStationNo\":\"WS01\",\"DeviceID\":1,\"WorkStationType\":1,\"FullName\":\"Gate A\"}",
                pages.Get("/Monitor/ParkDeviceMonitorService.ashx?action=GetWorkstations", cookies));
        }

        [Fact]
        public void Analyses_CountTheCarsInAndOutAndTheFeesByHourAndByLane()
        {
            // yesterday (kept by the history purge): a car in at 09:10, and a stay from 08:00 that left at 10:30 paying 15
            DateTime day = DateTime.Today.AddDays(-1);
            // Fixed AutoID and CardInID 9001, which the detail row shares.
            site.Db.Scalar("insert into Park_InData(AutoID, CardNo, InDateTime, CardInID, LicensePlate) values(9001, 'AN-IN', @p0, 9001, 'AN-IN')", day.AddHours(9.1));
            site.Db.Scalar("insert into Park_InDataDetail(CardInID, CardNo, InDateTime, InControllerNo) values(9001, 'AN-IN', @p0, 'CT000041')", day.AddHours(9.1));
            site.Db.Scalar("insert into Park_InOutData(CardNo, InDateTime, LeaveDateTime, InControllerNo, OutControllerNo) values('AN-OUT', @p0, @p1, 'CT000041', 'CT000041')", day.AddHours(8), day.AddHours(10.5));
            // The stay's key links the charge detail to it.
            object stay = site.Db.Scalar("select CardInOutID from Park_InOutData where CardNo='AN-OUT'");
            site.Db.Scalar("insert into Park_InOutDataDetail(ParentID, CardNo, CardID, CardMaterial, CarType, AreaID, InDateTime, OutDateTime, InLicensePlate, IsFree, Charge, Amount, CardInOutID) " +
                           "values('', 'AN-OUT', '', 0, 1, 1, @p0, @p1, '', 0, 15, 15, @p2)", day.AddHours(8), day.AddHours(10.5), stay);
            var cookies = pages.LoggedOn();
            string date = day.ToString("yyyy-MM-dd");

            string hours = pages.Get("/Report/Analysis/HourAnalysisHandler.ashx?action=Query&dt=" + date, cookies);
            // Hour 9 counts the car that came in at 9.1 hours and no exit.
            Assert.Contains("{\"n\":9,\"tempi\":1,\"tempo\":0,", hours);
            // Hour 10 counts the stay that left at 10:30 both as an entry and as an exit. Its
            // charge and amount of 15 go in the t columns, and nothing goes in the s or month
            // columns.
            Assert.Contains("{\"n\":10,\"tempi\":1,\"tempo\":1,\"monthi\":0,\"montho\":0,\"scharge\":0,\"samount\":0,\"sfree\":0,\"tcharge\":15,\"tamount\":15,", hours);

            // The filter is a JSON array with one day range over both directions, URL-escaped into
            // the data parameter.
            string filter = Uri.EscapeDataString("[{\"type\":\"day\",\"inputStDay\":\"" + date + "\",\"inputEndDay\":\"" + date + "\",\"inout\":\"all\"}]");
            // For the day: one in, the car still parked, and one out, the stay, making 2.
            Assert.Contains("{\"Xtime\":\"" + date + "\",\"YInCount\":1,\"YOutCount\":1,\"TotalCount\":2}",
                pages.Get("/Report/Analysis/TrafficHandler.ashx?action=GetTrafficAnalysisList&data=" + filter, cookies));
            // Both movements used CT000041, so that lane counts 2.
            Assert.Contains("{\"Xtime\":\"" + date + "\",\"Count\":2,\"ControllerNo\":\"CT000041\",\"FullName\":\"Barrier 1\"}",
                pages.Get("/Report/Analysis/TrafficHandler.ashx?action=GetTrafficAnalysisListByController&data=" + filter, cookies));
            Assert.Contains("{\"ControllerNo\":\"CT000041\",\"FullName\":\"Barrier 1\"}", pages.Get("/Report/Analysis/TrafficHandler.ashx?action=GetAllControllerList", cookies));
        }

        [Fact]
        public void HourAnalysis_CountsACarStillInAndACarGoneThatCameInTheSameHourAsTwo()
        {
            // three days ago: a car in at 10:15 and still in, and a stay from 08:00 that left at 10:40 (its entry counts in its exit hour)
            DateTime day = DateTime.Today.AddDays(-3);
            site.Db.Scalar("insert into Park_InData(AutoID, CardNo, InDateTime, CardInID, LicensePlate) values(9101, 'HA-IN', @p0, 9101, 'HA-IN')", day.AddHours(10.25));
            site.Db.Scalar("insert into Park_InDataDetail(CardInID, CardNo, InDateTime, InControllerNo) values(9101, 'HA-IN', @p0, 'CT000041')", day.AddHours(10.25));
            // 10 + 2/3 hours is 10:40.
            site.Db.Scalar("insert into Park_InOutData(CardNo, InDateTime, LeaveDateTime, InControllerNo, OutControllerNo) values('HA-OUT', @p0, @p1, 'CT000041', 'CT000041')", day.AddHours(8), day.AddHours(10 + 2 / 3.0));
            object stay = site.Db.Scalar("select CardInOutID from Park_InOutData where CardNo='HA-OUT'");
            site.Db.Scalar("insert into Park_InOutDataDetail(ParentID, CardNo, CardID, CardMaterial, CarType, AreaID, InDateTime, OutDateTime, InLicensePlate, IsFree, Charge, Amount, CardInOutID) " +
                           "values('', 'HA-OUT', '', 0, 1, 1, @p0, @p1, '', 0, 5, 5, @p2)", day.AddHours(8), day.AddHours(10 + 2 / 3.0), stay);

            string hours = pages.Get("/Report/Analysis/HourAnalysisHandler.ashx?action=Query&dt=" + day.ToString("yyyy-MM-dd"), pages.LoggedOn());
            // Hour 10 counts 2 entries and 1 exit: the entries are the car in at 10:15 and the
            // stay counted in its exit hour.
            Assert.Contains("{\"n\":10,\"tempi\":2,\"tempo\":1,", hours);
        }

        [Fact]
        public void ReportServices_OfferTheCardTypesLanesAreasPayTypesAndShifts()
        {
            // InOutFlag 1 on controller 2 puts it among the controllers GetInControllers offers.
            site.Db.Scalar("update Park_Controller set InOutFlag=1 where DeviceID=2");
            site.Db.Scalar("insert into Sys_TypeList(SysType, ItemID, ItemName, ItemValue, LangID) values('FuncCardType', 4, 'PlateCard', '车牌', 1)");
            // Area 8 with AreaNo A8; the area list uses AreaNo as both key and value.
            site.Db.Scalar("insert into Park_AreaParams(AreaID, AreaNo, Total, Reserve) values(8, 'A8', 3, 0)");
            site.Db.Scalar("insert into Park_ExchangeSet(ExchangeID, ExchangeName, FromTime, ToTime) values('E1', 'Morning', @p0, @p1)", new DateTime(2026, 3, 1, 8, 0, 0), new DateTime(2026, 3, 1, 16, 0, 0));
            var cookies = pages.LoggedOn();

            // Card types come with lower-case key and value, holding ItemID and ItemName.
            Assert.Contains("{\"key\":4,\"value\":\"PlateCard\"}", pages.Get("/Report/InData/Serviceforparkinpark.ashx?action=GetCardTypes", cookies));
            Assert.Contains("{\"Key\":\"CT000041\",\"Value\":\"Barrier 1\"}", pages.Get("/Report/InData/Serviceforparkinpark.ashx?action=GetInControllers", cookies));
            Assert.Contains("{\"Key\":\"A8\",\"Value\":\"A8\"}", pages.Get("/Report/InData/Serviceforparkinpark.ashx?action=GetAreas", cookies));
            Assert.Contains("{\"Key\":\"2\",\"Value\":\"现金支付\"}", pages.Get("/Report/LCD/Service.ashx?action=GetPayTypeList", cookies));
            Assert.Contains("{\"Key\":\"E1\",\"Value\":\"Morning\"}", pages.Get("/Reports/ParkExchange/Service.ashx?action=GetShifts", cookies));
            // the operators the logged-on one may report on: all, as it doesn't check its own charges only
            Assert.Contains("\"Value\":\"op", pages.Get("/Reports/ParkExchange/Service.ashx?action=GetOperators", cookies));
            // The earliest shift start as an ASP.NET JSON date, in milliseconds since 1970 UTC.
            // ToUniversalTime reads the seeded start as local time, so the figure depends on the
            // machine's time zone.
            Assert.Equal("\"\\/Date(" + (long)(new DateTime(2026, 3, 1, 8, 0, 0).ToUniversalTime() - new DateTime(1970, 1, 1)).TotalMilliseconds + ")\\/\"",
                pages.Get("/Reports/ParkExchange/Service.ashx?action=GetMinShiftTime", cookies));
        }

        [Fact]
        public void SelfService_ListsTheStations_AndTheirSettingsOverTheDefaults()
        {
            site.Db.Scalar("insert into Pub_Site(SiteID, SiteName, Address) values(1, 'North', 'Gate Rd 1')");
            site.Db.Scalar("insert into Park_SelfServiceWorkStation(WorkStationNo, DeviceID, SiteID, IP, Addr, CurrentState, VerNumber) values('SS01', 3, 1, '10.0.0.9', 1, 1, 'v2')");
            site.Db.Scalar("insert into PLS_Terminal(TerminalNo, FullName) values('T01', 'SS01')");
            // A default home-page setting of 3 for every station, then an override of 1 for SS01.
            site.Db.Scalar("insert into Sys_InfoSet(SysType, ItemName, ItemValue, Comment) values('SelfService_default', 'PayOrFindCar', '3', 'home page')");
            site.Db.Scalar("insert into Sys_InfoSet(SysType, ItemName, ItemValue) values('SelfService_SS01', 'PayOrFindCar', '1')");
            var cookies = pages.LoggedOn();

            // wsNo=SS0 is only the start of SS01, yet the station is listed with its site,
            // terminal and state name.
            Assert.Contains("\"WorkStationNo\":\"SS01\",\"SiteName\":\"North\",\"Address\":\"Gate Rd 1\",\"TerminalNo\":\"T01\",\"CurrentStateName\":\"正常运行\"",
                pages.Get("/SelfService/Service.ashx?action=GetDevices&wsNo=SS0", cookies));
            // The station's own value 1 replaces the default 3, and the comment, empty on the
            // station's row, comes from the default row.
            Assert.Contains("{\"SysType\":\"SelfService_SS01\",\"ItemName\":\"PayOrFindCar\",\"ItemValue\":\"1\",\"Comment\":\"home page\"}",
                pages.Get("/SelfService/Service.ashx?action=GetDeviceConfig&data=SS01", cookies));
        }

        [Fact]
        public void ImageAgent_ServesTheImageAtThePath_OrTheNotFoundPicture()
        {
            // a picture under the site's folder is served; one outside it gets the not-found picture
            string file = Path.Combine(site.Site.Root, "agent-" + Guid.NewGuid().ToString("N") + ".png");
            string outside = Path.Combine(Path.GetTempPath(), "agent-" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllText(file, "PNG-BYTES");
            File.WriteAllText(outside, "PNG-BYTES");
            try
            {
                // A served file comes back with its PNG content type and the bytes as written.
                Assert.Equal("image/png PNG-BYTES", Image(file));
                // A missing file gets the not-found picture, a GIF.
                Assert.StartsWith("image/gif GIF89a", Image(file + ".missing.png"));
                // A file outside the site's folder gets the same GIF, although it exists.
                Assert.StartsWith("image/gif GIF89a", Image(outside));
            }
            finally { File.Delete(file); File.Delete(outside); }
        }

        string Image(string path)
        {
            // The full file system path is URL-escaped into the path parameter.
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + "ImageAgent.ashx?action=GetImage&path=" + Uri.EscapeDataString(path));
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var r = new StreamReader(resp.GetResponseStream()))
                return resp.ContentType + " " + r.ReadToEnd();
        }
    }
}
