/*
 * Checks the business-layer data classes, through the site's service that reaches each one where
 * there is one, and otherwise by calling the business layer inside the test process. The
 * constructor logs on and points the DAL's static connection at the site's database, so in-process
 * calls and site requests see the same rows. Most tests add a row, find it by key and in the list,
 * change it, delete it, and check each call's result. The card services need a session opened
 * through the report entry page, so that test keeps its own cookies.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net;
using Xunit;

namespace PELVOTO.Tests
{
    /// <summary>
    /// The data classes of 050 that 012's factory loads by name, each through the site's service that reaches it, else
    /// through the business layer as that service joins it (the DAL's static connection pointed at the site's database).
    /// </summary>
    [Collection("PelvotoSite")]
    public class DataClassesTests
    {
        readonly PelvotoSiteFixture site;
        readonly SiteTests web;
        readonly CookieContainer cookies;
        public DataClassesTests(PelvotoSiteFixture fixture)
        {
            site = fixture;
            web = new SiteTests(fixture);
            cookies = web.LoggedOn();
            // The business-layer calls below run in the test process, so the DAL must use the
            // site's database to see the rows the services write.
            TordeNia.CardSystem.Function.DbHelperMSSQL.connectionString = site.Db.ConnectionString;
        }

        /// <summary>
        /// Unlike the business services tests, paths here are given from the site root.
        /// </summary>
        string Get(string path) { return web.Get(path, cookies); }

        [Fact]
        public void MonthTariff_SavedAsItsServiceSavesIt_IsOfferedByTheStoredChargeService_ThenChangedAndDeleted()
        {
            // the card services know the operator by the session; the site's report entry page logs on into it
            var session = new CookieContainer();
            // AddOperator returns the new operator's name for the password given. The session
            // cookie from this page is then sent to the card service.
            web.Get("/CSReport.aspx?username=" + site.AddOperator("s3cret") + "&psw=s3cret", session);
            var tariffs = PELVOTO.BLL.Park_MonthTariff.Instance();
            var now = DateTime.Now;
            // Add returns the new TariffID, which the service's answer and the later lookups use.
            int id = tariffs.Add(new PELVOTO.Entity.Park_MonthTariff { TariffName = "Month-A", Charge = 300, CarTypeID = 1, COperID = 1, CDateTime = now, LMOperID = 1, LMDateTime = now });

            Assert.True(id > 0);
            Assert.Contains("{\"TariffID\":" + id + ",\"TariffName\":\"Month-A\",\"Charge\":300}", web.Get("/Business/ParkStoredCharge/Service.ashx?action=GetMonthTariffs", session));

            var saved = tariffs.GetModel(id);
            saved.Charge = 280;
            Assert.True(tariffs.Update(saved));
            Assert.Equal(280, tariffs.GetCharge(id));
            // Exists(name, 0) finds the name. Exists(name, id) with the tariff's own id answers
            // false, so the second argument leaves that tariff out of the search.
            Assert.True(tariffs.Exists("Month-A", 0));
            Assert.False(tariffs.Exists("Month-A", id));

            Assert.True(tariffs.Delete(id));
            // After Delete the service no longer offers the tariff.
            Assert.DoesNotContain("Month-A", web.Get("/Business/ParkStoredCharge/Service.ashx?action=GetMonthTariffs", session));
        }

        [Fact]
        public void CouponPrint_ABatchIsNumberedForItsMerchantDiscountAndTime()
        {
            // as BarCodeManagerSevice.IssueCoupon adds the batch its coupons name as MainId
            var prints = new PELVOTO.BLL.Park_PrintBarcodeDiscountSet();
            var printed = new DateTime(2026, 3, 2, 9, 30, 15, 123);
            // SpaceDay is the number of whole days between PrintDate and a fixed base date. Every
            // other field is the same for both batches except BusinessId.
            Func<int, int> print = business => prints.AddCouponPrint(new PELVOTO.Entity.Park_PrintBarcodeDiscount {
                BusinessId = business, DiscountId = 4, SpaceDay = (long)(printed - new DateTime(2010, 1, 1)).Days, EveryDayMaxNo = 0,
                ExpiryDate = printed.AddDays(30), PrintTotalPage = 1, PrintDate = printed, OperId = 0 });

            int first = print(41), second = print(42);

            Assert.True(first > 0);
            // Two adds in a row give consecutive ids. The lookup of BusinessId 42 under the second
            // id shows AddCouponPrint returns the new AutoID.
            Assert.Equal(first + 1, second);
            Assert.Equal(42, Convert.ToInt32(site.Db.Scalar("select BusinessId from Park_PrintBarcodeDiscount where AutoID=@p0", second)));
        }

        [Fact]
        public void BlackListDelete_RecordsTheDeletedPlate()
        {
            site.Db.Scalar("insert into Park_InOutBlackList(PlateNo, BlackType, Remark, IsDelete, CDateTime) values('粤B-DEL01', 1, 'owes', 0, @p0)", DateTime.Now);
            object id = site.Db.Scalar("select AutoID from Park_InOutBlackList where PlateNo='粤B-DEL01'");

            // The Delete service, given the row's AutoID, also writes a CaldaFen_DeleteRecord row
            // for the plate with Type 3.
            Get("/Business/ParkInOutBlackList/Service.ashx?action=Delete&id=" + id);

            Assert.Equal(3, Convert.ToInt32(site.Db.Scalar("select Type from CaldaFen_DeleteRecord where Plate='粤B-DEL01'")));
            Assert.Contains("粤B-DEL01", PELVOTO.BLL.CaldaFen_DeleteRecord.Instance().GetList().Select(i => i.Plate));
        }

        [Fact]
        public void PlateFreeTime_IsSavedFoundByItsPlateChangedAndRemoved()
        {
            // FreePayService1.asmx answers the dongle refusal; behind it, its calls to the business layer
            var list = PELVOTO.BLL.Park_LicensePlateDiscount.Instance();
            var start = new DateTime(2026, 3, 1);
            int id = list.Add(new PELVOTO.Entity.Park_LicensePlateDiscount { LicensePlate = "粤B-FREE1", StartDateTime = start, EndDateTime = start.AddDays(30).AddSeconds(-1),
                EveryDayFreeTime = 60, COperID = 1, COperDateTime = DateTime.Now });
            int count = 0;

            // Page size 10, page 1, a where clause and an order clause. count comes back through
            // ref as the number of matches, 1 here.
            var found = list.GetList(10, 1, "LicensePlate like '%B-FREE%'", " order by AutoId desc", ref count);
            Assert.Equal(1, count);
            Assert.Equal(id, found.Single().AutoId);

            var model = list.GetModel(id);
            Assert.Equal(60, model.EveryDayFreeTime);
            model.EveryDayFreeTime = 90;
            model.NOperID = 2;
            model.MOperDateTime = DateTime.Now;
            Assert.True(list.Update(model));
            Assert.Equal(90, list.GetModel(id).EveryDayFreeTime);
            Assert.Equal(2, list.GetModel(id).NOperID);

            Assert.True(list.Delete(id));
            // After Delete, GetModel answers null for the id.
            Assert.Null(list.GetModel(id));
        }

        [Fact]
        public void Workstations_AreListedForTheDeviceForms_ChangedAndDeleted()
        {
            // CardReaderEdit and SelfServiceEdit (behind the dongle check) list the workstations to find a reader's or pick a charge one
            var stations = PELVOTO.BLL.Park_WorkStation.Instance();
            var now = DateTime.Now;
            stations.Add(new PELVOTO.Entity.Park_WorkStation { WorkStationNo = "WS-77", FullName = "Exit booth", DeviceID = 77, WorkStationType = 100, IPAddress = "10.0.0.77",
                PortNo = 9000, COperID = 1, CDateTime = now, LMOperID = 1, LMDateTime = now, UseLCD = true });

            // Single fails the test unless exactly one listed station has DeviceID 77.
            var listed = stations.GetList().Single(i => i.DeviceID == 77);
            Assert.Equal("WS-77", listed.WorkStationNo);
            Assert.Equal("Exit booth", listed.FullName);
            Assert.True(listed.UseLCD);
            Assert.True(stations.Exists("WS-77"));

            listed.IPAddress = "10.0.0.78";
            Assert.True(stations.Update(listed));
            Assert.Equal("10.0.0.78", stations.GetModel("WS-77").IPAddress);
            Assert.True(stations.Delete("WS-77"));
            Assert.False(stations.Exists("WS-77"));
        }

        [Fact]
        public void Cards_AreFoundByTheirIdAndListed()
        {
            // as the month-charge card detail (behind the dongle check) finds a card by the id read, and the order audit lists them
            site.Db.Scalar("insert into Pub_CardInfo(CardNo, CardID, NumNo, CardStatus) values('MC-01', 'AB01CD02', '0001', 3)");
            var cards = PELVOTO.BLL.Pub_CardInfo.Instance();

            // The card is stored with CardID 'AB01CD02' but is found with the lowercase id. An
            // unknown id answers null.
            var card = cards.GetModel("ab01cd02");
            Assert.Equal("MC-01", card.CardNo);
            Assert.Equal(3, card.CardStatus);
            Assert.Null(cards.GetModel("FFFF0000"));
            Assert.Contains(cards.GetList(), i => i.CardNo == "MC-01" && i.NumNo == "0001");
        }

        [Fact]
        public void CarInfo_IsFoundByItsCardAndListed()
        {
            // as the month-charge card detail and the audit's card list join the cars to the cards
            var cars = PELVOTO.BLL.Park_CarInfo.Instance();
            int id = cars.Add(new PELVOTO.Entity.Park_CarInfo { CardNo = "CAR-01", LicensePlateNo = "粤B-CAR01", CarType = 1, COperID = 1, CDateTime = DateTime.Now });

            // GetModelByCardNo finds the car by its card number and answers null for an unknown
            // one.
            Assert.Equal("粤B-CAR01", cars.GetModelByCardNo("CAR-01").LicensePlateNo);
            Assert.Contains(cars.GetList(), i => i.CarID == id && i.CardNo == "CAR-01");
            Assert.Null(cars.GetModelByCardNo("CAR-99"));
        }

        [Fact]
        public void AuditCheckPorts_AreAddedListedChangedAndDeleted()
        {
            // as the check-port service (ParkAudit/PubAuditCheckPort) saves them and the order audit lists them
            var ports = PELVOTO.BLL.Pub_AuditCheckPort.Instance();
            var now = DateTime.Now;
            ports.Add(new PELVOTO.Entity.Pub_AuditCheckPort { SystemId = 1, CheckPortNo = "CP-1", CheckPortName = "Finance", COperID = 1, CDateTime = now, LMOperID = 1, LMDateTime = now });

            // The port added above must be listed once, with the name it was added with.
            Assert.Equal("Finance", ports.GetList().Single(i => i.CheckPortNo == "CP-1").CheckPortName);
            var port = ports.GetModel("CP-1");
            port.CheckPortName = "Security";
            Assert.True(ports.Update(port));
            Assert.Equal("Security", ports.GetModel("CP-1").CheckPortName);

            Assert.True(ports.Delete("CP-1"));
            Assert.Null(ports.GetModel("CP-1"));
        }

        [Fact]
        public void CustomBookingSlots_SavedReplaceTheEarlierOnes()
        {
            // as ParkBooking's SaveCustParkBookingTimeInterval saves the slots it is posted and lists them back
            var slots = PELVOTO.BLL.Park_CustBookingTimeInterval.Instance();

            // The second Save replaces the first. Only its two slots remain, in the order posted.
            slots.Save(new ArrayList { "08:00-10:00", "10:00-12:00" });
            slots.Save(new ArrayList { "09:00-11:00", "13:00-15:00" });

            Assert.Equal(new[] { "09:00-11:00", "13:00-15:00" }, slots.GetList().Select(i => i.TimeInterval).ToArray());
            // EndTime comes from the part after the dash, so "09:00-11:00" ends at hour 11.
            Assert.Equal(11, slots.GetModel("09:00-11:00").EndTime.Hour);
        }

        [Fact]
        public void TableStructRows_BecomeTableStructEntries()
        {
            var dt = new System.Data.DataTable();
            dt.Columns.Add("Name"); dt.Columns.Add("Remark"); dt.Columns.Add("XType");
            dt.Rows.Add("CardNo", "Card number", "varchar");
            // GetList turns each DataTable row into a Pub_SysTableStruct, taking Name from the
            // Name column.
            var entry = Assert.IsType<PELVOTO.Entity.Pub_SysTableStruct>(PELVOTO.Entity.Pub_SysTableStruct.GetList(dt).Single());
            Assert.Equal("CardNo", entry.Name);
        }

        [Fact]
        public void Settings_TheCouponListAndTheChargeReportRead_AreThere()
        {
            // the coupon list names its kinds in the controllers' language (0: Chinese)
            Assert.Contains("\"total\":", Get("/Business/ParkCoupon/Service.ashx?action=GetCouponToPage&pageIndex=0&pageSize=10"));
            // the charge report opens with the hourly day and night charges
            Assert.Contains("<title>ChangeTotalTelneViaNJ</title>", Get("/Report/Customization/Charge/ChangeTotalTelneViaNJ.aspx"));
        }
    }
}
