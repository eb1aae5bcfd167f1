/*
 * Calls the site's deploy, report, monitor and mobile handlers over HTTP as a logged-on user and
 * checks fragments of their JSON replies. Each test inserts its own rows with site.Db.Scalar,
 * requests the handler and looks for the expected fields. The constructor logs on once per test,
 * and Get sends every request with that session's cookies.
 */
using System;
using System.Net;
using Xunit;

namespace PELVOTO.Tests
{
    /// <summary>
    /// The services outside Business/ built from plainly named files: the device deploy's LED, gate switch, receipt-row,
    /// video and toll services, the shift, traffic, ledger and charge report services, each read on rows seeded here.
    /// </summary>
    [Collection("PelvotoSite")]
    public class SiteServices2Tests
    {
        readonly PelvotoSiteFixture site;
        readonly SiteTests web;
        readonly CookieContainer cookies;
        /// <summary>
        /// xUnit builds the class anew for each test, so each test gets its own logged-on session.
        /// </summary>
        public SiteServices2Tests(PelvotoSiteFixture fixture) { site = fixture; web = new SiteTests(fixture); cookies = web.LoggedOn(); }

        string Get(string path) { return web.Get(path, cookies); }

        [Fact]
        public void Deploy_ReadsAnLedBoard_AGateSwitchsPort_AndAReceiptsRows()
        {
            // Rows keyed by devices 31 and 32 and by bill 33, so each handler below is asked for
            // exactly the row seeded for it.
            site.Db.Scalar("insert into Park_LEDSet(DeviceID, LEDNo, LEDName, Channel, Baudrate, ControllerNo) values(31, 'LED031', 'Exit board', 'COM2', 9600, 'CT000041')");
            site.Db.Scalar("insert into Park_WorkStation(WorkStationNo, FullName, DeviceID, WorkStationType, LinkGate, GateComNo) values('WS32', 'Gate B', 32, 1, 1, 3)");
            site.Db.Scalar("insert into Park_PrintBillD(BillID, RowNo, ColNo, RowCaption, ContentColNo, RowContent, RowContentB) values(33, 1, 0, 'Plate:', 7, 2, -1)");
            site.Db.Scalar("insert into Sys_TypeList(SysType, ItemID, ItemName, ItemValue, LangID) values('BillContent', 2, 'Plate', 'Plate no', 1)");

            string led = Get("/Deploy/Forms/LEDService.ashx?action=Get&id=31");
            Assert.Contains("\"LEDNo\":\"LED031\"", led);
            Assert.Contains("\"LEDName\":\"Exit board\"", led);
            // Init returns the gate's COM port: the GateComNo 3 of the workstation with device 32.
            Assert.Equal("3", Get("/Deploy/Forms/SwitchService.ashx?action=Init&id=32"));
            Assert.Contains("\"RowCaption\":\"Plate:\"", Get("/Deploy/Forms/PrinterRowService.ashx?action=Gets&id=33"));
            // RowContent 2 is shown as the ItemValue of BillContent item 2 seeded above.
            Assert.Contains("\"RowContentDisplay\":\"Plate no\"", Get("/Deploy/Forms/PrinterRowService.ashx?action=Gets&id=33"));
        }

        [Fact]
        public void Deploy_ListsAWorkstationsVideoCards()
        {
            site.Db.Scalar("insert into Park_VideoSet(FullName, WorkStationNo, VideoNo, CtrlVideoGroup, ControllerNo1) values('Cam 1', 'WS41', 1, 0, 'CT000041')");

            string cards = Get("/Deploy/Forms/VideoService.ashx?action=Gets&no=WS41");
            Assert.Contains("\"FullName\":\"Cam 1\"", cards);
            // ControllerNo1 is shown by the controller's name rather than its number.
            Assert.Contains("\"ControllerNo1Display\":\"Barrier 1\"", cards);
        }

        [Fact]
        public void TollService_ReadsATollDeviceWithTheSitesAndMerchants()
        {
            site.Db.Scalar("insert into Pub_Site(SiteID, SiteName) values(51, 'East gate')");
            site.Db.Scalar("insert into Park_BusinessSet(BusinessName, Status) values('Cafe-51', 0)");
            site.Db.Scalar("insert into Park_TollDevice(DeviceID, DeviceName, CommType, Channel, SiteID) values(51, 'POS-51', 0, '10.0.0.51', 51)");

            Assert.Contains("\"DeviceName\":\"POS-51\"", Get("/Deploy/Ajax/TollService.ashx?action=Get&id=51"));
            // Sites come back as ID and Name pairs, taken from SiteID and SiteName.
            Assert.Contains("{\"ID\":51,\"Name\":\"East gate\"}", Get("/Deploy/Ajax/TollService.ashx?action=GetSites"));
            Assert.Contains("\"Name\":\"Cafe-51\"", Get("/Deploy/Ajax/TollService.ashx?action=GetBusinesses"));
        }

        [Fact]
        public void Reports_OfferTheShiftsEntryLanesStagesChargeDataTypes_AndTheLastChargeStatistics()
        {
            // The night shift runs from 20:00 to 08:00 the next day.
            site.Db.Scalar("insert into Park_ExchangeSet(ExchangeID, ExchangeName, FromTime, ToTime) values('E61', 'Night', @p0, @p1)", new DateTime(2026, 3, 1, 20, 0, 0), new DateTime(2026, 3, 2, 8, 0, 0));
            site.Db.Scalar("insert into Park_Controller(DeviceID, ControllerNo, FullName, ETCPort, IsMonitored, CtrlLat, CtrlLng, InOutFlag) values(62, 'CT000062', 'Entry 62', 0, 0, 0, 0, 1)");
            site.Db.Scalar("insert into Sys_TypeList(SysType, ItemID, ItemName, ItemValue, LangID) values('ChargeDataType', 63, 'Cash63', '63', 1)");
            site.Db.Scalar("insert into Park_TotalStatus(Type, TotalTime, TotalStatus) values('Park_Total_Charge', @p0, 1)", new DateTime(2026, 3, 2, 1, 0, 0));

            Assert.Contains("{\"Key\":\"E61\",\"Value\":\"Night\"}", Get("/Report/V2/Shift/Service.ashx?action=GetShifts"));
            Assert.Contains("{\"Key\":\"CT000062\",\"Value\":\"Entry 62\"}", Get("/Report/Customization/Traffic/Service.ashx?action=GetInControllers"));
            Assert.Contains("{\"Key\":\"D\",\"Value\":\"电动\"}", Get("/Report/Customization/Ledger/LedgerHandler.ashx?action=GetStageTypes"));
            Assert.Contains("{\"Key\":63,\"Value\":\"Cash63\"}", Get("/Report/Customization/Charge/Service.ashx?action=GetChargeDataTypeList"));
            Assert.Contains("{\"Key\":\"E61\",\"Value\":\"Night\"}", Get("/Report/Customization/Charge/Service.ashx?action=GetShifts"));
            // An unset FinishTime comes back as an empty string, and TotalTime in the form
            // yyyy-MM-dd HH:mm:ss.
            Assert.Equal("{\"TotalTime\":\"2026-03-02 01:00:00\",\"FinishTime\":\"\",\"TotalStatus\":1}", Get("/Report/Customization/Charge/Service.ashx?action=GetLastTotalStatus"));
        }

        [Fact]
        public void Monitor_ListsTheAbnormalOpeningsWithTheirKiosk_AndMobileFindsACarInThePark()
        {
            site.Db.Scalar("insert into Park_Kiosk(KioskNo, KioskName) values('K81', 'Kiosk 81')");
            site.Db.Scalar("insert into Park_WorkStation(WorkStationNo, FullName, DeviceID, WorkStationType, KioskNo) values('WS81', 'Gate 81', 81, 1, 'K81')");
            // The abnormal opening names workstation WS81, which links it to kiosk K81, so the
            // event carries both names.
            site.Db.Scalar("insert into Park_AbnormalData(WorkStationNo, OccurDateTime, AbnormalType, OperName, Remark, ControllerNo) values('WS81', @p0, 1, 'op81', 'manual open 81', 'CT000041')", DateTime.Now);
            site.Db.Scalar("insert into Park_InData(AutoID, CardNo, InDateTime, CardInID, LicensePlate) values(9081, 'MOB81', @p0, 9081, 'B-MOB81')", DateTime.Now);

            string events = Get("/Monitor/service.ashx?action=GetsNew&id=0");
            Assert.Contains("\"WorkstationName\":\"Gate 81\"", events);
            Assert.Contains("\"Remark\":\"manual open 81\",\"KioskName\":\"Kiosk 81\"", events);
            // GetCars finds the car in the park by its full plate.
            Assert.Contains("\"LicensePlate\":\"B-MOB81\"", Get("/Mobile/Center/Service.ashx?action=GetCars&plate=B-MOB81"));
        }
    }
}
